using CyvaTixApi;

namespace IPSxManager
{
    /// <summary>
    /// The one member of the manager's ProjectManagerHelper (011_IPSxManager, not in the build
    /// yet) that the designer calls. Once 011 is built and referenced, its class takes over and
    /// this file goes.
    /// </summary>
    internal static class ProjectManagerHelper
    {
        /// <summary>Saves the configuration (users, groups, projects' activities) through the current project service.</summary>
        public static void SaveConfiguration()
        {
            ManagedProjectServiceFacade.ProjectManagerService.SaveConfiguration();
        }
    }
}
