using System.Threading.Tasks;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Notification service
    /// </summary>
    public interface INotificationService : IService
    {
        /// <summary>
        /// Create a new notification
        /// </summary>
        /// <param name="pDefinition">new notification definition</param>
        /// <returns>code of the new notification</returns>
        MCode Create(MNotificationCreateData pDefinition);

        /// <summary>
        /// Asynchronously create a new notification
        /// </summary>
        /// <param name="pDefinition">new notification definition</param>
        /// <returns>a task of the code of the new notification</returns>
        Task<MCode> CreateAsync(MNotificationCreateData pDefinition);

        /// <summary>
        /// Search notifications based on the given search criteria
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="pCriteria">search notification criteria</param>
        MNotificationInfoSearchResults Search(MNotificationSearchCriteria pCriteria);

        /// <summary>
        /// Asynchronously search notifications based on the given criteria
        /// </summary>
        /// <returns>a task of search criteria</returns>
        /// <param name="pCriteria">search notification criteria</param>
        Task<MNotificationInfoSearchResults> SearchAsync(MNotificationSearchCriteria pCriteria);

        /// <summary>
        /// Load a notification
        /// </summary>
        /// <param name="pNotification">notification code</param>
        /// <returns>notification information</returns>
        MNotificationInfo Load(MCode pNotification);

        /// <summary>
        /// Asynchronously Load a notification
        /// </summary>
        /// <param name="pNotification">notification code</param>
        /// <returns>a task of notification information</returns>
        Task<MNotificationInfo> LoadAsync(MCode pNotification);

        /// <summary>
        /// Load the current notification configuration
        /// </summary>
        /// <returns>The notification configuration.</returns>
        MDatabaseMarkUnreadOptions LoadConfiguration();

        /// <summary>
        /// Asynchronously load the current notification configuration
        /// </summary>
        /// <returns>a task of the notification configuration</returns>
        Task<MDatabaseMarkUnreadOptions> LoadConfigurationAsync();

        /// <summary>
        /// Save options which allow a notification to be marked as being unread or not.
        /// </summary>
        /// <param name="pMarkUnreadConfiguration">new options</param>
        void SaveConfiguration(MDatabaseMarkUnreadOptions pMarkUnreadConfiguration);

        /// <summary>
        /// Asynchronously save options which allow a notification to be marked as being unread of not.
        /// </summary>
        /// <param name="pMarkUnreadConfiguration">new options</param>
        /// <returns>a task which save unread option</returns>
        Task SaveConfigurationAsync(MDatabaseMarkUnreadOptions pMarkUnreadConfiguration);

        /// <summary>
        /// Change the options of a notification.
        /// </summary>
        /// <param name="pInstance">notification code</param>
        /// <param name="pData">new data</param>
        void Update(MCode pInstance, MNotificationOptions pData);

        /// <summary>
        /// Asynchronously change the options of a notification
        /// </summary>
        /// <param name="pInstance">notification code</param>
        /// <param name="pData">new data</param>
        /// <returns>a task which update the notification</returns>
        Task UpdateAsync(MCode pInstance, MNotificationOptions pData);

        /// <summary>
        /// Delete the notification.
        /// </summary>
        /// <param name="pInstance">name of the notification</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// asynchronously Delete the notification
        /// </summary>
        /// <param name="pInstance">name of the notification</param>
        /// <returns>a task which delete the notification</returns>
        Task DeleteAsync(MCode pInstance);

    }
}
