namespace WinMRDCToolLibrary.DB
{
    /// <summary>
    /// 数据库目录
    /// </summary>
    public enum DBCatalog
    {
        /// <summary>
        /// MRDCWeb数据库目录
        /// </summary>
        MRDCWeb
    }
}
