/*
 * Wraps a SqlSugar client for the MySQL database behind generic helpers for querying, paging,
 * inserting, updating, deleting and running raw SQL. The constructor builds a client from the
 * catalog value and stores it in Sugardb, which every method uses; no other state is shared
 * between calls. The write helpers turn the library's affected-row count into a bool that is true
 * when the count is above zero. The raw-SQL helpers return the library's results directly. Callers
 * use the typed helpers, or take Data<T>() and build their own query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using SqlSugar;

namespace WinMRDCToolLibrary.DB
{
    public class DBGenerics
    {
        /// <summary>
        /// Stays null when the constructor's catalog matches no case; every helper dereferences it
        /// without a check.
        /// </summary>
        public SqlSugarScope Sugardb { get; set; }

        public DBGenerics(DBCatalog catalog = DBCatalog.MRDCWeb)
        {
            switch (catalog)
            {
                case DBCatalog.MRDCWeb:
                    Sugardb = new SqlSugarScope(new ConnectionConfig()
                    {
                        ConnectionString = "server=localhost;port=3306;user=root;password=YOUR_DB_PASSWORD;database=mrdc-web;SSL Mode=None",//连接符字串
                        DbType = SqlSugar.DbType.MySql,//数据库类型
                        IsAutoCloseConnection = true, //不设成true要手动close,
                        MoreSettings = new ConnMoreSettings()
                        {
                        }
                    });
                    break;
                // Only MRDCWeb builds a client, so any other catalog value leaves Sugardb null and
                // the first helper call throws NullReferenceException.
                default:
                    break;
            }
        }
        #region 所有查询
        /// <summary>
        /// 所有查询
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <returns></returns>
        public List<T> GetAlls<T>() where T : class, new()
        {
            // Loads every row of T's table into memory, with no filter or ordering.
            return Sugardb.Queryable<T>().ToList();
        }
        #endregion
        #region 查询分页
        /// <summary>
        /// 查询条件，返回分页后的数据列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="orderByString">排序</param>
        /// <returns></returns>
        public List<T> GetPageList<T>(int? pageIndex, int? pageSize, string condition, SugarParameter[] parameters, string orderByString, ref int count) where T : class, new()
        {
            // Builds one query from a raw SQL WHERE fragment with its parameters and a raw ORDER
            // BY string. ToPageList takes a 1-based page number and writes the unpaged total row
            // count into count. Null or non-positive paging values fall back to page 1 of 10 rows:
            // pageIndex null and pageSize 0 fetch rows 1-10, while pageIndex 3 and pageSize 20
            // fetch rows 41-60.
            return Sugardb.Queryable<T>().
                Where(condition, parameters).
                OrderBy(orderByString).
                ToPageList(pageIndex != null && pageIndex.Value > 0 ? pageIndex.Value : 1, pageSize != null && pageSize.Value > 0 ? pageSize.Value : 10, ref count);
        }
        #endregion
        #region 查询多表分页
        /// <summary>
        /// 查询条件，返回分页后的数据列表
        /// </summary>
        /// <param name="joins">多表关系</param>
        /// <param name="mainAsName">主表别名</param>
        /// <param name="selects">选择字段</param>
        /// <param name="condition">查询条件</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="orderByString">排序</param>
        /// <returns></returns>
        public List<T> GetJoinPageList<T>(int? pageIndex, int? pageSize, List<JoinModel> joins, string mainAsName, List<SelectModel> selects, string condition, SugarParameter[] parameters, string orderByString, ref int count) where T : class, new()
        {
            // With an alias, the main table is queried under that alias, so the join ON
            // conditions, condition, orderByString and selects must refer to it by that name.
            var query = string.IsNullOrEmpty(mainAsName) ? Sugardb.Queryable<T>() : Sugardb.Queryable<T>(mainAsName);
            if (joins != null && joins.Count > 0)
            {
                foreach (var join in joins)
                {
                    // Each JoinModel adds one join in list order; a null or empty list leaves a
                    // single-table query.
                    query = query.AddJoinInfo(join.TableName, join.ShortName, join.OnWhereList, join.JoinType);
                }
            }
            // Select maps the SelectModel list onto the result columns, and the paging defaults
            // work as in GetPageList.
            return query.Where(condition, parameters).
                OrderBy(orderByString).
                Select(selects).
                ToPageList(pageIndex != null && pageIndex.Value > 0 ? pageIndex.Value : 1, pageSize != null && pageSize.Value > 0 ? pageSize.Value : 10, ref count);
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <returns></returns>
        public ISugarQueryable<T> Data<T>() where T : class, new()
        {
            // Returns an unexecuted queryable so callers can chain Where, First or ToList; nothing
            // reaches the database until they execute it.
            return Sugardb.Queryable<T>();
        }
        #endregion
        #region 单行插入
        /// <summary>
        /// 插入一行数据
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="model">实体信息</param>
        /// <returns></returns>
        public bool AddTableRow<T>(T model) where T : class, new()
        {
            // ExecuteCommand returns the affected row count only, so the identity key is not
            // filled in on the model and callers that need the new id must read the row back.
            var result = Sugardb.Insertable<T>(model).ExecuteCommand();
            return result > 0;
        }

        public async Task<bool> AddTableRowAsync<T>(T model) where T : class, new()
        {
            // Works like AddTableRow but awaits the database call instead of blocking.
            var result = await Sugardb.Insertable<T>(model).ExecuteCommandAsync();
            return result > 0;
        }

        #endregion 单行插入

        #region 批量插入

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddTableRows<T>(List<T> model) where T : class, new()
        {
            // Inserts the whole list through one insertable command; true means only that the
            // reported count was positive.
            var result = Sugardb.Insertable<T>(model).ExecuteCommand();
            return result > 0;
        }

        /// <summary>
        /// 异步批量插入
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<bool> AddTableRowsAsync<T>(List<T> model) where T : class, new()
        {
            var result = await Sugardb.Insertable<T>(model).ExecuteCommandAsync();
            return result > 0;
        }

        #endregion 批量插入

        #region 单行更新
        /// <summary>
        /// 更新一行数据
        /// </summary>
        public bool UpTableRow<T>(T model) where T : class, new()
        {
            // Updates by the entity's primary key and writes all its columns, so a model whose key
            // matches no row yields 0 and returns false.
            var result = Sugardb.Updateable<T>(model).ExecuteCommand();
            return result > 0;
        }

        /// <summary>
        /// 异步更新一行数据
        /// </summary>
        public async Task<bool> UpTableRowAsync<T>(T model) where T : class, new()
        {
            var result = await Sugardb.Updateable<T>(model).ExecuteCommandAsync();
            return result > 0;
        }

        #endregion 单行更新

        #region 多行更新

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpTableRows<T>(List<T> model) where T : class, new()
        {
            // Each listed entity is matched by its own primary key, and any positive total counts
            // as success.
            var result = Sugardb.Updateable<T>(model).ExecuteCommand();
            return result > 0;
        }

        /// <summary>
        /// 异步批量更新
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<bool> UpTableRowsAsync<T>(List<T> model) where T : class, new()
        {
            var result = await Sugardb.Updateable<T>(model).ExecuteCommandAsync();
            return result > 0;
        }

        #endregion 多行更新

        #region 多行删除

        /// <summary>
        /// 多行删除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool DelebleRows<T>(List<T> model) where T : class, new()
        {
            // Deletes the rows whose primary keys match the given entities.
            var result = Sugardb.Deleteable<T>(model).ExecuteCommand();
            return result > 0;
        }

        #endregion 多行删除

        #region 单行删除

        /// <summary>
        /// 单行删除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool DelebleRow<T>(T model) where T : class, new()
        {
            var result = Sugardb.Deleteable<T>(model).ExecuteCommand();
            return result > 0;
        }

        #endregion 单行删除

        #region 获取列表数据

        /// <summary>
        /// Runs caller-supplied SQL and maps each result row onto T; unlike the other helpers, T
        /// has no constraint here.
        /// </summary>
        public List<T> getList<T>(string sql, List<SugarParameter> parms = null)
        {
            if (parms == null)
            {
                parms = new List<SugarParameter>();
            }
            return Sugardb.Ado.SqlQuery<T>(sql, parms);
        }

        #endregion 获取列表数据

        #region 发送命令
        /// <summary>
        /// Executes non-query SQL and returns the affected row count reported by the library.
        /// </summary>
        public int exeCmd(string sql, List<SugarParameter> parms = null)
        {
            if (parms == null)
            {
                parms = new List<SugarParameter>();
            }
            return Sugardb.Ado.ExecuteCommand(sql, parms);
        }
        #endregion  执行命令
    }
}
