/*
 * Wraps the notification endpoints of the current database as static calls, each building one
 * request on the supplied Connection and returning its decoded reply. Every path starts with
 * /database/code({database}), which no call here binds, and item paths add a code({notification})
 * segment filled from the MCode argument. Create, Search, Load and LoadConfiguration return server
 * data, while SaveConfiguration, Update and Delete pass object as the reply type and drop the
 * result.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
    public class Notification
    {
        /// <summary>
        /// Private, so the class is never instantiated and callers use only the static methods.
        /// </summary>
        private Notification()
        {
        }

        public static MCode Create(MNotificationCreateData definition_, Connection connection_)
        {
            return connection_.SendPost<MCode>("/database/code({database})/notification", new string[0], new IMessage[0], definition_);
        }
        
        public static MNotificationInfoSearchResults Search(MNotificationSearchCriteria criteria_, Connection connection_)
        {
            // The criteria travel as the query parameter named criteria; unlike the Search
            // wrappers in the other classes here, no format value is sent.
            return connection_.SendGet<MNotificationInfoSearchResults>("/database/code({database})/notification", new string[0], new IMessage[0], new []{"criteria"}, new IMessage[]{criteria_});
        }

        public static MNotificationInfo Load(MCode notification_, Connection connection_)
        {
            // Names and values line up by position, so the code({notification}) segment is filled
            // from notification_.
            return connection_.SendGet<MNotificationInfo>("/database/code({database})/notification/code({notification})", new []{"notification"}, new IMessage[]{notification_}, new string[0], new IMessage[0]);
        }

        public static MDatabaseMarkUnreadOptions LoadConfiguration(Connection connection_)
        {
            return connection_.SendGet<MDatabaseMarkUnreadOptions>("/database/code({database})/notification/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public static void SaveConfiguration(MDatabaseMarkUnreadOptions markUnreadConfiguration_, Connection connection_)
        {
            // The configuration is written with PUT, whereas Update on a single notification uses
            // POST to the item path.
            connection_.SendPut<object>("/database/code({database})/notification/configuration", new string[0], new IMessage[0], markUnreadConfiguration_);
        }
        
        public static void Update(MCode notification_, MNotificationOptions data_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/notification/code({notification})", new []{"notification"}, new IMessage[]{notification_}, data_);
        }

        public static void Delete(MCode notification_, Connection connection_)
        {
            connection_.SendDelete<object>("/database/code({database})/notification/code({notification})", new []{"notification"}, new IMessage[]{notification_});
        }
    
    }
}
