using TalleLor.Components.Business;

namespace TalleLor.Components.Utility
{
    /// <summary>
    /// 计时器
    /// </summary>
    public class CYVORIATimer
    {
        /// <summary>
        /// 计时器
        /// </summary>
        public static System.Threading.Timer TaskTimer = null;
        /// <summary>
        /// 处理计时间隔
        /// </summary>
        public static int TaskInterval = 60000;

        /// <summary>
        /// 任务列表
        /// </summary>
        public static CYVORIATasks Tasks = null;
        /// <summary>
        /// 已经初始化
        /// </summary>
        public static bool IsInited = false;

        /// <summary>
        /// 初始化任务列表
        /// </summary>
        public static void InitTasks()
        {
            // The flag is set before the delegates are chained. A caller that checks IsInited
            // could see it true while Tasks is still null.
            IsInited = true;
            // The multicast delegate runs the tasks in the order they are added here. If one task
            // throws, the later ones are skipped for that call.
            Tasks = new CYVORIATasks(SFile.UpdateFileSize);
            Tasks += new CYVORIATasks(SiteMap.CreateSiteMaps);
            Tasks += new CYVORIATasks(Mail.ExecuteSendCollectivityEamil);
            Tasks += new CYVORIATasks(Submit.ExecValid);
        }
        /// <summary>
        /// 执行任务
        /// </summary>
        public static void ExecuteTask(object o)
        {
            // Runs on the timer's thread, where an escaping exception would end the process: a
            // failing task (before setup there is no database) ends only this round.
            try
            {
                if (Tasks != null)
                    Tasks();
            }
            catch (System.Exception e)
            {
                SFile.AppendLog(e, true);
            }
        }
    }
}
