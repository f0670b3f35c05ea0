/*
 * Exercises DBGenerics against a live database with inserts, paged, joined and raw SQL reads,
 * updates and deletes on order_log. Each test instance tags its rows with a new GUID in item_name,
 * and every read filters on it, so counts stay exact even when rows from earlier runs remain in
 * the table. Log builds the rows and Read fetches them sorted by amount, which fixes the positions
 * the assertions index into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SqlSugar;
using WinMRDCToolLibrary.DB;
using WinMRDCToolLibrary.Model.RDCWeb;
using Xunit;

namespace WinMRDCToolLibrary.Tests
{
    public class DBGenericsTests
    {
        private readonly DBGenerics db = new DBGenerics();
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own tag and
        /// never sees the other test's rows.
        /// </summary>
        private readonly string item = Guid.NewGuid().ToString();

        private OrderLog Log(string amount, int user_id = 0)
        {
            // Only amount and user_id vary between rows; status starts as "1", which the untouched
            // rows in the update test rely on.
            return new OrderLog(0, Guid.NewGuid().ToString(), new DateTime(2026, 1, 2, 3, 4, 5), amount, "USD", item, "J1034YS023", "1", "", "paypal", "paypal-sandbox", user_id);
        }

        private List<OrderLog> Read()
        {
            return db.getList<OrderLog>("SELECT * FROM order_log WHERE item_name = @item ORDER BY amount", new List<SugarParameter> { new SugarParameter("@item", item) });
        }

        [Fact]
        public void ReadsPagesJoinsAndRawSql()
        {
            RDCUser user = RDCUser.addDefault(item + "@example.com", "pass");
            Assert.True(db.AddTableRows(new List<OrderLog> { Log("1"), Log("3", user.id), Log("2"), Log("5") }));
            SugarParameter[] parameters = { new SugarParameter("@item", item) };

            int count = 0;
            // Amounts 1, 3, 2, 5 sorted descending give 5, 3, 2, 1, so page 2 of size 2 holds 2
            // and 1, while count receives the total of 4.
            List<OrderLog> page = db.GetPageList<OrderLog>(2, 2, "item_name = @item", parameters, "amount desc", ref count);
            Assert.Equal(4, count);
            Assert.Equal(new[] { "2", "1" }, page.Select(l => l.amount));

            List<JoinModel> joins = new List<JoinModel> { new JoinModel { TableName = "rdc_user", ShortName = "u", OnWhereList = new List<string> { "o.user_id = u.id" }, JoinType = JoinType.Inner } };
            List<SelectModel> selects = new List<SelectModel> { new SelectModel { FieldName = "o.amount" }, new SelectModel { FieldName = "u.email", AsName = "pay_mode" } };
            // Only the row carrying user.id matches the inner join on rdc_user, so count is 1;
            // u.email is aliased to pay_mode so it fills that property, and uid, which is not
            // selected, stays null.
            List<OrderLog> joined = db.GetJoinPageList<OrderLog>(null, null, joins, "o", selects, "o.item_name = @item", parameters, "", ref count);
            Assert.Equal(1, count);
            Assert.Equal("3", joined[0].amount);
            Assert.Equal(user.email, joined[0].pay_mode);
            Assert.Null(joined[0].uid);

            Assert.Equal(new[] { "1", "2", "3", "5" }, Read().Select(l => l.amount));
            // Raw SQL can map a scalar result straight to int, giving the same count of 4 as the
            // paged query.
            Assert.Equal(4, db.getList<int>("SELECT COUNT(*) FROM order_log WHERE item_name = @item", parameters.ToList())[0]);
            Assert.Equal(4, db.GetAlls<OrderLog>().Count(l => l.item_name == item));
        }

        [Fact]
        public async Task ChangesRows()
        {
            await db.AddTableRowsAsync(new List<OrderLog> { Log("1"), Log("2"), Log("3") });
            Assert.True(await db.AddTableRowAsync(Log("4")));
            List<OrderLog> rows = Read();
            Assert.Equal(4, rows.Count);

            rows[0].status = "0";
            Assert.True(db.UpTableRow(rows[0]));
            rows[1].status = "0";
            Assert.True(await db.UpTableRowAsync(rows[1]));
            rows[2].currenty = "EUR";
            rows[3].currenty = "EUR";
            Assert.True(db.UpTableRows(rows.Skip(2).ToList()));
            Assert.Equal(new[] { "0", "0", "1", "1" }, Read().Select(l => l.status));
            Assert.Equal(new[] { "USD", "USD", "EUR", "EUR" }, Read().Select(l => l.currenty));

            // After deleting the rows with amounts 1, 3 and 4, only amount 2 is left, so the raw
            // UPDATE below must report exactly one changed row.
            Assert.True(db.DelebleRow(rows[0]));
            Assert.True(db.DelebleRows(rows.Skip(2).ToList()));
            Assert.Equal(new[] { "2" }, Read().Select(l => l.amount));

            int changed = db.exeCmd("UPDATE order_log SET amount = @amount WHERE item_name = @item", new List<SugarParameter> { new SugarParameter("@amount", "9"), new SugarParameter("@item", item) });
            Assert.Equal(1, changed);
            Assert.Equal("9", Read()[0].amount);
        }
    }
}
