using System.Text;

namespace TalleLor.Utility
{
    /// <summary>
    /// MD5 (密码摘要, 32位小写十六进制)
    /// </summary>
    public class MD5
    {
        public static string Encrypt(string plain)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(plain));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
