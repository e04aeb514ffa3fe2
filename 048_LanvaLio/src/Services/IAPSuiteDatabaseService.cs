namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'APSuiteDatabase'
    /// </summary>
    public interface IAPSuiteDatabaseService : IService
    {
        /// <summary>
        /// Install an apsuite database inside an existing database configuration
        /// </summary>
        /// <param name="pInstance">Database configuration code where to install apsuite database</param>
        /// <param name="pInstallOptions">Installation options</param>
        void Install(Messages.MCode pInstance, Messages.MDatabaseConfigurationInstallOptions pInstallOptions);

        /// <summary>
        /// Install an apsuite database inside an existing database configuration
        /// </summary>
        /// <param name="pInstance">Database configuration code where to install apsuite database</param>
        /// <param name="pInstallOptions">Installation options</param>
        System.Threading.Tasks.Task InstallAsync(Messages.MCode pInstance, Messages.MDatabaseConfigurationInstallOptions pInstallOptions);
    }

    #endregion
}
