using System.IO;
using System.Linq;
using Xunit;

namespace NClay.Tests
{
    /// <summary>
    /// The console program 002 as the README starts it: its exe under Mono on a fresh FPNWIND.MDB
    /// made from FPNWIND.sql.
    /// </summary>
    public class ConsoleProgramTests
    {
        private static string[] RunProgram()
        {
            string dir = TestData.NewFolder();
            string example = Path.Combine(TestData.Root, "002_NClayDataExpression");
            TestData.Sqlite(Path.Combine(dir, "FPNWIND.MDB"), File.ReadAllText(Path.Combine(example, "FPNWIND.sql")));
            string output = TestData.Run("mono", "\"" + Path.Combine(example, "bin", "NClayDataExpression.exe") + "\"", dir, "");
            return output.Replace("\r", "").Split('\n');
        }

        [Fact]
        public void QueryListsCategoryOneAbovePriceTenThenTheDiscontinued()
        {
            string[] lines = RunProgram();
            Assert.Equal(new[] { "", "苹果汁\t\t18", "", "牛奶\t\t19", "", "绿茶\t\t263.5",
                "", "猪肉\t\t39", "", "矿泉水\t\t4.5", "", "桂花糕\t\t81" }, lines.Skip(0).Take(12));
        }

        [Fact]
        public void EditSetsThePriceOfProductOneToThirty()
        {
            string[] lines = RunProgram();
            Assert.Equal(new[] { "18", "30" }, lines.Skip(12).Take(2));
        }

        [Fact]
        public void DeleteRemovesTheDiscontinued()
        {
            string[] lines = RunProgram();
            Assert.Equal(new[] { "3", "0" }, lines.Skip(14).Take(2));
        }

        [Fact]
        public void StatisticsCountSumAndMax()
        {
            string[] lines = RunProgram();
            // No discontinued row is left, so their stock sums to nothing; the top price of
            // category 1 is 263.5.
            Assert.Equal(new[] { "0", "", "263.5" }, lines.Skip(16).Take(3));
        }
    }
}
