using System;
using System.IO;
using IPSxCore;

namespace CyvaTixApi
{
    /// <summary>
    /// Starts and stops what a program of the product shares with the others: the OCR engine's
    /// modules and this machine's project service.
    /// </summary>
    public static class Manager
    {
        /// <summary>The OCR engine's wrapper must load beside the program; when it can't, the OCR steps fail later.</summary>
        public static void CheckIdrsDlls()
        {
            try
            {
                Log.TraceInformation("OCR engine: " + typeof(IDRSNET.CIDRS).Assembly.Location);
            }
            catch (Exception e)
            {
                Log.TraceException(e, "OCR engine");
            }
        }

        /// <summary>The engine's resource folder (SystemVariables.IdrsResourceDir) must exist for recognition.</summary>
        public static void CheckIdrsResources()
        {
            if (!Directory.Exists(SystemVariables.IdrsResourceDir))
                Log.TraceWarning("OCR resources not found: " + SystemVariables.IdrsResourceDir);
        }

        /// <summary>
        /// Sets up the engine's modules (under their licence; Service.InitializeIdrs throws when it
        /// is refused) unless told not to, and reads the managed projects of this machine's
        /// repository when asked (before anyone logs in).
        /// </summary>
        public static void Start(bool loadProjects, Modules modules, bool initializeIdrs)
        {
            if (initializeIdrs)
                Service.InitializeIdrs(modules);
            if (loadProjects)
                ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.UpdateManagedProjects(true);
        }

        /// <summary>Unloads the engine.</summary>
        public static void Stop()
        {
            Service.FinalizeIdrs();
        }
    }
}
