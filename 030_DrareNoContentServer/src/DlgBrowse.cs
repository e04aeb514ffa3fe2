namespace DrareNo.ContentServer
{
    /// <summary>
    /// The base folder browser, handing the chosen folder back as its node id, the form rule paths
    /// are stored in.
    /// </summary>
    internal class DlgBrowse : DrareNo.Base.DlgBrowse
    {
        public new string GetFolder()
        {
            return Selected?.Id ?? "";
        }
    }
}
