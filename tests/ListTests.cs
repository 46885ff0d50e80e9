/*
 * Checks GetListSvodHead, which lists batch heads with their display columns, against the seeded
 * data. It covers the unfiltered list, filtering by a status text or by a base column, and sorting
 * by a column's FieldStorage.
 */
using System.Collections.Generic;
using System.Linq;
using DRASATECConsoleMU;
using UpdateBaseConsole;
using Xunit;

namespace DRASATEC.Tests
{
    public class ListTests
    {
        public ListTests()
        {
            // xUnit builds a new instance for every test, so Erp.Reset runs before each one.
            Erp.Reset();
        }

        [Fact]
        public void ListsHeadsWithAnUnexportedLine()
        {
            // An empty parameter dictionary means no filter and no sort, and both seeded heads, 1
            // and 2, come back.
            var heads = new Update().GetListSvodHead(new Dictionary<string, object>());

            Assert.Equal(new long[] { 1, 2 }, heads.Select(h => h.Rn).OrderBy(r => r));
            var head = heads.Single(h => h.Rn == 1).addColumn;
            Assert.Equal("OSZ1", head["agnabbr"]);
            Assert.Equal("УСЗН Центральный", head["agnname"]);
            Assert.Equal("2310000001", head["agnidnumb"]);
            Assert.Equal("231001001", head["SREASON_CODE"]);
            Assert.Equal("Новый", head["status"]);
            Assert.Equal("01.03.2024", head["dperiod_from"]);
            Assert.Equal("31.03.2024", head["dperiod_to"]);
            Assert.Equal(2m, decimal.Parse((string)head["NCNT_IN"]));
            // An empty string, not null, stands for a head with no export date.
            Assert.Equal("", head["dDATEEXPORT"]);
        }

        [Fact]
        public void FiltersByStatusTextAndByBaseColumn()
        {
            var byStatus = new Update().GetListSvodHead(new Dictionary<string, object>
            {
                { LocalConst.NameParamFilterColumn, new FilterColumn { Column = "status", Value = "Готов к отправке" } }
            });
            Assert.Equal(new long[] { 2 }, byStatus.Select(h => h.Rn));

            var byName = new Update().GetListSvodHead(new Dictionary<string, object>
            {
                { LocalConst.NameParamFilterColumn, new FilterColumn { Column = "agnname", Value = "УСЗН Центральный" } }
            });
            Assert.Equal(new long[] { 1 }, byName.Select(h => h.Rn));
        }

        [Fact]
        public void SortsByFieldStorage()
        {
            var heads = new Update().GetListSvodHead(new Dictionary<string, object>
            {
                { LocalConst.NameParamSortColumn, new DescriptionColumn { FieldStorage = "status" } }
            });
            // The sort is ascending by status text, so "Готов к отправке" comes before "Новый"
            // because Г precedes Н.
            Assert.Equal(new[] { "Готов к отправке", "Новый" }, heads.Select(h => (string)h.addColumn["status"]));
        }
    }
}
