/*
 * Captures the current request's error into an Error record. When the base exception is an
 * OleDbException, it first writes each provider error entry plus the base exception text to
 * errors.log, and keeps that text as Backup. It then copies the query string, form, cookies, path,
 * referrer, client address and messages into the record. Every string setter turns "&" into "|+|",
 * so GetErrorString can join the fields as "&Name=value" pairs without a value's own ampersand
 * splitting a pair.
 */
using System;
using System.IO;
using TalleLor.Components.Business;
using TalleLor.Components;
using System.Text;
using System.Web;
using System.Data.OleDb;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// Error 的摘要说明。
	/// </summary>
	public class Error
	{
		private int eID=0;
		private string cookies="";
		private string queryString="";
		private string formString="";
		private string clientIP="";
		private string path="";
		private string errorType="";
		private string reason="";
		private string referrer="";
		private string backup="";

		public static void ExecuteError()
		{
			string errStr="-";
			// Runs only when there is an HTTP context that holds an error and debug mode is off;
			// in any other case nothing is logged or built.
			if(Utils.Current !=null && Utils.Current.Error !=null && !Utils.IsDebug)
			{
		
				if(Utils.Current.Error.GetBaseException() is OleDbException)
				{
					OleDbException ex=(OleDbException) Utils.Current.Error.GetBaseException();
					string strErr="";
					// One block per provider error, so two errors give "Index #0 ..." and then
					// "Index #1 ..." ahead of the base exception text.
					for(int Idx=0; Idx<ex.Errors.Count;Idx++)
					{
						strErr +=  
							"Index #" + Idx + "\n" +
							"Message: " + ex.Errors[Idx].Message + "\n" +
							"NativeError: " + ex.Errors[Idx].NativeError  + "\n" +
							"Source: " + ex.Errors[Idx].Source  + "\n" +
							"SQLState: " + ex.Errors[Idx].SQLState  + "\n";
					}
					strErr+=ex.GetBaseException().ToString();
					errStr=strErr;
					SFile.AppendLog(Utils.SiteRootAndPath + "errors.log",strErr);
				}

				Error err=new Error();
				// Stays "-" unless the OLE DB branch above set errStr.
				err.Backup=errStr;
				HttpRequest r=Utils.Current.Request;
				// Pair separators become "|||" here, and the setter then turns any "&" that is
				// left into "|+|".
				err.QueryString=r.QueryString.ToString().Replace("&","|||");
				err.FormString=r.Form.ToString().Replace("&","|||");
				StringBuilder cookies=new StringBuilder();
				for(int i=0;i<r.Cookies.Count;i++)
					cookies.Append(r.Cookies[i].Name+"="+r.Cookies[i].Values+"|||");
				err.Cookies=cookies.ToString();
				err.Path=r.Path;
				err.Reason=Utils.Current.Error.GetBaseException().ToString();
				err.Referrer=r.UrlReferrer==null?"-":r.UrlReferrer.ToString();
				err.ClientIP=r.UserHostAddress;
				err.ErrorType=Utils.Current.Error.Message;
			}
		}

		public static void Submit(Error err)
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("");
		}
		/// <summary>
		/// 转成服务器所能解释的字符串格式
		/// </summary>
		/// <returns></returns>
		public string GetErrorString()
		{
			StringBuilder sb=new StringBuilder();
			// Each field starts with "&", so the result can be appended directly to an existing
			// query string.
			sb.Append("&haveError=true");
			sb.Append("&Cookies="+this.Cookies);
			sb.Append("&QueryStr="+this.QueryString);
			sb.Append("&FormStr="+this.FormString);
			sb.Append("&ClientIP="+this.ClientIP);
			sb.Append("&Path="+this.Path);
			sb.Append("&ErrorType="+this.ErrorType);
			sb.Append("&Referrer="+this.Referrer);
			sb.Append("&Reason="+this.Reason);
			return sb.ToString();
		}
		private string GetString(string str)
		{
			// A null value throws NullReferenceException, so every setter below needs a non-null
			// string.
			return str.Replace("&","|+|");
		}

		public int EID
		{
			get{return this.eID;}
			set{this.eID=value;}
		}
		public string Cookies
		{
			get{return this.cookies;}
			set{this.cookies=GetString(value);}
		}
		public string QueryString
		{
			get{return this.queryString;}
			set{this.queryString=GetString(value);}
		}
		public string FormString
		{
			get{return this.formString;}
			set{this.formString=GetString(value);}
		}
		public string ClientIP
		{
			get{return this.clientIP;}
			set{this.clientIP=GetString(value);}
		}
		public string Path
		{
			get{return this.path;}
			set{this.path=GetString(value);}
		}
		public string ErrorType
		{
			get{return this.errorType;}
			set{this.errorType=GetString(value);}
		}
		public string Reason
		{
			get{return this.reason;}
			set{this.reason=GetString(value);}
		}
		public string Referrer
		{
			get{return this.referrer;}
			set{this.referrer=GetString(value);}
		}
		public string Backup
		{
			get{return this.backup;}
			set{this.backup=GetString(value);}
		}
	}
}
