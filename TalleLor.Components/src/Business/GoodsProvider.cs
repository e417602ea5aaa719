/*
 * Holds one supplier's contact record, loaded from a DataRow through Provider, and encrypts or
 * decrypts its text fields through the properties whenever IsEncrypt is nonzero. Key state is
 * static and shared by every instance and thread: Key overrides the key derived from the machine,
 * TemplateEncryptKey holds a key imported from an uploaded key file, and four counters report the
 * progress of bulk passes. InitData chooses the key source per row: type 1 copies
 * TemplateEncryptKey into Key, and type 0 clears Key so GetKey derives it. EncryptAll and
 * UnEncryptAll read each row's plaintext through the getters, change IsEncrypt, write the values
 * back through the setters and call Update; the Back variants run them on a new thread. Insert,
 * Update and Delete drop the cached supplier table before writing.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using TalleLor.Components.Utility;
using TalleLor.Components.Provider;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 商品提供商
	/// </summary>
	public class GoodsProvider : DbBaseClass
	{
		/// <summary>
		/// While non-null, GetKey returns this for every version; InitData overwrites or clears it
		/// for each row loaded, so the most recently loaded row decides the key for all instances.
		/// </summary>
		public static string Key = null;	// 加密密钥。
		/// <summary>
		/// Each pair of counters is set to 0 and the row count when a bulk pass starts, advanced
		/// once per updated row, and set to -1 when the pass ends.
		/// </summary>
		public static int UnEncryptIndex = 0; // 当前解密记录的条目
		public static int UnEncryptCount = 0; // 解密记录的条目Count。
		public static int EncryptIndex = 0; // 当前加密记录的条目
		public static int EncryptCount = 0; // 加密记录的条目Count。
		/// <summary>
		/// 获取加密密钥，这个方法的加密实现方式是要和用户的加密方式有关，也就是说不同的加密方式，密钥是不同的。
		/// 如果用户不是用此方法换密钥，密钥也不一样。
		/// </summary>
		/// <param name="version">加密方式</param>
		/// <returns>加密密钥</returns>
		public static string GetKey(int version)
		{
			// The static override wins over the version argument, so a record's own IsEncrypt
			// version is ignored while Key is set.
			if(Key!=null)
			{
				return Key;
			}
			else
			{
				return getCurrentComKey(version);
			}
		}

		/// <summary>
		/// Builds the key from a fixed seed, the local MAC address and Utils.Domain, so the derived
		/// key changes with the machine and the domain; the key file from GetEncryptFileBytes
		/// carries it to another host.
		/// </summary>
		public static string getCurrentComKey(int version)
		{
			string key;
			switch(version)
			{
				// Case 1 has no statements of its own and shares the default branch, so every
				// version yields the same key.
				case 1:
					// 版本1的加密密钥。
				default:
					key = "ENCRYPTION_KEY_SEED_PLACEHOLDER";
					key += LocalHost.GetMacAddress() + Utils.Domain;
					// The MD5 is taken over seed plus MAC plus domain, and the result is that
					// string followed by its own hash.
					key += Utils.GetMD5(key);
					break;
			}
			return key;
		}
		
		private int iD;
		private string realName;				//64
		// regEx=String;maxLength=64;minLength=0;nullAble=True;
		private string tel;				//64
		// regEx=String;maxLength=64;minLength=0;nullAble=True;
		private string address;				//255
		// regEx=String;maxLength=255;minLength=0;nullAble=True;
		private string qQ;				//255
		// regEx=String;maxLength=255;minLength=0;nullAble=True;
		private string mSN;				//255
		// regEx=String;maxLength=255;minLength=0;nullAble=True;
		private string eMail;				//255
		// regEx=String;maxLength=255;minLength=0;nullAble=True;
		private string homePage;						//255
		// regEx=String;maxLength=255;minLength=0;nullAble=True;
		private string backup;			//1000
		// regEx=String;maxLength=1000;minLength=0;nullAble=True;
		private int isEncrypt = 0;									//注：是否加密。为1，加密；为0不加密。
		/// <summary>
		/// One cache entry holds the whole supplier table; every write removes it so
		/// GetGoodsProviders reloads it.
		/// </summary>
		private string[] cacheNames = new string[]{"AllGoodsProvider"};		//所有缓存id收集。
		/// <summary>
		/// 构造函数
		/// </summary>
		public GoodsProvider():base()
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public GoodsProvider(int id):base()
		{
			// 初始化参数。
			dataRow = this.Provider.GetGoodsProvider(id);
			// A missing row only sets haveError; the object stays usable with empty fields.
			InitData(dataRow);
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataRow"></param>
		public GoodsProvider(DataRow dataRow):this(dataRow, 0)
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="type">使用什么加密方式。0为当前加密方式。1为模板加密方式。</param>
		public GoodsProvider(DataRow dataRow,int type):base()
		{
			// Passing type 1 before a template key is imported throws GoodsProviderNoKeyExcpetion
			// from InitData.
			InitData(dataRow, type);
		}
		/// <summary>
		/// 构造函数
		/// </summary>

		public GoodsProvider(string userName) : base()
		{
			// The row comes from the admin lookup, so InitData only loads it if it carries
			// IsEncrypt and the contact columns.
			dataRow = this.Provider.GetAdmin(userName);
			InitData(dataRow);
		}

		/// <summary>
		/// 设定，Class对象的此字段(IsEncrypt)加密。
		/// 说明：有的时候加密字段比如realName并没有真的加密。
		/// 所以用此成员变量来指示Class自己，让Class知道字段是加密的。
		/// </summary>
		public void SetEncrypt()
		{
			// Only changes how later assignments are stored; values already held are not
			// converted, so call this before setting the properties.
			this.IsEncrypt = this.GetDefaultEncryptVersion();
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		/// <param name="dr"></param>
		private void InitData(DataRow dr)
		{
			InitData(dr, 0);
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="type">使用什么加密方式。0为当前加密方式。1为模板加密方式。</param>
		private void InitData(DataRow dr, int type)
		{
			if (dr!=null)
			{
				// A row without an IsEncrypt column, or with DBNull there, sets haveError and
				// loads nothing; the other columns must exist or the indexer throws.
				if(dr.Table.Columns["IsEncrypt"]==null || dr["IsEncrypt"].GetType().ToString()=="System.DBNull")
				{
					this.haveError = true;
				}
				else
				{
					// IsEncrypt is set first because the branch below and the property setters
					// both depend on it.
					IsEncrypt = Convert.ToInt32(dr["IsEncrypt"]);
					this.iD = Convert.ToInt32(dr["ID"]);
					// Type 1 installs the imported key in the shared Key, affecting every
					// instance.
					if (type==1)
					{
						if(TemplateEncryptKey == null)
						{
							throw new GoodsProviderNoKeyExcpetion("noKey");
						}
						else
						{
							Key = TemplateEncryptKey;
						}
					}
					// Type 0 clears Key so GetKey derives the machine key; any other type leaves
					// Key as it was.
					if (type == 0)
						Key = null;
					// Encrypted rows copy the stored ciphertext straight into the fields,
					// bypassing the setters so it is not encrypted a second time.
					if (IsEncrypt != 0 )
					{
						this.realName = dr["realName"].ToString();
						this.tel = dr["tel"].ToString();
						this.address = dr["address"].ToString();
						this.qQ = dr["qQ"].ToString();
						this.mSN = dr["mSN"].ToString();
						this.eMail = dr["eMail"].ToString();
						this.homePage = dr["homePage"].ToString();
						this.backup = dr["backup"].ToString();
					}
					else
					{
						// With IsEncrypt 0 the setters store each value after Utils.GetFilterSql,
						// without encrypting.
						this.RealName = dr["realName"].ToString();
						this.Tel = dr["tel"].ToString();
						this.Address = dr["address"].ToString();
						this.QQ = dr["qQ"].ToString();
						this.MSN = dr["mSN"].ToString();
						this.EMail = dr["eMail"].ToString();
						this.HomePage = dr["homePage"].ToString();
						this.Backup = dr["backup"].ToString();
					}
				}
			}
			else
			{
				haveError = true;
			}
		}
		/// <summary>
		/// 插入供应商
		/// </summary>
		/// <returns>
		/// 添加成功，返回true；否则返回false。
		/// </returns>
		public bool Insert() 
		{
			// The cache is dropped before the write, so it is cleared even when the insert fails.
			RemoveCache(cacheNames[0]);
			return this.Provider.GoodsProviderInsert(this);
		}		
		/// <summary>
		/// 更新供应商
		/// </summary>
		/// <returns>
		/// 更新成功，返回true；否则返回false。
		/// </returns>
		public bool Update() 
		{
			RemoveCache(cacheNames[0]);
			return this.Provider.GoodsProviderUpdate(this);
		}	

		/// <summary>
		/// 删除当前供应商
		/// </summary>
		/// <returns>
		/// 删除成功，返回true；否则返回false。
		/// </returns>
		public bool Delete() 
		{
			// Uses the ID loaded by the constructor or set through the ID property.
			return Delete(iD);
		}

		/// <summary>
		/// 根据id删除供应商
		/// </summary>
		/// <param name="id">商品提供商标识。</param>
		/// <returns>
		/// 删除成功，返回true；否则返回false。
		/// </returns>
		public bool Delete(int id) 
		{
			RemoveCache(cacheNames[0]);
			return this.Provider.GoodsProviderDelete(id);
		}

		/// <summary>
		/// 获取已加密记录的条数。
		/// </summary>
		public int GetEncryptCount()
		{
			return this.Provider.GoodsProviderGetEncryptCount();
		}


		/// <summary>
		/// 获取已加密记录的数据表。
		/// </summary>
		public DataTable GetEncryptDataTable()
		{
			return this.Provider.GoodsProviderGetEncrypt();
		}
		
		/// <summary>
		/// 获取已加密记录的列表。
		/// </summary>
		public GoodsProvider[] GetEncryptList(int type)
		{
			return ConvertGoodsProviderFromTable(GetEncryptDataTable(), type);
		}

		/// <summary>
		/// 获取已加密记录的列表。
		/// </summary>
		public GoodsProvider[] GetEncryptList()
		{
			return this.GetEncryptList(0);
		}


		private GoodsProvider[] ConvertGoodsProviderFromTable(DataTable dt)
		{
			return ConvertGoodsProviderFromTable(dt, 0);
		}

		/// <summary>
		/// 把数据表转换为供应商数组。
		/// </summary>
		private GoodsProvider[] ConvertGoodsProviderFromTable(DataTable dt, int type)
		{
			// A null table yields an empty array, never null.
			GoodsProvider[] goodsproviders = new GoodsProvider[0];
			if (dt != null)
			{
				goodsproviders = new  GoodsProvider[dt.Rows.Count];
				for (int i=0; i<dt.Rows.Count; i++)
				{
					
					// Each row runs InitData with the same type, so with type 1 every row is read
					// with the template key.
					goodsproviders[i] = new GoodsProvider(dt.Rows[i], type);
				}			
			}
			return goodsproviders;
		}
		/// <summary>
		/// 解密
		/// </summary>
		/// <param name="type">使用什么加密方式。0为当前加密方式。1为模板加密方式。</param>
		public void UnEncryptAll(int type)
		{
			// Type 1 reads the stored ciphertext with the imported template key.
			GoodsProvider[] goodsProviders = GetEncryptList(type);
			UnEncryptIndex = 0;
			UnEncryptCount = goodsProviders.Length;
			for (int i = 0; i<goodsProviders.Length; i++)
			{
				// Values are read while IsEncrypt still holds the old version, so the getters
				// return plaintext; read after clearing it they would return the raw ciphertext.
				string realName = goodsProviders[i].RealName;
				string tel = goodsProviders[i].Tel;
				string address = goodsProviders[i].Address;
				string qQ = goodsProviders[i].QQ;
				string mSN = goodsProviders[i].MSN;
				string eMail = goodsProviders[i].EMail;
				string homePage = goodsProviders[i].HomePage;
				string backup = goodsProviders[i].Backup;
				// With IsEncrypt 0 the setters below store the plaintext, passed through
				// GetFilterSql.
				goodsProviders[i].IsEncrypt = 0;
				goodsProviders[i].RealName = realName;
				goodsProviders[i].Tel = tel;
				goodsProviders[i].Address = address;
				goodsProviders[i].QQ = qQ;
				goodsProviders[i].MSN = mSN;
				goodsProviders[i].EMail = eMail;
				goodsProviders[i].HomePage = homePage;
				goodsProviders[i].Backup = backup;
				// Update also clears the cache; the index counts rows already written.
				goodsProviders[i].Update();
				UnEncryptIndex++;
			}
			// -1 marks that no pass is running.
			UnEncryptCount = -1;
			UnEncryptIndex = -1;
		}

		/// <summary>
		/// 加密
		/// </summary>
		public static void EncryptAllBack()
		{
			// Runs EncryptAll(0) on its own thread and returns at once; progress is visible only
			// through EncryptIndex and EncryptCount.
			System.Threading.ThreadStart start = new System.Threading.ThreadStart(EncryptAllBackStart);
			System.Threading.Thread thread = new System.Threading.Thread(start);
			thread.Start();
		}
		/// <summary>
		/// 加密
		/// </summary>
		private static void EncryptAllBackStart()
		{
			GoodsProvider goodsProvider = new GoodsProvider();
			goodsProvider.EncryptAll(0);
		}
		/// <summary>
		/// 解密
		/// </summary>
		public static void UnEncryptAllBack()
		{
			// Runs UnEncryptAll(1), so SetTemplateEncryptKey must succeed first, or the first
			// encrypted row throws GoodsProviderNoKeyExcpetion on that thread.
			System.Threading.ThreadStart start = new System.Threading.ThreadStart(UnEncryptAllBackStart);
			System.Threading.Thread thread = new System.Threading.Thread(start);
			thread.Start();
		}
		/// <summary>
		/// 解密
		/// </summary>
		private static void UnEncryptAllBackStart()
		{
			GoodsProvider goodsProvider = new GoodsProvider();
			goodsProvider.UnEncryptAll(1);
		}
		/// <summary>
		/// 加密
		/// </summary>
		/// <param name="type">使用什么加密方式。0为当前加密方式。1为模板加密方式。</param>
		public void EncryptAll(int type)
		{
			// Takes every row, not only plain ones: an encrypted row is decrypted by the getters
			// and then re-encrypted with the current default version.
			GoodsProvider[] goodsProviders = ConvertGoodsProviderFromTable(GetGoodsProviders(), type);
			int encryptVersion = this.GetDefaultEncryptVersion();
			EncryptIndex = 0;
			EncryptCount = goodsProviders.Length;
			for (int i = 0; i<goodsProviders.Length; i++)
			{
				string realName = goodsProviders[i].RealName;
				string tel = goodsProviders[i].Tel;
				string address = goodsProviders[i].Address;
				string qQ = goodsProviders[i].QQ;
				string mSN = goodsProviders[i].MSN;
				string eMail = goodsProviders[i].EMail;
				string homePage = goodsProviders[i].HomePage;
				string backup = goodsProviders[i].Backup;
				// Example: a plain row with RealName "abc" and a default version of 1 is stored as
				// Encrypt(GetFilterSql("abc")) with IsEncrypt 1.
				goodsProviders[i].IsEncrypt = encryptVersion;
				goodsProviders[i].RealName = realName;
				goodsProviders[i].Tel = tel;
				goodsProviders[i].Address = address;
				goodsProviders[i].QQ = qQ;
				goodsProviders[i].MSN = mSN;
				goodsProviders[i].EMail = eMail;
				goodsProviders[i].HomePage = homePage;
				goodsProviders[i].Backup = backup;
				goodsProviders[i].Update();
				EncryptIndex++;
			}
			EncryptCount = -1;
			EncryptIndex = -1;
		}

		/// <summary>
		/// 获得默认加密方式。
		/// </summary>
		/// <returns>加密方式版本。</returns>
		private int GetDefaultEncryptVersion()
		{
			// The configured CurrentEneryptVersion is handed to Utils.IsNumericForTry with 1 as
			// its fallback.
			return Convert.ToInt32(Utils.IsNumericForTry(Config.Current.SystemConfigs[Configs.SysConfName.CurrentEneryptVersion].ToString(), 1));
		}

		private void RemoveCache(string cacheName)
		{
			Cache.RemoveCache(cacheName);
		}

		/// <summary>
		/// 获取数据集
		/// </summary>
		/// <returns>返回数据集合</returns>
		public DataTable GetGoodsProviders() 
		{
			// The returned table is the cached instance itself, shared by all callers.
			object cacheObj = Cache.GetCache(cacheNames[0]);
			DataTable result;
			if (cacheObj == null)
			{
				result = this.Provider.GetGoodsProvider();
				// An empty table stands in for a null result and is cached too, so the database is
				// not queried again.
				if (result == null)
					result = new DataTable();
				Cache.AddCache(cacheNames[0], result);
			}
			else
			{
				result = (DataTable) cacheObj;
			}
			return result;
		}

		
		/// <summary>
		/// 解密
		/// </summary>
		/// <param name="encryStr"></param>
		/// <returns></returns>
		public string UnEncrypt(string encryStr)
		{
			// Uses this record's IsEncrypt as the version passed to GetKey.
			return Utils.UnEncrypt(encryStr, GetKey(isEncrypt));
		}

		/// <summary>
		/// 加密
		/// </summary>
		/// <param name="encryStr"></param>
		/// <returns></returns>
		public string Encrypt(string encryStr)
		{
			if(GetKey(isEncrypt)!=null)
			{
				return Utils.Encrypt(encryStr, GetKey(isEncrypt));
			}
			else
			{
				throw new Exception("");
			}
		}

		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string RealNameEnc
		{
			// These return the stored value (ciphertext for encrypted records) with single quotes
			// doubled for use in SQL literals; the field must have been set, since a null field
			// makes Replace throw.
			get{return realName.Replace("'","''");}
		}
		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string TelEnc
		{
			get{return tel.Replace("'","''");}
		}
		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string AddressEnc
		{
			get{return address.Replace("'","''");}
		}
		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string QQEnc
		{
			get{return qQ.Replace("'","''");}
		}
		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string MSNEnc
		{
			get{return mSN.Replace("'","''");}
		}
		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string EMailEnc
		{
			get{return eMail.Replace("'","''");}
		}
		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string HomePageEnc
		{
			get{return homePage.Replace("'","''");}
		}
		/// <summary>
		/// 转义单引号后的字段值。
		/// </summary>
		public string BackupEnc
		{
			get{return backup.Replace("'","''");}
		}

		/// <summary>
		///  属性。
		/// </summary>
		public int ID
		{
			get{return this.iD;
			}
			set{this.iD = value;}
		}
		/// regEx=String;maxLength=64;minLength=0;nullAble=True;
		/// <summary>
		///  属性。
		/// </summary>
		public string RealName
		{
			get{
				// Each read decrypts again; each write filters with GetFilterSql before
				// encrypting, so the ciphertext is of the filtered text.
				return IsEncrypt!=0?UnEncrypt(this.realName):this.realName;}
			set{
				this.realName = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}
		/// regEx=String;maxLength=64;minLength=0;nullAble=True;
		/// <summary>
		///  属性。
		/// </summary>
		public string Tel
		{
			get{
				return IsEncrypt!=0?UnEncrypt(this.tel):this.tel;}
			set{
				this.tel = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}
		/// regEx=String;maxLength=255;minLength=0;nullAble=True;
		/// <summary>
		///  属性。
		/// </summary>
		public string Address
		{
			get{
				return IsEncrypt!=0?UnEncrypt(this.address):this.address;}
			set{
				this.address = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}
		/// regEx=String;maxLength=255;minLength=0;nullAble=True;
		/// <summary>
		///  属性。
		/// </summary>
		public string QQ
		{
			get{
				return IsEncrypt!=0?UnEncrypt(this.qQ):this.qQ;}
			set{
				this.qQ = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}
		/// regEx=String;maxLength=255;minLength=0;nullAble=True;
		/// <summary>
		///  属性。
		/// </summary>
		public string MSN
		{
			get{
				return IsEncrypt!=0?UnEncrypt(this.mSN):this.mSN;}
			set{
				this.mSN = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}
		/// regEx=String;maxLength=255;minLength=0;nullAble=True;
		/// <summary>
		///  属性。
		/// </summary>
		public string EMail
		{
			get{
				return IsEncrypt!=0?UnEncrypt(this.eMail):this.eMail;}
			set{
				this.eMail = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}
		/// regEx=String;maxLength=255;minLength=0;nullAble=True
		/// <summary>
		///  属性。
		/// </summary>
		public string HomePage
		{
			get{
				return IsEncrypt!=0?UnEncrypt(this.homePage):this.homePage;}
			set{
				this.homePage = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}
		/// regEx=String;maxLength=1000;minLength=0;nullAble=True;
		/// <summary>
		///  属性。
		/// </summary>
		public string Backup
		{
			get{
				return IsEncrypt!=0?UnEncrypt(this.backup):this.backup;}
			set{
				this.backup = IsEncrypt!=0?Encrypt(Utils.GetFilterSql(value)):Utils.GetFilterSql(value);}
		}



		/// <summary>
		///  属性。
		/// </summary>
		public int IsEncrypt
		{
			// Changing this does not convert stored fields; read the values before and reassign
			// them after, as EncryptAll does.
			get{return isEncrypt;}
			set{this.isEncrypt = value;}
		}
		/// <summary>
		/// 输出客户主密钥。
		/// </summary>
		public static void OutputEncyrptFile()
		{
			// Sends the key file as a download and ends the response.
			Utils.Response.Clear();
			Utils.Response.AddHeader("Content-Disposition", "attachment; filename=CyvoriaEncryptKey.ecp");
			Utils.Response.ContentType = "application/octet-stream";
			Utils.Response.BinaryWrite(GetEncryptFileBytes());
			Utils.Response.End();
		}

		private static byte[] GetEncryptFileBytes()
		{
			// The instance only supplies the default version; clearing the shared Key makes GetKey
			// return the derived machine key rather than an imported one.
			GoodsProvider key = new GoodsProvider();
			GoodsProvider.Key = null;
			// The file holds the key encrypted with a fixed file password, as UTF-16 bytes.
			string encryptKey = Utils.Encrypt(GetKey(key.GetDefaultEncryptVersion()), "KEY_FILE_PASSWORD_PLACEHOLDER");
			byte[] encryptBytes = System.Text.Encoding.Unicode.GetBytes(encryptKey);
			// Five extra bytes hold a fixed trailer that SetTemplateEncryptKey checks.
			byte[] fileBytes = new byte[encryptBytes.Length + 5];
			encryptBytes.CopyTo(fileBytes, 0);
			fileBytes[fileBytes.Length - 1] = Convert.ToByte("19");
			fileBytes[fileBytes.Length - 2] = Convert.ToByte("87");
			fileBytes[fileBytes.Length - 3] = Convert.ToByte("65");
			fileBytes[fileBytes.Length - 4] = Convert.ToByte("14");
			fileBytes[fileBytes.Length - 5] = Convert.ToByte("75");
			return fileBytes;
		}

		// 模板密钥。
		public static string TemplateEncryptKey = null;

		/// <summary>
		/// 把用户输入的密钥变成解密密钥。
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns>返回结果。true指操作成功。false指操作失败。</returns>
		public static bool SetTemplateEncryptKey(byte[] bytes)
		{
			// Undoes GetEncryptFileBytes: checks the five trailer bytes, strips them, decodes
			// UTF-16 and decrypts with the same file password; null, short or mismatched input
			// returns false and leaves TemplateEncryptKey unchanged.
			bool result = false;
			if(bytes != null && bytes.Length >= 5
				&& bytes[bytes.Length - 1] == Convert.ToByte("19")
				&& bytes[bytes.Length - 2] == Convert.ToByte("87")
				&& bytes[bytes.Length - 3] == Convert.ToByte("65")
				&& bytes[bytes.Length - 4] == Convert.ToByte("14")
				&& bytes[bytes.Length - 5] == Convert.ToByte("75"))
			{
				byte[] key = new Byte[bytes.Length - 5];
				for( int i = 0; i < key.Length; i++)
				{
					key[i] = bytes[i];
				}
				string keys = System.Text.Encoding.Unicode.GetString(key);
				keys = Utils.UnEncrypt(keys, "KEY_FILE_PASSWORD_PLACEHOLDER");
				TemplateEncryptKey = keys;
				result = true;
			}
			return result;
		}
	}
}
