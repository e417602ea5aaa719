using System;
using System.IO;
using System.Web;
using TalleLor.Components.Business;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The older storefront's cart (Skin/ShopCart): goods live in the "ShopCart" cookie (goods id =
    /// count); goods bought with extend values also get a cookie named by the goods id (values =
    /// count), which the cart page and the order read back.
    /// </summary>
    public class ShoppingCarTests
    {
        HttpCookieCollection browser = new HttpCookieCollection();

        public ShoppingCarTests()
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        /// <summary>Sends the browser's cookies in a new request, runs the cart call, keeps what the response set.</summary>
        void Request(Action<ShoppingCar> call)
        {
            HttpRequest request = new HttpRequest("", "http://127.0.0.1/ShopCart.aspx", "");
            foreach (string name in browser.AllKeys)
                request.Cookies.Add(new HttpCookie(name, browser[name].Value));
            HttpResponse response = new HttpResponse(new StringWriter());
            HttpContext.Current = new HttpContext(request, response);
            call(ShoppingCar.Current);
            foreach (string name in response.Cookies.AllKeys)
            {
                HttpCookie c = response.Cookies[name];
                browser.Remove(name);
                if (c.Expires == DateTime.MinValue || c.Expires > DateTime.Now)
                    browser.Add(new HttpCookie(name, c.Value));
            }
        }

        string Count(string cookie, string key)
        {
            return browser[cookie] == null ? null : browser[cookie][key];
        }

        [Fact]
        public void AddingCountsUpAndExtendValuesAreCountedApart()
        {
            Request(c => c.AddGoods(5));
            Request(c => c.AddGoods(5));
            Request(c => c.AddGoods(7, "red,XL"));
            Request(c => c.AddGoods(7, "red,XL"));
            Request(c => c.AddGoods(7, "blue,M"));
            Assert.Equal("2", Count("ShopCart", "5"));
            Assert.Equal("2", Count("7", "red,XL"));
            Assert.Equal("1", Count("7", "blue,M"));
            Assert.Equal("3", Count("ShopCart", "7"));

            Request(c => c.DeleteGoods(7));
            Assert.Null(Count("ShopCart", "7"));
            Assert.Null(browser["7"]);
            Assert.Equal("2", Count("ShopCart", "5"));

            Request(c => c.ClearShoppingCar());
            Assert.Null(browser["ShopCart"]);
        }
    }
}
