/*
 * Maps rows of the sys_serial_number table, which record a serial number with its account type,
 * buyer details, payment reference, validity period, owning user and activation flag. Times are
 * stored as strings, so their format is whatever the writing code used. The instance methods
 * insert or update the current object. The static methods find rows by serial number, by owning
 * user, or by payment method and transaction number together. Every method opens a new DBGenerics
 * and runs one statement.
 */
using SqlSugar;
using System.Collections.Generic;
using WinMRDCToolLibrary.DB;

namespace WinMRDCToolLibrary.Model.RDCWeb
{
    [SugarTable("sys_serial_number")]
    public class SysSerialNumber
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int id { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public string number { get; set; }

        /// <summary>
        /// 账户类型,freedom-免费版,basic-基础版,premium-高级版,corporation-企业版
        /// </summary>
        public string account_type { get; set; }

        /// <summary>
        /// 全名
        /// </summary>
        public string full_name { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string country { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_method { get; set; }

        /// <summary>
        /// 支付交易单号
        /// </summary>
        public string order_sn { get; set; }

        /// <summary>
        /// 有效期开始时间，创建时间
        /// </summary>
        public string create_time { get; set; }

        /// <summary>
        /// 1-已经支付,0-未支付
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// 有效期结束时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string last_update_time { get; set; }

        /// <summary>
        /// 支付模式,paypal-live,paypal-sandbox,weixin-live,weixin-sandbox,alipay-live,alipay-sandbox
        /// </summary>
        public string pay_mode { get; set; }

        /// <summary>
        /// 支付平台订单ID-wx_alipay_order_log.trade_no
        /// </summary>
        public string order_id { get; set; }

        /// <summary>
        /// 绑定用户
        /// </summary>
        public int user_id { get; set; }

        /// <summary>
        /// 是否激活
        /// </summary>
        public int is_active { get; set; }

        public SysSerialNumber()
        {
        }

        /// <summary>
        /// Takes every column except is_active, which always starts at 0; _id is ignored on insert
        /// because id is an identity column.
        /// </summary>
        public SysSerialNumber(int _id, string _number, string _account_type, string _full_name, string _country, string _city, string _email, string _pay_time, string _pay_method, string _order_sn, string _create_time, int _status, string _end_time, string _last_update_time, string _pay_mode, string _order_id, int _user_id)
        {
            id = _id;
            number = _number;
            account_type = _account_type;
            full_name = _full_name;
            country = _country;
            city = _city;
            email = _email;
            pay_time = _pay_time;
            pay_method = _pay_method;
            order_sn = _order_sn;
            create_time = _create_time;
            status = _status;
            end_time = _end_time;
            last_update_time = _last_update_time;
            pay_mode = _pay_mode;
            order_id = _order_id;
            user_id = _user_id;
            is_active = 0;
        }

        public bool add()
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.AddTableRow<SysSerialNumber>(this);
        }

        public bool update()
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            // Matches the row by this object's id and writes every column, so an object whose id
            // is still 0 matches no row and returns false.
            return g.UpTableRow<SysSerialNumber>(this);
        }

        public static SysSerialNumber getByNumber(string number)
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            // First returns a single row even if several share the number, and no ordering is
            // applied to choose it.
            return g.Data<SysSerialNumber>().First(t => t.number == number);
        }

        public static List<SysSerialNumber> getList(int user_id)
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            // Returns an empty list, not null, when the user owns no rows.
            return g.Data<SysSerialNumber>().Where(t => t.user_id == user_id).ToList();
        }

        public static SysSerialNumber getNumberByPayInfo(string pay_method, string order_sn)
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            // Both values must match exactly, so a row with the same order_sn under another
            // pay_method is not returned.
            return g.Data<SysSerialNumber>().First(t => t.pay_method == pay_method && t.order_sn == order_sn);
        }
    }
}
