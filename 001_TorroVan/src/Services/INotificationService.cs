/*
 * Declares the contract for notifications. Search returns a single MNotificationInfoSearchResults
 * rather than a list, and the configuration pair reads and writes MDatabaseMarkUnreadOptions.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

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
