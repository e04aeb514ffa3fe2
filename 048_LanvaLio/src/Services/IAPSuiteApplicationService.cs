namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'APSuiteApplication'
    /// </summary>
    public interface IAPSuiteApplicationService : IService
    {
        /// <summary>
        /// Loads the APSuite application settings
        /// </summary>
        /// <returns>The APSuite application settings</returns>
        Messages.MAPSuiteApplicationSettings LoadSettings();

        /// <summary>
        /// Loads the APSuite application settings
        /// </summary>
        /// <returns>The APSuite application settings</returns>
        System.Threading.Tasks.Task<Messages.MAPSuiteApplicationSettings> LoadSettingsAsync();

        /// <summary>
        /// Saves the APSuite application settings
        /// </summary>
        /// <param name="pSettings">Settings to update to</param>
        void SaveSettings(Messages.MAPSuiteApplicationSettingsData pSettings);

        /// <summary>
        /// Saves the APSuite application settings
        /// </summary>
        /// <param name="pSettings">Settings to update to</param>
        System.Threading.Tasks.Task SaveSettingsAsync(Messages.MAPSuiteApplicationSettingsData pSettings);
    }

    #endregion
}
