// Stands in for the SqlSugar ORM, which no registry here serves: builds the SQL of inserts, updates and deletes,
// and runs all SQL on MySQL/MariaDB through MySqlConnector, mapping rows to T by column name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MySqlConnector;

namespace SqlSugar
{
    public class SqlSugarScope
    {
        public AdoProvider Ado { get; }

        /// <summary>
        /// This stub reads only ConnectionString and ignores DbType, IsAutoCloseConnection and
        /// MoreSettings, so every query goes to MySQL through MySqlConnector; SqlSugar chooses its
        /// provider from DbType.
        /// </summary>
        public SqlSugarScope(ConnectionConfig config)
        {
            Ado = new AdoProvider(config.ConnectionString);
        }

        public ISugarQueryable<T> Queryable<T>()
        {
            return new SugarQueryable<T>(Ado, TableName(typeof(T)), null);
        }

        public ISugarQueryable<T> Queryable<T>(string shortName)
        {
            return new SugarQueryable<T>(Ado, TableName(typeof(T)), shortName);
        }

        public SugarCommand Insertable<T>(T row)
        {
            return Insertable(new List<T> { row });
        }

        public SugarCommand Insertable<T>(List<T> rows)
        {
            // Column names here are always the property names and no property is skipped, while
            // SqlSugar uses a SugarColumn ColumnName where one is set and leaves out IsIgnore
            // properties.
            List<PropertyInfo> columns = Columns(typeof(T)).Where(p => !Column(p).IsIdentity).ToList();
            string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", TableName(typeof(T)),
                string.Join(",", columns.Select(p => "`" + p.Name + "`")), string.Join(",", columns.Select(p => "@" + p.Name)));
            return new SugarCommand(Ado, sql, columns, rows.Cast<object>());
        }

        public SugarCommand Updateable<T>(T row)
        {
            return Updateable(new List<T> { row });
        }

        public SugarCommand Updateable<T>(List<T> rows)
        {
            PropertyInfo key = PrimaryKey(typeof(T));
            List<PropertyInfo> columns = Columns(typeof(T)).Where(p => p != key).ToList();
            string sql = string.Format("UPDATE {0} SET {1} WHERE `{2}` = @{2}", TableName(typeof(T)),
                string.Join(",", columns.Select(p => "`" + p.Name + "` = @" + p.Name)), key.Name);
            columns.Add(key);
            return new SugarCommand(Ado, sql, columns, rows.Cast<object>());
        }

        public SugarCommand Deleteable<T>(T row)
        {
            return Deleteable(new List<T> { row });
        }

        public SugarCommand Deleteable<T>(List<T> rows)
        {
            PropertyInfo key = PrimaryKey(typeof(T));
            string sql = string.Format("DELETE FROM {0} WHERE `{1}` = @{1}", TableName(typeof(T)), key.Name);
            return new SugarCommand(Ado, sql, new List<PropertyInfo> { key }, rows.Cast<object>());
        }

        private static string TableName(Type type)
        {
            SugarTable table = type.GetCustomAttribute<SugarTable>();
            return "`" + (table != null ? table.TableName : type.Name) + "`";
        }

        private static IEnumerable<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite);
        }

        private static SugarColumn Column(PropertyInfo property)
        {
            return property.GetCustomAttribute<SugarColumn>() ?? new SugarColumn();
        }

        private static PropertyInfo PrimaryKey(Type type)
        {
            return Columns(type).FirstOrDefault(p => Column(p).IsPrimaryKey)
                ?? throw new NotSupportedException(type.Name + " has no [SugarColumn(IsPrimaryKey = true)] property");
        }
    }

    /// <summary>
    /// One statement, run once for each row with the row's values as its parameters.
    /// </summary>
    public class SugarCommand
    {
        private readonly AdoProvider ado;
        private readonly string sql;
        private readonly List<PropertyInfo> columns;
        private readonly IEnumerable<object> rows;

        public SugarCommand(AdoProvider ado, string sql, List<PropertyInfo> columns, IEnumerable<object> rows)
        {
            this.ado = ado;
            this.sql = sql;
            this.columns = columns;
            this.rows = rows;
        }

        private List<SugarParameter> Parameters(object row)
        {
            return columns.Select(p => new SugarParameter("@" + p.Name, p.GetValue(row))).ToList();
        }

        /// <summary>
        /// This stub offers only ExecuteCommand and ExecuteCommandAsync, while SqlSugar's insert,
        /// update and delete builders offer more, such as ExecuteReturnIdentity on inserts.
        /// </summary>
        public int ExecuteCommand()
        {
            return rows.Sum(row => ado.ExecuteCommand(sql, Parameters(row)));
        }

        public async Task<int> ExecuteCommandAsync()
        {
            int count = 0;
            foreach (object row in rows)
            {
                count += await ado.ExecuteCommandAsync(sql, Parameters(row));
            }
            return count;
        }
    }

    public class AdoProvider
    {
        private readonly string connectionString;

        public AdoProvider(string connectionString)
        {
            this.connectionString = connectionString;
        }

        private MySqlCommand Command(MySqlConnection connection, string sql, List<SugarParameter> parameters)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            foreach (SugarParameter parameter in parameters)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
            }
            return command;
        }

        public List<T> SqlQuery<T>(string sql, List<SugarParameter> parameters)
        {
            List<T> list = new List<T>();
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                using (MySqlDataReader reader = Command(connection, sql, parameters).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(Map<T>(reader));
                    }
                }
            }
            return list;
        }

        public int ExecuteCommand(string sql, List<SugarParameter> parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                return Command(connection, sql, parameters).ExecuteNonQuery();
            }
        }

        public async Task<int> ExecuteCommandAsync(string sql, List<SugarParameter> parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                await connection.OpenAsync();
                return await Command(connection, sql, parameters).ExecuteNonQueryAsync();
            }
        }

        private static T Map<T>(MySqlDataReader reader)
        {
            Type type = typeof(T);
            if (type.IsValueType || type == typeof(string))
            {
                return (T)ToType(reader.GetValue(0), type);
            }
            T row = Activator.CreateInstance<T>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                PropertyInfo property = type.GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(row, ToType(reader.GetValue(i), property.PropertyType));
                }
            }
            return row;
        }

        private static object ToType(object value, Type type)
        {
            if (value == DBNull.Value)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            return target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target);
        }
    }
}
