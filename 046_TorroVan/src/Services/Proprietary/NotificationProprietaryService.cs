using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// INotification implementation
    /// </summary>
    internal sealed class NotificationProprietaryService : INotificationService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public NotificationProprietaryService(ConnectionWeb pConnection)
        {
            // Every notification call goes through this connection, so all of them are scoped to
            // its database.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Creates a new notification entry
        /// </summary>
        /// <param name="pDefinition">Data entry</param>
        /// <returns>Returns the identifier of the created notification</returns>
        public MCode Create(MNotificationCreateData pDefinition)
        {
            // The created item's identifier comes back as the response, so the caller needs no
            // follow-up search to find it.
            return Connection.SendPost<MCode>("/database/code({database})/notification", new string[0], new IMessage[0], pDefinition);
        }

        /// <summary>
        /// Searches the database for every notification matching given criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Returns a pagination of every notification matching given criteria. When retrieving a notification, all its notification data is stripped in order to decrease network load.</returns>
        public MNotificationInfoSearchResults Search(MNotificationSearchCriteria pCriteria)
        {
            // Unlike the other services, this sends only "criteria" and no "format" value. The
            // result is a paged results type rather than a plain list.
            return Connection.SendGet<MNotificationInfoSearchResults>("/database/code({database})/notification", new string[0], new IMessage[0], new string[] { "criteria" }, new IMessage[] { pCriteria });
        }

        /// <summary>
        /// Loads a single notification from its unique identifier
        /// </summary>
        /// <param name="pNotification">Identifier of the target notification</param>
        /// <returns>Returns a notifictaion if exists. If notification does not exist, the corresponding error code is returned</returns>
        public MNotificationInfo Load(MCode pNotification)
        {
            // The identifier goes into the path, not the query. The query names and values arrays
            // are empty but still passed, because the call takes both.
            return Connection.SendGet<MNotificationInfo>("/database/code({database})/notification/code({notification})", new string[1] { "notification" }, new IMessage[1] { pNotification }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads the notification Mark as Unread configuration
        /// </summary>
        /// <returns>Returns the notification Mark as Unread configuration</returns>
        public MDatabaseMarkUnreadOptions LoadConfiguration()
        {
            // This uses a fixed "configuration" sub-route with no identifier, so there is one
            // configuration per database.
            return Connection.SendGet<MDatabaseMarkUnreadOptions>("/database/code({database})/notification/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Saves the notification Mark as Unread configuration
        /// </summary>
        /// <param name="pMarkUnreadConfiguration">Mark as Unread configuration</param>
        public void SaveConfiguration(MDatabaseMarkUnreadOptions pMarkUnreadConfiguration)
        {
            // This sends PUT, whereas item updates in this file use POST. The whole options object
            // replaces the stored configuration.
            Connection.SendPut<object>("/database/code({database})/notification/configuration", new string[0], new IMessage[0], pMarkUnreadConfiguration);
        }

        /// <summary>
        /// Updates data of a given notification
        /// </summary>
        /// <param name="pNotification">Identifier of the target notification</param>
        /// <param name="pData">New notification data</param>
        public void Update(MCode pNotification, MNotificationOptions pData)
        {
            // An update is a POST to the item's own path, with the new options as the body. Delete
            // reaches the same path with DELETE.
            Connection.SendPost<object>("/database/code({database})/notification/code({notification})", new string[1] { "notification" }, new IMessage[1] { pNotification }, pData);
        }

        /// <summary>
        /// Deletes a given notification from the database
        /// </summary>
        /// <param name="pNotification">Identifier of the target notification</param>
        public void Delete(MCode pNotification)
        {
            // Delete takes no query arrays, only the path binding for "{notification}".
            Connection.SendDelete<object>("/database/code({database})/notification/code({notification})", new string[1] { "notification" }, new IMessage[1] { pNotification });
        }
    }
}
