// Stands in for the SqlSugar ORM, which no registry here serves: the settings, parameter and attribute types that src/ uses.
using System;

namespace SqlSugar
{
    /// <summary>
    /// This stub has only MySql, while SqlSugar's DbType also lists SqlServer, Sqlite, PostgreSQL
    /// and others.
    /// </summary>
    public enum DbType
    {
        MySql
    }

    public class ConnMoreSettings
    {
    }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        public bool IsAutoCloseConnection { get; set; }
        public ConnMoreSettings MoreSettings { get; set; }
    }

    public class SugarParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }

        public SugarParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public string TableName { get; set; }

        public SugarTable(string tableName)
        {
            TableName = tableName;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        /// <summary>
        /// SqlSugar's SugarColumn also has ColumnName and IsIgnore, which this stub lacks.
        /// </summary>
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
    }

    public enum JoinType
    {
        Inner,
        Left,
        Right
    }

    public class JoinModel
    {
        public string TableName { get; set; }
        public string ShortName { get; set; }
        public System.Collections.Generic.List<string> OnWhereList { get; set; }
        public JoinType JoinType { get; set; }
    }

    public class SelectModel
    {
        public string FieldName { get; set; }
        public string AsName { get; set; }
    }
}
