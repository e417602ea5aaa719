using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using TalleLor.Components;
using TalleLor.Components.DBProvider;

namespace TalleLor.Tests
{
    /// <summary>
    /// The older generation's shop in the test site (ShopSite): a TalleLor.Config naming the JetSQLite
    /// provider by its type (the test process reads no web.config) and an Access database made from the
    /// shipped schema (Setup/access.sql) through AccHelper, as the setup wizard's Access path makes it.
    /// Call AccessShop.Ensure() before using the TalleLor.Components data objects.
    /// </summary>
    public static class AccessShop
    {
        static readonly object gate = new object();
        static bool made;

        public static void Ensure()
        {
            lock (gate)
            {
                if (made)
                    return;
                string root = ShopSite.Ensure();
                File.WriteAllText(Path.Combine(root, "TalleLor.Config"),
                    "<BaseConfigInfo><DataBasePath>data/shop.mdb</DataBasePath>" +
                    "<DbProviderName>JetSQLite.JetSQLiteFactory, JetSQLite</DbProviderName></BaseConfigInfo>");
                Directory.CreateDirectory(Path.GetDirectoryName(Utils.DataBasePath));
                File.Create(Utils.DataBasePath).Close();
                string schema = File.ReadAllText(Path.Combine(ShopSite.WebRoot, "Setup/access.sql"), Encoding.GetEncoding("gb2312"));
                foreach (string sql in Regex.Replace(schema, "^--.*$", "", RegexOptions.Multiline).Split(';'))
                    if (sql.Trim().Length > 0)
                        AccHelper.ExecuteNonQuery(sql);
                made = true;
            }
        }
    }
}
