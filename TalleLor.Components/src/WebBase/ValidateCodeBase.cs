/*
 * Serves a four-digit check code as a GIF image and later checks user input against it. Page_Load
 * generates the code, stores only its MD5 hash under "CheckCode" and then draws the image. With
 * type 2 the hash goes into the session, and with type 1 into an encrypted cookie. CheckCode
 * hashes the input the same way and compares the two, so it can succeed only after this page has
 * been loaded for the same user.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Cryptography;
using TalleLor.Components.Utility;

namespace TalleLor.Components.WebBase
{
	public class ValidateCodeBase : CalveLiaWebPage
	{
        static string cookieName = "CheckCode";
        /// <summary>
        /// 2 selects session storage, and 1 selects the cookie.
        /// </summary>
        static int type = 2;
        static bool isEncrypy = true;
        private void Page_Load(object sender, System.EventArgs e)
        {
            CreateCheckCodeImage(GenerateCheckCode());
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
        }
        #endregion

        private string GenerateCheckCode()
        {
            int number;
            string checkCode = string.Empty;
            byte[] buffer = new byte[1];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < 4; i++)
                {
                    do
                    {
                        random.GetBytes(buffer);
                    } while (buffer[0] >= 252);
                    // Each digit is in the range 0 to 8.
                    number = buffer[0] % 9;
                    checkCode += number.ToString();
                }
            }
            // The hash is stored before the image is drawn, so it is already in place by the time
            // the client receives the picture.
            SetCookie(checkCode);
            return checkCode;
        }

        private void SetCookie(string code)
        {
            if (type == 1)
            {
                Utility.Cookie.SetCookie(cookieName, Utils.GetMD5(code), isEncrypy);
            }
            else
            {
                Session[cookieName] = Utils.GetMD5(code);
            }
        }
        //检查用户输入的验证码与Cookie中的验证码是否相同
        public static bool CheckCode(string userInputCode)
        {
            if (type == 1)
            {
                return Utility.Cookie.GetCookie(cookieName,isEncrypy) == Utils.GetMD5(userInputCode);
            }
            else
            {
                object o = Utils.Current.Session[cookieName];
                // A missing entry, such as after the session expires, returns false instead of
                // throwing.
                return o != null && o.ToString() == Utils.GetMD5(userInputCode);
            }

        }

        private void CreateCheckCodeImage(string checkCode)
        {
            if (checkCode == null || checkCode.Trim() == string.Empty) return;

            // 12.5 pixels per character, rounded up: four digits give an image of 50 × 22.
            Bitmap image = new Bitmap((int)Math.Ceiling((double)(checkCode.Length * 12.5)), 22);
            Graphics g = Graphics.FromImage(image);

            try
            {
                //生成随机生成器
                Random random = new Random();

                //清空图片背景色
                g.Clear(Color.White);

                //画图片的背景噪音线
                for (int i = 0; i < 20; i++)
                {
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);

                    g.DrawLine(new Pen(Color.Silver), x1, y1, x2, y2);
                }

                // Bold italic 12-point text drawn at (2,2) fits within the 22-pixel height.
                Font font = new System.Drawing.Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic));
                LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height),
                    Color.Blue, Color.DarkRed, 1.2f, true);
                g.DrawString(checkCode, font, brush, 2, 2);

              //  画图片的前景噪音点
                for (int i = 0; i < 100; i++)
                {
                    int x = random.Next(image.Width);
                    int y = random.Next(image.Height);

                    // random.Next() supplies all four ARGB bytes, so the alpha of each dot is
                    // random too.
                    image.SetPixel(x, y, Color.FromArgb(random.Next()));
                }

                //画图片的边框线
                g.DrawRectangle(new Pen(Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

                //保存图片数据
                MemoryStream stream = new MemoryStream();
                // Encoded into memory first so that the bytes can be written to the response in
                // one call.
                image.Save(stream, ImageFormat.Gif);

                //输出图片流
                Response.ClearContent();
                // Clearing the content first removes any page markup already buffered, so only the
                // image bytes are sent.
                Response.ContentType = "image/Gif";
                Response.BinaryWrite(stream.ToArray());
            }
            finally
            {
                // Runs even if drawing or writing throws, so the GDI+ handles are always released.
                g.Dispose();
                image.Dispose();
            }
        }
	}
}
