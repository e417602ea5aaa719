using System;
using System.Data;
using System.Linq;
using TalleLor.Components.Business;
using TalleLor.Components.DBProvider;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The older admin's goods, orders and statistics screens, through the business classes they call,
    /// on the Access path (the screens themselves stand behind the licence gate).
    /// </summary>
    public class OldAdminGoodsTests
    {
        public OldAdminGoodsTests()
        {
            AccessShop.Ensure();
        }

        static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>A goods saved as AddGoods saves it (Insert, then GetMaxGoodsID).</summary>
        static int AddGoods(string name, int classID)
        {
            Product p = new Product();
            p.ClassID1 = classID;
            p.Name = name;
            p.GoodsNumber = name;
            p.GoodsUnit = "件";
            p.GoodsCount = 10;
            p.GoodsState = true;
            p.MarketPrice = 12m;
            p.MemberPrice = 10m;
            p.JoinDate = DateTime.Now;
            p.Insert();
            return p.GetMaxGoodsID();
        }

        /// <summary>An order row as the storefront leaves it, without an order key.</summary>
        static int AddOrder(string number, DateTime joined, decimal goodsMoney, decimal sendMoney, int state)
        {
            AccHelper.ExecuteNonQuery("Insert Into Cyvoria_OrderForm([OrderFormNum], [GoodsMoney], [SendMethodMoney], [State], [JoinDate], [OrderKey]) values(@OrderFormNum, @GoodsMoney, @SendMethodMoney, @State, @JoinDate, @OrderKey)",
                new OleDbParameter("@OrderFormNum", number), new OleDbParameter("@GoodsMoney", goodsMoney),
                new OleDbParameter("@SendMethodMoney", sendMoney), new OleDbParameter("@State", state),
                new OleDbParameter("@JoinDate", joined.ToString()), new OleDbParameter("@OrderKey", ""));
            return Convert.ToInt32(AccHelper.ExecuteDataRow("select OrderFormID from Cyvoria_OrderForm where OrderFormNum = @OrderFormNum",
                new OleDbParameter("@OrderFormNum", number))["OrderFormID"]);
        }

        [Fact]
        public void GoodsAddedToANewCategoryIsListedInIt()
        {
            string className = NewName("class-");
            Category category = new Category(0);
            category.ParentID = 0;
            category.Show = true;
            category.Name = className;
            category.Insert();
            int classID = Convert.ToInt32(new Category().GetClassesByTable().Select("ClassName = '" + className + "'")[0]["ClassID"]);

            int goodsID = AddGoods(NewName("goods-"), classID);

            DataTable listed = new Category().GetChildGoods(classID, 20, 1).DataSource;
            Assert.Equal(new[] { goodsID }, listed.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["GoodsID"])).ToArray());
        }

        [Fact]
        public void GiftGoodsOfAPromotionIsLeftOutOfTheGoodsPickerUntilDeleted()
        {
            string spName = NewName("sp-");
            SalesPromotion sp = new SalesPromotion();
            sp.Name = spName;
            sp.Insert();
            int spid = Convert.ToInt32(new SalesPromotion().GetSalesPromotions().Select("SPName = '" + spName + "'")[0]["SPID"]);
            int goodsID = AddGoods(NewName("gift-"), 0);

            SalesPromotionResult added = new SalesPromotionResult();
            added.SPID = spid;
            added.Result = goodsID;
            added.MinConsumeMoney = 100m;
            added.AppendGoodsMoney = 5m;
            added.Insert();

            DataRow row = new SalesPromotionResult().GetSalesPromotionResultsBySPID(1, spid).Rows.Cast<DataRow>().Single();
            Assert.Equal(goodsID, Convert.ToInt32(row["GoodsID"]));
            Assert.Equal(5m, Convert.ToDecimal(row["AppendGoodsMoney"]));
            Assert.Equal(goodsID.ToString(), new SalesPromotionResult().GetSPGoodsIds(spid));

            new SalesPromotionResult(Convert.ToInt32(row["ID"])).Delete();

            Assert.Equal("", new SalesPromotionResult().GetSPGoodsIds(spid));
        }

        [Fact]
        public void ReplyToAGoodsCommentIsStoredWithTheComment()
        {
            string content = NewName("comment-");
            AccHelper.ExecuteNonQuery("Insert Into CYVORIA_Comment([GoodsID], [NickName], [Content], [JoinDate]) values(@GoodsID, @NickName, @Content, @JoinDate)",
                new OleDbParameter("@GoodsID", 1), new OleDbParameter("@NickName", "buyer"),
                new OleDbParameter("@Content", content), new OleDbParameter("@JoinDate", DateTime.Now.ToString()));
            int id = Convert.ToInt32(AccHelper.ExecuteDataRow("select CommentID from CYVORIA_Comment where Content = @Content",
                new OleDbParameter("@Content", content))["CommentID"]);

            Comment comment = new Comment(id);
            comment.ReplyContent = "thanks";
            comment.IsReply = true;
            comment.Update();

            Comment stored = new Comment(id);
            Assert.True(stored.IsReply);
            Assert.Equal("thanks", stored.ReplyContent);
            Assert.Equal(content, stored.Content);
        }

        [Fact]
        public void GiftCertificateSentToAMembersEmailIsHeldByThatMember()
        {
            string number = NewName("gc-");
            GiftCertificate gc = new GiftCertificate();
            gc.Name = number;
            gc.Number = number;
            gc.Money = 10m;
            gc.StartTime = DateTime.Now.AddDays(-1);
            gc.EndTime = DateTime.Now.AddDays(30);
            gc.Insert();
            string email = NewName("member-") + "@example.com";
            TalleLor.Components.Business.User member = new TalleLor.Components.Business.User();
            member.Email = email;
            member.JoinDate = DateTime.Now;
            member.Insert();

            new GiftCertificate(number).AddUser(new TalleLor.Components.Business.User(email).ID);

            DataTable held = new TalleLor.Components.Business.User(email).GetUserGiftCertificate();
            Assert.Equal(new[] { number }, held.Rows.Cast<DataRow>().Select(r => r["GCNumber"].ToString()).ToArray());
        }

        [Fact]
        public void OrderStateSetInTheOrderListIsStored()
        {
            int id = AddOrder(NewName("o-"), DateTime.Now, 30m, 5m, 1);

            OrderForm order = new OrderForm(id);
            order.State = 4;
            order.Update();

            Assert.Equal(4, new OrderForm(id).State);
        }

        [Fact]
        public void OrderStatisticsCountOrdersAndMoneyPerDayOfTheChosenMonth()
        {
            AddOrder(NewName("s-"), new DateTime(1998, 6, 3, 9, 0, 0), 30m, 5m, 1);
            AddOrder(NewName("s-"), new DateTime(1998, 6, 3, 22, 0, 0), 20m, 0m, 3);
            AddOrder(NewName("s-"), new DateTime(1998, 6, 9, 12, 0, 0), 10m, 2m, 4);
            AddOrder(NewName("s-"), new DateTime(1998, 7, 3, 12, 0, 0), 99m, 9m, 1);

            DataTable days = new OrderForm().GetCount(0, 1998, 6);

            Assert.Equal(new[] { 3, 9 }, days.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Day"])).ToArray());
            Assert.Equal(2, Convert.ToInt32(days.Rows[0]["Count"]));
            Assert.Equal(50m, Convert.ToDecimal(days.Rows[0]["GoodsMoney"]));
            Assert.Equal(5m, Convert.ToDecimal(days.Rows[0]["SendMethodMoney"]));
            Assert.Equal(1, Convert.ToInt32(days.Rows[1]["Count"]));
        }
    }
}
