namespace Talrenix.Database
{
    /// <summary>
    /// The kind of database a log file is.
    /// </summary>
    public enum DatabaseType
    {
        SQLite,
    }
}
