/*
 * Wraps a notification service and caches notification info by code. Load serves repeat calls from
 * the cache and stores what the wrapped service returns on a miss. Update and Delete evict that
 * code once the wrapped call returns. Create, Search and the mark-unread configuration calls
 * forward unchanged, so search results come from the wrapped service each time and can differ from
 * an older cached Load.
 */
using System.Collections.Generic;
using System.Web;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;
using System.Net.Mail;
using System.Net.Mime;
using System.IO;

namespace TorroVan.Services.Cache
{
    public class PresentationNotificationService : INotificationService , IService
    {
        private INotificationService notificationService;
        private Cache<MCode, MNotificationInfo> cache;

        public PresentationNotificationService(INotificationService notificationService)
        {
            this.notificationService = notificationService;
            this.cache = new Cache<MCode, MNotificationInfo>();
        }

        public MCode Create(MNotificationCreateData tmpparamdefinition)
        {
            return this.notificationService.Create(tmpparamdefinition);
        }

        public MNotificationInfo Load(MCode tmpparaminstance)
        {
            // A null from Get means a miss. A null returned by the wrapped Load and put back is
            // also treated as a miss on the next call.
            MNotificationInfo info = this.cache.Get(tmpparaminstance);
            if (info != null)
                return info;

            info = this.notificationService.Load(tmpparaminstance);
            this.cache.Put(tmpparaminstance, info);
            return info;
        }

        public void Update(MCode tmpthisinstance, MNotificationOptions tmpparamdata)
        {
            this.notificationService.Update(tmpthisinstance, tmpparamdata);
            // Removing the entry after the wrapped Update makes the next Load fetch the changed
            // options. If Update throws, the entry is kept.
            this.cache.Remove(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.notificationService.Delete(tmpthisinstance);
            // The entry must go after a delete, or Load would keep returning the deleted
            // notification from memory.
            this.cache.Remove(tmpthisinstance);
        }

        public MDatabaseMarkUnreadOptions LoadConfiguration()
        {
            return this.notificationService.LoadConfiguration();
        }

        public void SaveConfiguration(MDatabaseMarkUnreadOptions tmpparammarkUnreadConfiguration)
        {
            this.notificationService.SaveConfiguration(tmpparammarkUnreadConfiguration);
        }

        public MNotificationInfoSearchResults Search(MNotificationSearchCriteria criteria_)
        {
            return this.notificationService.Search(criteria_);
        }
    }
}
