/*
 * Search returns a single MNotificationInfoSearchResults object rather than a list, and there is
 * no separate count call. The configuration read and saved here is an MDatabaseMarkUnreadOptions.
 */
using System.ServiceModel;

using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface INotificationService : IService
    {
        MCode Create(MNotificationCreateData definition_);
        MNotificationInfoSearchResults Search(MNotificationSearchCriteria criteria_);
        MNotificationInfo Load(MCode notification_);
        MDatabaseMarkUnreadOptions LoadConfiguration();

        void SaveConfiguration(MDatabaseMarkUnreadOptions markUnreadConfiguration_);
        void Update(MCode tmpthisinstance, MNotificationOptions data_);
        void Delete(MCode tmpthisinstance);
    }
}
