/*
 * Runs a licence check and a periodic data submission against the update server. ExecValid allows
 * at most one check per ValidPeriod minutes and runs it on a new thread. That thread sends the
 * domain, the stored key and the version, then sets Utils.IsValid and NoValidResion from the first
 * "|||" field of the reply. ExecActiveStart sends a CD key the same way and stores a ten-character
 * reply as the new key. The instance members load the submit date, period and user key from
 * Config. ExecSubmitStart uses them to decide, with a random spread, whether to post user data,
 * and then saves the key and date it gets back. RespondData returns unsent goods as XML.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Threading;
using System.Data;

using TalleLor.Components.Business;


namespace TalleLor.Components.Utility
{
	using Configs = TalleLor.Components.Business.Configs;
	/// <summary>
	/// Summary description for Submit.
	/// </summary>
	public class Submit
	{
		#region 验证商品过期
		/// <summary>
		/// Starting far in the past makes the first ExecValid call after start-up run the check at
		/// once.
		/// </summary>
		static DateTime LastCheckValid=new DateTime(2000,1,1);
		static int ValidPeriod=60;//验证周期60分钟
		public static void ExecValid()
		{
            if (!Utils.IsBusiness) return;
			// For example, with a last check at 10:00, the next check starts only after 11:00.
			if(LastCheckValid.AddMinutes(ValidPeriod) < DateTime.Now)
			{
				ThreadStart thst=new ThreadStart(Submit.ExecValidStart);
				Thread th=new Thread(thst);
				th.Start();  
				LastCheckValid=DateTime.Now;
			}
		}
		public static void ExecValidStart()
		{
			try
			{
				Config c=Config.Current;
				SFile.AppendLog("开始验证商品有效",true);
				string userDateString="InceptCDKey.aspx?action=CheckUser&domain="+Utils.Domain+"&enCDKey="+Config.Current.SystemConfigs[Configs.SysConfName.EncryKey]+"&Version="+SFile.GetCurrentVersion();
				SFile.AppendLog("验证商品URL:"+"InceptCDKey.aspx?action=CheckUser&domain="+Utils.Domain,true);
				userDateString = Utils.CheckUpdateServer+userDateString;
				// The reply is split on "|||": field 0 is the status code, field 1 the warrant
				// type and field 2 its end date.
				string keyValue=TWeb.SendData( userDateString, "");
				string[] keys=Utils.Split(keyValue,"|||");
				keyValue=keys[0];
				if(keys.Length>=3)
				{
					c.SystemConfigs[Configs.SysConfName.WarrantType]=keys[1];
					// A date that doesn't parse leaves the stored end date unchanged.
					if(Utils.IsDate(keys[2]))c.SystemConfigs[Configs.SysConfName.WarrantOverDate]=Convert.ToDateTime(keys[2]).ToShortDateString();
					c.Update();
				}

				// Codes 0, 1 and 2 mark the product invalid (IsValid 1) and 3 marks it valid (2);
				// any other reply leaves IsValid and the reason unchanged.
				switch(keyValue)
				{
					case "0":
						Utils.NoValidResion ="未知错误";
						Utils.IsValid=1;
						break;
					case "1":
						Utils.NoValidResion ="商品不合法";
						Utils.IsValid=1;
						break;
					case "2":
						Utils.NoValidResion ="域名不正确";
						Utils.IsValid=1;
						break;
					case "3":
						Utils.NoValidResion ="合法用户";
						Utils.IsValid=2;
						break;
				}
				SFile.AppendLog("验证商品结果:"+keyValue+";"+Utils.NoValidResion,true);
			}
			catch(Exception ex)
			{
				// Errors from the request or the config update are written out here and not
				// rethrown, so the background thread ends without raising them.
				Utils.Write(ex.GetBaseException().ToString()+ex.Message);
			}
		}
		#endregion
		#region 激活商品
		public static void ExecActiveStart(string cdkey)
		{
			SFile.AppendLog("开始激活商品",true);
			string userDateString="InceptCDKey.aspx?action=newuser"+"&domain="+Utils.Domain+"&enCDKey="+Config.Current.SystemConfigs[Configs.SysConfName.EncryKey]+"&CDKey="+cdkey+"&Version="+SFile.GetCurrentVersion();
			SFile.AppendLog("开始激活商品URL:"+"InceptCDKey.aspx?action=newuser"+"&domain="+Utils.Domain,true);
			userDateString = Utils.CheckUpdateServer+userDateString;
			string newKey=TWeb.SendData( userDateString, "");
			string[] keys=Utils.Split(newKey,"|||");
			newKey=keys[0];

			Config c=Config.Current;
			if(keys.Length>=3)
			{
				c.SystemConfigs[Configs.SysConfName.WarrantType]=keys[1];
				if(Utils.IsDate(keys[2]))c.SystemConfigs[Configs.SysConfName.WarrantOverDate]=Convert.ToDateTime(keys[2]).ToShortDateString();
				c.Update();
			}
			// Unlike the check, these codes leave IsValid at 2 if it already is 2, so a wrong key
			// entry does not revoke an existing valid state.
			switch(newKey)
			{
				case "0":
					Utils.NoValidResion="未知错误";
					if(Utils.IsValid!=2)Utils.IsValid=1;
					break;
				case "4":
					Utils.NoValidResion="CD-Key不正确";
					if(Utils.IsValid!=2)Utils.IsValid=1;
					break;
			}
			// A ten-character reply is taken as the new key; this block reads keys[1] and keys[2],
			// so such a reply must carry at least three fields.
			if(newKey.Length==10)
			{
				Utils.NoValidResion="CD-Key有效，您的产品已激活！";
				Utils.IsValid=2; //合法用户
				c=Config.Current;
				c.SystemConfigs[Configs.SysConfName.EncryKey]=newKey;
				c.SystemConfigs[Configs.SysConfName.WarrantType]=keys[1];
				if(Utils.IsDate(keys[2]))c.SystemConfigs[Configs.SysConfName.WarrantOverDate]=Convert.ToDateTime(keys[2]).ToShortDateString();
				c.Update();
			}
			// The new key is masked in the log.
			SFile.AppendLog("激活商品结果:"+(newKey.Length==10?"******":newKey)+";"+Utils.NoValidResion,true);
		}
		#endregion
		#region 定期自动提交数据
		private DateTime lastSubmitDate=DateTime.Now;
		Config c=null;
		private int periods=5;
		private string userKey=null;
		/// <summary>
		/// Keeps the defaults (date now, period 5) when the stored date or period doesn't parse.
		/// </summary>
		public Submit()
		{
			c=Config.Current;
			if(Utils.IsDate(
				c.SystemConfigs[Configs.SysConfName.LastSubmitDate].ToString()
				))
				lastSubmitDate=Convert.ToDateTime(c.SystemConfigs[Configs.SysConfName.LastSubmitDate]);
			if(Utils.IsNumeric(
				c.SystemConfigs[Configs.SysConfName.Periods].ToString()
				))
				periods=Convert.ToInt32(c.SystemConfigs[Configs.SysConfName.Periods]);
			userKey=c.SystemConfigs[Configs.SysConfName.UserKey].ToString();
		}
        public void Update()
        {
            // Writes all three properties back, so callers set them first and then call Update.
            c = new Config();
            c.SystemConfigs[Configs.SysConfName.LastSubmitDate] = LastSubmitDate;
            c.SystemConfigs[Configs.SysConfName.Periods] = Periods;
            c.SystemConfigs[Configs.SysConfName.UserKey] = UserKey;
            c.Update();
        }
		public static Submit CurrentSubmitSet()
		{
			return new Submit();
		}

		/// <summary>
		/// 启动提交数据线程
		/// </summary>
		public static void ExecSubmit()
		{
			ThreadStart thst=new ThreadStart(Submit.ExecSubmitStart);
			Thread th=new Thread(thst);
			th.Start();
		}
		public static void ExecSubmitStart(bool isUser)
		{
			Submit s=Submit.CurrentSubmitSet();
			bool CanSubmit=false;

			// For example, a stored period of 5 gives 4 or 5 days.
			int periods=GetRandomOfPeriods(s.Periods);
			//到大周期日
			if(s.LastSubmitDate.AddDays(periods)<DateTime.Now) 
			{
				CanSubmit=true;
			}
			string LogFile="ExecStart";
			int daysDiff;
			// TimeSpan.Days truncates toward zero; for example, with 3.5 days left it gives 3, and
			// anything under one day either way gives 0, which forces a submit below.
			daysDiff=(s.LastSubmitDate.AddDays(periods)-DateTime.Now).Days;
			// isUser forces a submit whatever the schedule.
			if(isUser || daysDiff==0) 
			{
				CanSubmit=true;
				daysDiff=0;
			}

			string res;//开始提交数据
			if(!CanSubmit)
				res=",还有"+daysDiff+"天更新数据"+s.Periods+",";
			else
				res="正在启动提交数据程序...";

			SFile.AppendLog(res,LogFile,true);
			
			if(CanSubmit)
			{
				Incept i=new Incept(TWeb.SubmitData(UserData.GetUserData()));
				bool IsOK=false;
				// "OK" in the first field means success; the second field, if it is not empty, is
				// a new user key.
				if(i.Keys[0]=="OK")
				{
					IsOK=true;
					res="成功";
				}
				else
					res=i.Keys[0];
				SFile.AppendLog("提交数据结果:"+res+string.Join("|||",i.Keys),LogFile,true);
				//更新
				if(IsOK)
				{
					if(i.Keys[1]!=null && i.Keys[1]!="")
					{
						Submit ss=Submit.CurrentSubmitSet();
						ss.UserKey=i.Keys[1];
						ss.Update();
					}
					// Reloaded after the key save, so this Update writes the new key back instead
					// of the old one held by s.
					s=new Submit();
					s.LastSubmitDate=DateTime.Now;
					s.Update();
				}
			}
		}

		private static void ExecSubmitStart()
		{
			ExecSubmitStart(false);
		}
		public string UserKey
		{
			get{return userKey;}
			set{userKey=value;}
		}
		public int Periods
		{
			get{return periods;}
			set{periods=value;}
		}
		public static int GetRandomOfPeriods(int num)
		{
			//天数随机值,浮动为(num/2)天
			int cha=num/4;	
			// Random.Next excludes its upper bound, so for num 20 (cha 5) the result is 15 to 24,
			// and for num 3 (cha 0) it is 3.
			return Utils.CYVORIARan.Next(-cha,cha)+num;
		}
		public DateTime LastSubmitDate
		{
			get{return lastSubmitDate;}
			set{lastSubmitDate=value;}
		}

		#region 响应其它站点的请求

		/// <summary>
		/// 显示返回数据
		/// </summary>
		public static void RespondData()
		{
			// Only "ty=goods" is handled; "top" falls back to 100 when it is not an integer.
			if(Utils.Current.Request.QueryString["ty"]=="goods")
			{
				int top=100;
				string ttop=Utils.Current.Request.QueryString["top"];
				if(Utils.IsInt(ttop))top=Convert.ToInt32(ttop);
				RespondGoods(top);
			}

		}
		/// <summary>
		/// 用于XML对外返回数据生成
		/// </summary>
		private static void RespondGoods(int top)
		{
			// Columns that are removed from the XML output when they exist.
			string[] colsRemove={"ClassID1","ClassID2","ClassID3","ClassID4","ClassID5","GoodsTop","GoodsTopTime","GoodsAlert","AlertCount","Updated","LastUpdateDate"};
			Product p=new Product();
			DataSet ds=new DataSet("root");
			DataTable dt=p.GetNoUpdatedGoods(top);
			dt.TableName="goodsList";
			//将指定的字段移除
			foreach(string col in colsRemove)
			{
				if(dt.Columns[col]!=null)
					dt.Columns.Remove(col);
			}
			// The IDs of the rows sent are flagged through UpdateGoodsUpdated before the XML is
			// written; an empty result skips that call.
			int[] ids=new int[dt.Rows.Count];
			for(int i=0;i<dt.Rows.Count;i++)
			{
				ids[i]=Convert.ToInt32(dt.Rows[i]["GoodsID"]);
			}
			if(ids.Length!=0)
			{
				p.UpdateGoodsUpdated(ids); //更新
			}
			ds.Tables.Add(dt);

			// The declaration names gb2312, so the response has to be sent in that encoding to
			// match.
			Utils.Current.Response.Write("<?xml version=\"1.0\" encoding=\"gb2312\" ?>");
			Utils.Write(ds.GetXml());
		}
		#endregion
		#endregion

	}
}
