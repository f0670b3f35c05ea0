/*
 * Maps rows of the order_paypal_v2 table, built from a deserialized PaypalOrder plus its raw JSON,
 * payment mode and user id. The constructor copies fields from the order, the payer and the first
 * purchase unit. getAmount turns the stored amount text into a decimal, add() inserts the row, and
 * getByOrderId finds a row by PayPal's order id. Each database method opens a new DBGenerics.
 */
using SqlSugar;
using System;
using WinMRDCToolLibrary.DB;

namespace WinMRDCToolLibrary.Pay.Paypal
{
    [SugarTable("order_paypal_v2")]
    public class OrderPaypalV2
    {
        public OrderPaypalV2()
        {
        }

        public OrderPaypalV2(PaypalOrder _order, string _json_str, string _pay_mode, int _user_id)
        {
            uid = System.Guid.NewGuid().ToString();
            // Uses local time formatted by the current culture, while paypal_create_time keeps the
            // order's own time text.
            create_time = System.DateTime.Now.ToString();
            paypal_create_time = _order.create_time;
            order_id = _order.id;
            intent = _order.intent;

            // The payer is read without a null check, so _order.payer must be present, whereas
            // purchase_units may be null or empty.
            payer_email = _order.payer.email_address;

            payer_payer_id = _order.payer.payer_id;
            status = _order.status;
            update_time = _order.update_time;

            // Only the first purchase unit is recorded. With no units or no amount, both fields
            // become empty strings, which getAmount reads as zero.
            if (_order.purchase_units != null && _order.purchase_units.Count > 0 && _order.purchase_units[0].amount != null)
            {
                purchase_currency = _order.purchase_units[0].amount.currency_code;
                purchase_amount = _order.purchase_units[0].amount.value;
            }
            else
            {
                purchase_currency = "";
                purchase_amount = "";
            }

            json_str = _json_str;
            pay_mode = _pay_mode;

            user_id = _user_id;
        }

        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int id { get; set; }

        /// <summary>
        /// 订单
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_time { get; set; }

        public string paypal_create_time { get; set; }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string order_id { get; set; }

        public string intent { get; set; }

        public string payer_email { get; set; }

        public string payer_payer_id { get; set; }

        public string status { get; set; }

        public string update_time { get; set; }

        public string purchase_currency { get; set; }
        public string purchase_amount { get; set; }

        public string json_str { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_mode { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int user_id { get; set; }

        public decimal getAmount()
        {
            if (string.IsNullOrEmpty(purchase_amount))
                return Decimal.Zero;
            else
                return Convert.ToDecimal(this.purchase_amount);
        }

        public bool add()
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.AddTableRow<OrderPaypalV2>(this);
        }

        public static OrderPaypalV2 getByOrderId(string order_id)
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.Data<OrderPaypalV2>().First(t => t.order_id == order_id);
        }
    }
}
