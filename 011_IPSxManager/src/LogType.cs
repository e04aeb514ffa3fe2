namespace IPSxManager
{
    /// <summary>Which logs an export takes: none, all kept logs, or the live one.</summary>
    public enum LogType
    {
        None,
        All,
        Live
    }
}
