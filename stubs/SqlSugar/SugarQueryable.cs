// Stands in for the SqlSugar ORM, which no registry here serves: a query over one table, with joins,
// conditions, order, chosen fields and paging, run through AdoProvider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    /// <summary>
    /// This stub declares only eight calls, while SqlSugar's ISugarQueryable has many more, such as
    /// Count, Any and GroupBy.
    /// </summary>
    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> Where(Expression<Func<T, bool>> expression);
        ISugarQueryable<T> Where(string whereString, SugarParameter[] parameters);
        ISugarQueryable<T> OrderBy(string orderByString);
        ISugarQueryable<T> AddJoinInfo(string tableName, string shortName, List<string> onWhereList, JoinType type);
        ISugarQueryable<T> Select(List<SelectModel> selects);
        T First(Expression<Func<T, bool>> expression);
        List<T> ToList();
        List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber);
    }

    public class SugarQueryable<T> : ISugarQueryable<T>
    {
        private readonly AdoProvider ado;
        private readonly string from;
        private readonly string source;
        private readonly List<string> joins = new List<string>();
        private readonly List<string> wheres = new List<string>();
        private readonly List<SugarParameter> parameters = new List<SugarParameter>();
        private string orderBy = "";
        private string select;

        public SugarQueryable(AdoProvider ado, string tableName, string shortName)
        {
            this.ado = ado;
            source = string.IsNullOrEmpty(shortName) ? tableName : shortName;
            from = " FROM " + tableName + (string.IsNullOrEmpty(shortName) ? "" : " " + shortName);
            select = source + ".*";
        }

        public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            wheres.Add(Translate(expression.Body));
            return this;
        }

        /// <summary>
        /// This stub turns only == between a column on the left and a value into SQL, joined by
        /// &amp;&amp;, so a reversed operand order, &lt;, &gt; or Contains throws
        /// NotSupportedException; SqlSugar translates these.
        /// </summary>
        private string Translate(Expression expression)
        {
            BinaryExpression binary = expression as BinaryExpression;
            if (binary != null && binary.NodeType == ExpressionType.AndAlso)
            {
                return Translate(binary.Left) + " AND " + Translate(binary.Right);
            }
            if (binary != null && binary.NodeType == ExpressionType.Equal && binary.Left is MemberExpression member && member.Expression is ParameterExpression)
            {
                string name = "@_w" + parameters.Count;
                parameters.Add(new SugarParameter(name, Expression.Lambda(binary.Right).Compile().DynamicInvoke()));
                return source + ".`" + member.Member.Name + "` = " + name;
            }
            throw new NotSupportedException("Only == between a column and a value, joined by &&, is supported: " + expression);
        }

        public ISugarQueryable<T> Where(string whereString, SugarParameter[] parameters)
        {
            if (!string.IsNullOrEmpty(whereString))
            {
                wheres.Add("(" + whereString + ")");
            }
            if (parameters != null)
            {
                this.parameters.AddRange(parameters);
            }
            return this;
        }

        public ISugarQueryable<T> OrderBy(string orderByString)
        {
            orderBy = string.IsNullOrEmpty(orderByString) ? "" : " ORDER BY " + orderByString;
            return this;
        }

        public ISugarQueryable<T> AddJoinInfo(string tableName, string shortName, List<string> onWhereList, JoinType type)
        {
            joins.Add(string.Format(" {0} JOIN `{1}` {2} ON {3}", type.ToString().ToUpper(), tableName, shortName, string.Join(" AND ", onWhereList)));
            return this;
        }

        public ISugarQueryable<T> Select(List<SelectModel> selects)
        {
            if (selects != null && selects.Count > 0)
            {
                select = string.Join(",", selects.Select(s => string.IsNullOrEmpty(s.AsName) ? s.FieldName : s.FieldName + " AS `" + s.AsName + "`"));
            }
            return this;
        }

        private string FromWhere()
        {
            return from + string.Concat(joins) + (wheres.Count > 0 ? " WHERE " + string.Join(" AND ", wheres) : "");
        }

        public T First(Expression<Func<T, bool>> expression)
        {
            Where(expression);
            return ado.SqlQuery<T>("SELECT " + select + FromWhere() + orderBy + " LIMIT 1", parameters).FirstOrDefault();
        }

        public List<T> ToList()
        {
            return ado.SqlQuery<T>("SELECT " + select + FromWhere() + orderBy, parameters);
        }

        public List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber)
        {
            totalNumber = ado.SqlQuery<int>("SELECT COUNT(*)" + FromWhere(), parameters)[0];
            return ado.SqlQuery<T>(string.Format("SELECT {0}{1}{2} LIMIT {3},{4}", select, FromWhere(), orderBy, (pageIndex - 1) * pageSize, pageSize), parameters);
        }
    }
}
