using TalleLor.Components;
using Xunit;

namespace TalleLor.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void SqlFilterLeavesNoQuoteToCloseTheLiteral()
        {
            string filtered = Utils.GetFilterSql("O'Brien' or '1'='1");
            Assert.DoesNotContain("'", filtered);
            Assert.Equal("O＇Brien＇ or ＇1＇=＇1", filtered);
            Assert.Equal(filtered, Utils.GetFilterSql(filtered));
            Assert.Equal(filtered, Utils.GetReplacedSqlString("O'Brien' or '1'='1"));
            Assert.Null(Utils.GetFilterSql(null));
        }
    }
}
