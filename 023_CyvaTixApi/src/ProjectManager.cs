namespace CyvaTixApi
{
    using IPSxCore;

    /// <summary>
    /// The project repository of this machine or of a project server: its folder, its users,
    /// groups, permissions and recipients, its managed and shared projects and their batches.
    /// </summary>
    public partial class ProjectManager : HierarchicalData
    {
    }
}
