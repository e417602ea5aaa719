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
            p.GoodsWeight = 1.5f;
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
            Assert.Equal(1.5f, new Product(goodsID).GoodsWeight);
        }

        /// <summary>A category saved as AddClass saves it: a child takes its parent's path, less the leading "0,".</summary>
        static int AddClass(string name, int parentID)
        {
            Category category = new Category(parentID);
            category.ParentID = parentID;
            if (parentID != 0)
            {
                category.Depth = category.Depth + 1;
                category.ParentStr = (category.ParentStr + "," + category.ID).Replace("0,", "");
                category.Child = 0;
            }
            category.Show = true;
            category.Name = name;
            category.Insert();
            return Convert.ToInt32(new Category().GetClassesByTable().Select("ClassName = '" + name + "'")[0]["ClassID"]);
        }

        // AddClass's edit: a top-level category with a subtree moved under another one takes its subtree along.
        [Fact]
        public void ACategoryMovedUnderAnotherTakesItsSubtreeAlong()
        {
            int moved = AddClass(NewName("moved-"), 0), target = AddClass(NewName("target-"), 0);
            int child = AddClass(NewName("child-"), moved);
            int grandchild = AddClass(NewName("grandchild-"), child);
            int goodsID = AddGoods(NewName("goods-"), grandchild);

            new Category(moved).Update(new Category(target));

            Category stored = new Category(moved);
            Assert.Equal(target, stored.ParentID);
            Assert.Equal(target, stored.RootID);
            Assert.Equal(1, stored.Depth);
            Assert.Equal("0," + target + "," + moved + "," + child, new Category(grandchild).ParentStr);
            Assert.Equal(3, new Category(grandchild).Depth);
            DataTable listed = new Category().GetChildGoods(target, 20, 1).DataSource;
            Assert.Equal(new[] { goodsID }, listed.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["GoodsID"])).ToArray());
        }

        // An extend of the date type gets its own column in the goods extend table.
        [Fact]
        public void ADateExtendGetsItsColumn()
        {
            ProductExtend extend = new ProductExtend();
            extend.Name = NewName("made-");
            extend.ValueType = ExtendValueType.DateTime;
            extend.Insert();

            int id = new ProductExtend(extend.Name).ID;
            Assert.NotEqual(0, id);
            Assert.NotNull(AccHelper.ExecuteDataRow("select count(a" + id + ") from CYVORIA_GoodsExtend"));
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

        // Shipping an order (state 4, as AdminOrderForm saves it) takes its goods from stock and mails the owner
        // only about goods that fall below their alert level; the admin home counts those goods.
        [Fact]
        public void AShippedOrderAlertsOnlyAboutGoodsBelowTheirAlertLevel()
        {
            int low = AddGoods(NewName("low-"), 0), plenty = AddGoods(NewName("plenty-"), 0);
            AccHelper.ExecuteNonQuery("update CYVORIA_Goods set GoodsAlert = true, AlertCount = 5 where GoodsID = @low or GoodsID = @plenty",
                new OleDbParameter("@low", low), new OleDbParameter("@plenty", plenty));
            int lowCount = Product.GetGoodsAlertCount();
            Func<int> alerts = () => Convert.ToInt32(AccHelper.ExecuteDataRow("select count(*) from CYVORIA_MailQueue where Subject = @Subject",
                new OleDbParameter("@Subject", "您的商品库存不足！"))[0]);
            Action<int, int> ship = (goodsID, count) =>
            {
                string number = NewName("ship-");
                OrderForm order = new OrderForm(AddOrder(number, DateTime.Now, 10m, 0m, 3));
                AccHelper.ExecuteNonQuery("Insert Into CYVORIA_OrderFormDetail([OrderFormNum], [GoodsID], [GoodsCount]) values(@OrderFormNum, @GoodsID, @GoodsCount)",
                    new OleDbParameter("@OrderFormNum", number), new OleDbParameter("@GoodsID", goodsID), new OleDbParameter("@GoodsCount", count));
                order.State = 4;
                order.GetOrderFormGoods(order);
            };
            int sent = alerts();

            ship(plenty, 1);
            Assert.Equal(sent, alerts());

            ship(low, 8);
            Assert.Equal(sent + 1, alerts());
            Assert.Equal(lowCount + 1, Product.GetGoodsAlertCount());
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
