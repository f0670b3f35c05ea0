/*
 * Maps rows of the rdc_user table, provides lookup by uid, by email or by a comma-joined access
 * token, and offers get-or-create by email. Each method opens its own DBGenerics, and addDefault
 * chains getByEmail, add and getByUID. getAccessToken builds tokens and getByAccessToken checks
 * them by reloading the user and comparing every part.
 */
using SqlSugar;
using System;
using WinMRDCToolLibrary.Common;
using WinMRDCToolLibrary.DB;

namespace WinMRDCToolLibrary.Model.RDCWeb
{
    [SugarTable("rdc_user")]
    public class RDCUser
    {
        public RDCUser()
        {
        }

        public RDCUser(string _email, string _pass)
        {
            id = 0;
            // The uid is a new 36-character GUID string used as the lookup key by getByUID and by
            // access tokens; id stays 0 until the database assigns one.
            uid = Guid.NewGuid().ToString();
            email = _email;
            pass = _pass;
            create_time = DateTime.Now;
            status = 1;
        }
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int id { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// 登录邮箱
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string pass { get; set; }
        
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime create_time { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int status { get; set; }

        public static RDCUser addDefault(string email,string pass)
        {
            // An existing user is returned unchanged, and pass is neither compared nor updated.
            RDCUser user = RDCUser.getByEmail(email);
            if(user != null)
            {
                return user;
            }
            user = new RDCUser(email, pass);
            user.add();
            // Reading back by uid returns the stored row with its database-generated id. The
            // result of add() is not checked, so this lookup is the only sign of a failed insert.
            user = RDCUser.getByUID(user.uid);
            return user;
        }

        public bool add()
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.AddTableRow<RDCUser>(this);
        }

        public bool update()
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.UpTableRow<RDCUser>(this);
        }

        public static RDCUser getByUID(string uid)
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.Data<RDCUser>().First(t => t.uid == uid);
        }

        public static RDCUser getByEmail(string email)
        {
            DBGenerics g = new DBGenerics(DBCatalog.MRDCWeb);
            return g.Data<RDCUser>().First(t => t.email == email);
        }

        public string getAccessToken()
        {
            return String.Format("{0},{1},{2}",this.id,this.email,this.uid);
        }

        public static RDCUser getByAccessToken(string access_token)
        {
            if (String.IsNullOrEmpty(access_token))
                return null;
            string[] lst = access_token.Split(',');
            // An email that contains a comma splits into more than three parts, so its token is
            // rejected here.
            if (lst.Length != 3)
                return null;

            RDCUser u = RDCUser.getByUID(lst[2]);
            if (u == null)
                return null;

            // The id comparison is textual, so "07" fails against id 7, and the email must match
            // exactly, case included.
            if (u.id.ToString() != lst[0] || u.email != lst[1])
                return null;

            return u;
        }
    }
}
