/*
 * Forwards INotificationService calls to the static TorroVan.Services.API.Notification methods and
 * appends the Connection kept in dcc. Search returns an MNotificationInfoSearchResults object
 * rather than a list. LoadConfiguration and SaveConfiguration exchange an
 * MDatabaseMarkUnreadOptions value.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class NotificationProprietaryService : INotificationService
	{
		private Connection dcc;

		public NotificationProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MCode Create(MNotificationCreateData definition_)
		{
			return TorroVan.Services.API.Notification.Create(definition_, this.dcc);
		}

		public MNotificationInfoSearchResults Search(MNotificationSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Notification.Search(criteria_, this.dcc);
		}

		public MNotificationInfo Load(MCode notification_)
		{
			return TorroVan.Services.API.Notification.Load(notification_, this.dcc);
		}

		public MDatabaseMarkUnreadOptions LoadConfiguration()
		{
			return TorroVan.Services.API.Notification.LoadConfiguration(this.dcc);
		}

		public void SaveConfiguration(MDatabaseMarkUnreadOptions markUnreadConfiguration_)
		{
			TorroVan.Services.API.Notification.SaveConfiguration(markUnreadConfiguration_, this.dcc);
		}

		/// <summary>
		/// The update payload is an MNotificationOptions, which is a different type from the
		/// MNotificationCreateData used by Create.
		/// </summary>
		public void Update(MCode tmpthisinstance, MNotificationOptions data_)
		{
			TorroVan.Services.API.Notification.Update(tmpthisinstance, data_, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Notification.Delete(tmpthisinstance, this.dcc);
		}
	}
}
