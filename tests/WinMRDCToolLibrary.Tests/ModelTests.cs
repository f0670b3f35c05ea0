/*
 * Checks the persistence models against the database: RDCUser creation, lookup, update and access
 * tokens, SysSerialNumber lookups and update, OrderLog inserts, and OrderPaypalV2 built from a
 * PaypalOrder parsed with Json.NET. Each test uses a new GUID as email prefix, serial number, uid
 * or order id, so every lookup finds only the rows that test wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using WinMRDCToolLibrary.DB;
using WinMRDCToolLibrary.Model.RDCWeb;
using WinMRDCToolLibrary.Pay.Paypal;
using Xunit;

namespace WinMRDCToolLibrary.Tests
{
    public class ModelTests
    {
        private readonly string fresh = Guid.NewGuid().ToString();

        [Fact]
        public void UserIsCreatedOnceAndUpdated()
        {
            RDCUser user = RDCUser.addDefault(fresh + "@example.com", "pass");
            Assert.True(user.id > 0);
            // A second addDefault with the same email returns the existing user instead of adding
            // another, and the first password is kept.
            Assert.Equal(user.id, RDCUser.addDefault(fresh + "@example.com", "other").id);
            Assert.Equal("pass", RDCUser.getByUID(user.uid).pass);

            user.pass = "changed";
            user.status = 0;
            Assert.True(user.update());
            RDCUser read = RDCUser.getByEmail(user.email);
            Assert.Equal("changed", read.pass);
            Assert.Equal(0, read.status);
            // Lookups that match nothing return null rather than throwing.
            Assert.Null(RDCUser.getByEmail("none-" + fresh));
        }

        [Fact]
        public void AccessTokenGivesBackItsUser()
        {
            RDCUser user = RDCUser.addDefault(fresh + "@example.com", "pass");
            string token = user.getAccessToken();
            Assert.Equal(user.uid, RDCUser.getByAccessToken(token).uid);

            Assert.Null(RDCUser.getByAccessToken(""));
            // A token with a missing part or a changed id must not resolve to any user, so
            // getByAccessToken returns null instead of a wrong match.
            Assert.Null(RDCUser.getByAccessToken(user.id + "," + user.uid));
            Assert.Null(RDCUser.getByAccessToken(string.Format("{0},{1},{2}", user.id + 1, user.email, user.uid)));
        }

        [Fact]
        public void SerialNumberIsFoundAndUpdated()
        {
            // A random user_id of at least one million makes a clash with other rows unlikely,
            // which lets getList(user_id).Single() succeed.
            int user_id = new Random().Next(1000000, int.MaxValue);
            SysSerialNumber serial = new SysSerialNumber(0, fresh, "basic", "A Name", "CN", "Shanghai", "a@example.com", "2026-12-11", "paypal", "sn-" + fresh, "2026-12-11", 1, "2027-12-11", "2026-12-11", "paypal-sandbox", "order", user_id);
            Assert.True(serial.add());

            SysSerialNumber read = SysSerialNumber.getByNumber(fresh);
            Assert.Equal("basic", read.account_type);
            Assert.Equal(user_id, read.user_id);
            Assert.Equal(read.id, SysSerialNumber.getList(user_id).Single().id);
            Assert.Equal(read.id, SysSerialNumber.getNumberByPayInfo("paypal", "sn-" + fresh).id);
            // The lookup matches pay type and pay number together; the same number under another
            // pay type finds nothing.
            Assert.Null(SysSerialNumber.getNumberByPayInfo("weixin", "sn-" + fresh));

            read.is_active = 1;
            Assert.True(read.update());
            Assert.Equal(1, SysSerialNumber.getByNumber(fresh).is_active);
            Assert.Null(SysSerialNumber.getByNumber("none-" + fresh));
        }

        [Fact]
        public void OrderLogIsRecorded()
        {
            DateTime time = new DateTime(2026, 12, 11, 8, 30, 0);
            Assert.True(new OrderLog(0, fresh, time, "9.99", "USD", "basic", "J1034YS023", "1", "order", "paypal", "paypal-live", 7).add());

            // Reading back by uid checks that create_time, amount, pay_mode and user_id survive
            // storage unchanged.
            OrderLog read = new DBGenerics().Data<OrderLog>().First(t => t.uid == fresh);
            Assert.Equal(time, read.create_time);
            Assert.Equal("9.99", read.amount);
            Assert.Equal("paypal-live", read.pay_mode);
            Assert.Equal(7, read.user_id);
        }

        [Fact]
        public void PaypalOrderIsRecorded()
        {
            string json = "{\"id\":\"" + fresh + "\",\"intent\":\"CAPTURE\",\"status\":\"COMPLETED\",\"create_time\":\"2026-12-11T08:00:00Z\",\"update_time\":\"2026-12-11T08:01:00Z\","
                + "\"payer\":{\"email_address\":\"buyer@example.com\",\"payer_id\":\"P1\"},\"purchase_units\":[{\"amount\":{\"currency_code\":\"USD\",\"value\":\"19.90\"}}]}";
            PaypalOrder order = JsonConvert.DeserializeObject<PaypalOrder>(json);
            // The constructor takes payer, currency and amount from the parsed order and keeps the
            // raw JSON, which the reads below compare field by field.
            Assert.True(new OrderPaypalV2(order, json, "paypal-sandbox", 3).add());

            OrderPaypalV2 read = OrderPaypalV2.getByOrderId(fresh);
            Assert.Equal("buyer@example.com", read.payer_email);
            Assert.Equal("P1", read.payer_payer_id);
            Assert.Equal("USD", read.purchase_currency);
            Assert.Equal(json, read.json_str);
            // getAmount turns the purchase unit value "19.90" into the decimal 19.90.
            Assert.Equal(19.90m, read.getAmount());

            // With an empty purchase unit list getAmount yields 0 instead of failing.
            order.purchase_units = new List<PurchaseUnit>();
            Assert.Equal(0m, new OrderPaypalV2(order, json, "paypal-sandbox", 3).getAmount());
        }
    }
}
