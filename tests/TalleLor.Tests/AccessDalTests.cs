using System;
using System.Data;
using TalleLor.Components.Business;
using TalleLor.Components.DBProvider;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// AccessDAL's own SQL (Access dialect) run on the database made from the shipped schema.
    /// </summary>
    public class AccessDalTests
    {
        public AccessDalTests()
        {
            AccessShop.Ensure();
        }

        [Fact]
        public void InsertedGoodsAreFoundBySearchWithTopAndDateRange()
        {
            string name = "goods-" + Guid.NewGuid().ToString("N");
            for (int i = 0; i < 3; i++)
            {
                Product p = new Product();
                p.Name = name;
                p.GoodsNumber = name + i;
                p.GoodsState = true;
                p.JoinDate = DateTime.Now;
                new AccessDAL().GoodsInsert(p);
            }

            DataTable found = new AccessDAL().SearchGoods(2, -1, name, null, null, -1, -1,
                DateTime.Now.AddDays(-1).ToString(), DateTime.Now.AddDays(1).ToString(), null, false, 0, 10, 1).DataSource;

            Assert.Equal(2, found.Rows.Count);
            Assert.Equal(name + "2", found.Rows[0]["GoodsNumber"]);
            Assert.True((int)found.Rows[0]["GoodsID"] > (int)found.Rows[1]["GoodsID"]);
            Assert.Null(new AccessDAL().SearchGoods(2, -1, name, null, null, -1, -1,
                DateTime.Now.AddDays(1).ToString(), DateTime.Now.AddDays(2).ToString(), null, false, 0, 10, 1).DataSource);
        }

        [Fact]
        public void UserStatisticsCountRegistrationsPerDayOfTheChosenMonth()
        {
            foreach (DateTime joined in new[] { new DateTime(2001, 2, 3, 9, 0, 0), new DateTime(2001, 2, 3, 23, 59, 0),
                new DateTime(2001, 2, 5, 12, 0, 0), new DateTime(2001, 3, 3, 12, 0, 0) })
            {
                User u = new User();
                u.Email = Guid.NewGuid().ToString("N") + "@example.com";
                u.JoinDate = joined;
                new AccessDAL().UserInsert(u);
            }

            DataTable days = new AccessDAL().GetUserForStatistics(0, 2001, 2);

            Assert.Equal(2, days.Rows.Count);
            Assert.Equal(3, Convert.ToInt32(days.Rows[0]["Day"]));
            Assert.Equal(2, Convert.ToInt32(days.Rows[0]["Count"]));
            Assert.Equal(5, Convert.ToInt32(days.Rows[1]["Day"]));
            Assert.Equal(1, Convert.ToInt32(days.Rows[1]["Count"]));
        }

        [Fact]
        public void DeletedLinkIsGone()
        {
            Link link = new Link();
            link.Name = "link-" + Guid.NewGuid().ToString("N");
            link.URL = "http://127.0.0.1/";
            AccessDAL dal = new AccessDAL();
            dal.LinkInsert(link);
            Assert.Equal(link.Name, dal.GetLink(link)["LinkName"]);

            dal.LinkDelete(link.ID);

            Assert.Null(dal.GetLink(link));
        }
    }
}
