/*
 * Maps one payment record in the order_log table, with a full-field constructor to build it and
 * add() to insert it. add() opens a new DBGenerics on each call and returns true when the insert
 * reports an affected row.
 */
using System;
using SqlSugar;
using WinMRDCToolLibrary;
using WinMRDCToolLibrary.DB;

namespace WinMRDCToolLibrary.Model.RDCWeb
{
    [SugarTable("order_log")]
    public class OrderLog
    {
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
        public DateTime create_time { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string amount { get; set; }

        /// <summary>
        /// 货币单位
        /// </summary>
        public string currenty { get; set; }

        /// <summary>
        /// 商品名-基础版
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 商品编码-J1034YS023
        /// </summary>
        public string item_number { get; set; }

        /// <summary>
        /// 状态，1-成功，0|''-失败
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 36位交易流水号
        /// </summary>
        public string order_id { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_method { get; set; }

        /// <summary>
        /// 所属支付模式,paypal-live,paypal-sandbox,weixin-live,weixin-sandbox,alipay-live,alipay-sandbox
        /// </summary>
        public string pay_mode { get; set; }

        /// <summary>
        /// 用户ID-users.id
        /// </summary>
        public int user_id { get; set; }

        public OrderLog()
        {
        }

        /// <summary>
        /// _id is copied but ignored on insert because id is an identity column that the database
        /// assigns.
        /// </summary>
        public OrderLog(int _id, string _uid, DateTime _create_time, string _amount, string _currenty, string _item_name, string _item_number, string _status, string _order_id, string _pay_method, string _pay_mode, int _user_id)
        {
            id = _id;
            uid = _uid;
            create_time = _create_time;
            amount = _amount;
            currenty = _currenty;
            item_name = _item_name;
            item_number = _item_number;
            status = _status;
            order_id = _order_id;
            pay_method = _pay_method;
            pay_mode = _pay_mode;
            user_id = _user_id;
        }

        /// <summary>
        /// The generated id is not written back, so this object keeps the id it had before the
        /// insert.
        /// </summary>
        public bool add()
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.AddTableRow<OrderLog>(this);
        }
    }
}
