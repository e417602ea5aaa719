/*
 * Keeps a list of QQ entries as one stored string, with entries separated by '#' and each entry
 * written as name|number. The QQs array is parsed from that string on first read, AddQQ and
 * DeleteQQ edit the string and reparse it, and Update writes the string back to the settings.
 */
using System;
using System.Web;
using System.Text;


namespace TalleLor.Components.Business.Configs
{
	public class QQConfig:BaseConfig
	{
		public QQConfig()
		{
			InitConfig();
			//define basic settings
			this.qqListString = config.BasicInfo[BasicConfigNames.QQListString].ToString();
		}

		/// <summary>
		/// Update the changings
		/// </summary>
		public void Update()
		{
			config.BasicInfo[BasicConfigNames.QQListString] = this.qqListString;
			config.Update();
		}

		private string qqListString;

		#region 属性

		public string QQListString
		{
			get	{ return qqListString; }
			set	{ qqListString = value; }
		}


		/// <summary>
		/// initialize the QQs with the string
		/// </summary>
		private void InitQQs(string qqstring)
		{
			// For example, "a|1#b" gives a with number 1 and b with number b. An empty first entry
			// leaves qqs unchanged, so QQs can return null.
			string[] qqStrings = qqstring.Split('#');
			if(qqStrings[0].Trim()!="")
			{ 
				qqs = new QQ[qqStrings.Length];
				for(int i=0;i<qqStrings.Length;i++)
				{
					string[] qq = qqStrings[i].Split('|');
					
					qqs[i] = new QQ();
					qqs[i].Name = qq[0];
					if(qq.Length>1)
					{
						qqs[i].Number = qq[1];
					}
					else
					{
						qqs[i].Number = qqs[i].Name; 
					}
				}
			}
		}

		private QQ[] qqs;
		public QQ[] QQs
		{
			get	
			{ 
				if(qqs == null)
				{
					InitQQs(this.QQListString);
				}
				return qqs; 
			}
		}


		public void AddQQ(QQ qq)
		{
			// A '#' is added only between entries, so "a|1" plus b,2 becomes "a|1#b|2".
			if(this.QQListString.Length > 0)
			{
				if(this.QQListString.Substring(QQListString.Length-1)!="#")
				{
					this.QQListString+="#";
				}
			}
			
			this.QQListString += qq.Name + "|" + qq.Number;

			InitQQs(this.QQListString);
		}

		public void AddQQ(string name, string number)
		{
			this.AddQQ(new QQ(name,number));
		}

		public void DeleteQQ(int index)
		{
			// An index past the end is ignored, and a nulled slot is skipped when the string is
			// rebuilt.
			if(index < this.QQs.Length)
			{
				this.QQs[index] = null;
			}

			this.QQListString = GetQQListString(this.QQs);
			// This reset makes an empty list give an empty array rather than the old entries.
			qqs = new QQ[0];
			InitQQs(this.QQListString);
		}

		public string GetQQListString()
		{
			return GetQQListString(this.QQs);
		}

		public string GetQQListString(QQ[] _qqs)
		{
			StringBuilder res = new StringBuilder();

			for(int i=0; i< _qqs.Length;i++)
			{
				if(_qqs[i] != null)
				{
					res.Append(_qqs[i].Name + "|" + _qqs[i].Number + "#");
				}
			}

			string  s = res.ToString();
			// This drops the trailing '#' that the loop leaves after the last entry.
			if(s.Length > 1)s = s.Substring(0,s.Length-1);
			return s;
		}


		#endregion


	}

	public class QQ
	{
		public QQ()
		{}
		public QQ(string name, string number)
		{
			this.Name = name;
			this.Number = number;
		}

		public string Number;
		public string Name;
	}
}
