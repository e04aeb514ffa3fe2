namespace CyvaTixApi
{
    /// <summary>The project service of this machine's repository (ProjectManagerService in-process).</summary>
    public partial class ManagedProjectLocalService
    {
    }
}
