namespace WinMRDCToolLibrary.DB
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DbType
    {
        /// <summary>
        /// SQLITE
        /// </summary>
        SQLITE,
        /// <summary>
        /// SQLServer 2012+
        /// </summary>
        MSSQLSERVER,
        /// <summary>
        /// MySQL
        /// </summary>
        MYSQL,
        /// <summary>
        /// SQLServer 2008
        /// </summary>
        MSSQLSERVER_2008
    }
}
