using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Help (帮助)
    /// </summary>
    public class Help
    {
        private readonly TalleLor.DAL.Help dal = new TalleLor.DAL.Help();

        public HelpInfo GetModel(int hid)
        {
            return dal.GetModel(hid);
        }
        /// <summary>
        /// 某帮助分类下的帮助
        /// </summary>
        public IList<HelpInfo> GetList(int cid)
        {
            return dal.GetList(cid);
        }
        public int Add(HelpInfo model)
        {
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            return dal.Add(model);
        }
        public void Update(HelpInfo model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 帮助链接
        /// </summary>
        public static string GetLink(int hid)
        {
            return "/Help." + hid + ".aspx";
        }
    }
}
