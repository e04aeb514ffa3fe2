using NLog;
using Newtonsoft.Json;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Notification Service.
    /// </summary>
    sealed class NotificationService : INotificationService, IService
    {
        /// <summary>
        /// Construct an instance of this object using the given connection.
        /// </summary>
        /// <param name="pConnection">The connection.</param>
        public NotificationService(IConnection pConnection)
        {
            // The connection is stored without validation and is required by every call below.
            Connection = pConnection;
        }

        /// <summary>
        /// The connection to the server.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Creates a new notification definition.
        /// </summary>
        /// <param name="pDefinition">The definition of the notification. <see cref="this?type=atomic:NotificationCreateData">NotificationCreateData</see></param>
        /// <returns>The code of the new notification definition if the creation is successful.</returns>
        public MCode Create(MNotificationCreateData pDefinition)
        {
            // The POST reads back an MCode, which is the code of the new definition.
            return Connection.SendPost<MCode>("/database/code({database})/notification",
                new string[0], new IMessage[0],
                pDefinition);
        }

        /// <summary>
        /// Creates a new notification definition.
        /// </summary>
        /// <param name="pDefinition">The definition of the notification. <see cref="this?type=atomic:NotificationCreateData">NotificationCreateData</see></param>
        /// <returns>The code of the new notification definition if the creation is successful.</returns>
        public Task<MCode> CreateAsync(MNotificationCreateData pDefinition)
        {
            // This has the same route and body as Create and yields the new code when awaited.
            return Connection.SendPostAsync<MCode>("/database/code({database})/notification",
                new string[0], new IMessage[0],
                pDefinition);
        }

        /// <summary>
        /// Retrieves information about notification definitions when queried with search criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the notification definitions.</param>
        /// <returns>The matching notification definition objects.</returns>
        public MNotificationInfoSearchResults Search(MNotificationSearchCriteria pCriteria)
        {
            // Unlike the other services, there is no "format" parameter and no separate count
            // call. The result type is a search-results object, so the single query pair is
            // "criteria" only.
            return Connection.SendGet<MNotificationInfoSearchResults>("/database/code({database})/notification",
                new string[0], new IMessage[0],
                new string[] { "criteria" },
                new IMessage[] { pCriteria });
        }

        /// <summary>
        /// Retrieves information about notification definitions when queried with search criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the notification definitions.</param>
        /// <returns>The matching notification definition objects.</returns>
        public Task<MNotificationInfoSearchResults> SearchAsync(MNotificationSearchCriteria pCriteria)
        {
            // This is the same request as Search. The single name and value must stay paired.
            return Connection.SendGetAsync<MNotificationInfoSearchResults>("/database/code({database})/notification",
                new string[0], new IMessage[0],
                new string[] { "criteria" },
                new IMessage[] { pCriteria });
        }

        /// <summary>
        /// Loads the given notification definition.
        /// </summary>
        /// <param name="pNotification">The notification code. Specifies the notification to load.</param>
        /// <returns>Information about the notification definition. <see cref="this?type=atomic:NotificationInfo">NotificationInfo</see></returns>
        /// <remarks>Specifies a Notification code.</remarks>
        public MNotificationInfo Load(MCode pNotification)
        {
            // The "notification" name fills the {notification} placeholder with the code.
            return Connection.SendGet<MNotificationInfo>("/database/code({database})/notification/code({notification})",
                new string[] { "notification" }, new IMessage[] { pNotification },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads the given notification definition.
        /// </summary>
        /// <param name="pNotification">The notification code. Specifies the notification to load.</param>
        /// <returns>Information about the notification definition. <see cref="this?type=atomic:NotificationInfo">NotificationInfo</see></returns>
        /// <remarks>Specifies a Notification code.</remarks>
        public Task<MNotificationInfo> LoadAsync(MCode pNotification)
        {
            // This is the same request as Load, with empty query arrays.
            return Connection.SendGetAsync<MNotificationInfo>("/database/code({database})/notification/code({notification})",
                new string[] { "notification" }, new IMessage[] { pNotification },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads the notification configuration to use when the 'mark as unread' option is used for a document.
        /// </summary>
        /// <returns>Notification for mark unread configuration <see cref="this?type=atomic:NotificationMarkUnreadConfiguration">NotificationMarkUnreadConfiguration</see></returns>
        public MDatabaseMarkUnreadOptions LoadConfiguration()
        {
            // The "configuration" segment sits where a code would otherwise follow
            // "/notification". The reply is read as MDatabaseMarkUnreadOptions.
            return Connection.SendGet<MDatabaseMarkUnreadOptions>("/database/code({database})/notification/configuration",
                new string[0], new IMessage[0],
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads the notification configuration to use when the 'mark as unread' option is used for a document.
        /// </summary>
        /// <returns>Notification for mark unread configuration <see cref="this?type=atomic:NotificationMarkUnreadConfiguration">NotificationMarkUnreadConfiguration</see></returns>
        public Task<MDatabaseMarkUnreadOptions> LoadConfigurationAsync()
        {
            // This is the same request as LoadConfiguration, returned as a task.
            return Connection.SendGetAsync<MDatabaseMarkUnreadOptions>("/database/code({database})/notification/configuration",
                new string[0], new IMessage[0],
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Saves the notification configuration to use when the 'mark as unread' option is used for a document.
        /// </summary>
        /// <param name="pMarkUnreadConfiguration">Notification for mark unread configuration <see cref="this?type=atomic:NotificationMarkUnreadConfiguration">NotificationMarkUnreadConfiguration</see></param>
        public void SaveConfiguration(MDatabaseMarkUnreadOptions pMarkUnreadConfiguration)
        {
            // This is a PUT to the path LoadConfiguration reads, replacing the mark-unread options
            // with the body.
            Connection.SendPut<object>("/database/code({database})/notification/configuration",
                new string[0], new IMessage[0],
                pMarkUnreadConfiguration);
        }

        /// <summary>
        /// Saves the notification configuration to use when the 'mark as unread' option is used for a document.
        /// </summary>
        /// <param name="pMarkUnreadConfiguration">Notification for mark unread configuration <see cref="this?type=atomic:NotificationMarkUnreadConfiguration">NotificationMarkUnreadConfiguration</see></param>
        public Task SaveConfigurationAsync(MDatabaseMarkUnreadOptions pMarkUnreadConfiguration)
        {
            // This is the same PUT as SaveConfiguration, returned as a task.
            return Connection.SendPutAsync<object>("/database/code({database})/notification/configuration",
                new string[0], new IMessage[0],
                pMarkUnreadConfiguration);
        }

        /// <summary>
        /// Updates the given notification definition.
        /// </summary>
        /// <param name="pNotification">The notification code. Specifies the notification to update.</param>
        /// <param name="pData">The notification name and description and customfields. <see cref="this?type=atomic:NotificationOptions">NotificationOptions</see></param>
        public void Update(MCode pNotification, MNotificationOptions pData)
        {
            // Definition updates use POST to the item path, while configuration uses PUT on its
            // own path.
            Connection.SendPost<object>("/database/code({database})/notification/code({notification})",
                new string[] { "notification" }, new IMessage[] { pNotification },
                pData);
        }

        /// <summary>
        /// Updates the given notification definition.
        /// </summary>
        /// <param name="pNotification">The notification code. Specifies the notification to update.</param>
        /// <param name="pData">The notification name and description and customfields. <see cref="this?type=atomic:NotificationOptions">NotificationOptions</see></param>
        public Task UpdateAsync(MCode pNotification, MNotificationOptions pData)
        {
            // This is the same request as Update, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/notification/code({notification})",
                new string[] { "notification" }, new IMessage[] { pNotification },
                pData);
        }

        /// <summary>
        /// Deletes the given notification definition, removing it from the system.
        /// </summary>
        /// <param name="pNotification">The notification code. Specifies the notification to delete.</param>
        public void Delete(MCode pNotification)
        {
            // This is a DELETE with only the path binding. Unlike lifecycles, this service has no
            // desactivate step before it.
            Connection.SendDelete<object>("/database/code({database})/notification/code({notification})",
                new string[] { "notification" }, new IMessage[] { pNotification });
        }

        /// <summary>
        /// Deletes the given notification definition, removing it from the system.
        /// </summary>
        /// <param name="pNotification">The notification code. Specifies the notification to delete.</param>
        public Task DeleteAsync(MCode pNotification)
        {
            // This is the same request as Delete, returned as a task.
            return Connection.SendDeleteAsync<object>("/database/code({database})/notification/code({notification})",
                new string[] { "notification" }, new IMessage[] { pNotification });
        }
    }
}
