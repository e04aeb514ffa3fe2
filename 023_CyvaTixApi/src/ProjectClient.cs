namespace CyvaTixApi
{
    /// <summary>Client of a project server's HTTP and MTOM endpoints.</summary>
    public partial class ProjectClient
    {
    }
}
