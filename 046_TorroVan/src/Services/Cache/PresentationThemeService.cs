/*
 * Forwards every theme call straight to the wrapped theme service without storing any result. This
 * covers loading and saving the theme configuration, fetching the database and default logos, and
 * listing the available themes and icon sets.
 */
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationThemeService : IThemeService
	{
		private IThemeService themeService;
		private Cache<MCode, MTaskInfo> cache;

		public PresentationThemeService(IThemeService themeService)
		{
			this.themeService = themeService;
			this.cache = new Cache<MCode, MTaskInfo>();
		}

		public MDatabaseThemeConfiguration LoadThemeConfiguration()
		{
			return this.themeService.LoadThemeConfiguration();
		}
		/// <summary>
		/// The save goes straight through, so a following LoadThemeConfiguration reads from the
		/// wrapped service.
		/// </summary>
		public void SaveThemeConfiguration(MDatabaseThemeConfiguration themeConfiguration)
		{
			this.themeService.SaveThemeConfiguration(themeConfiguration);
		}

		/// <summary>
		/// Logo bytes are fetched from the wrapped service on every call.
		/// </summary>
		public BinaryData GetDatabaseLogo(MCode databaseCode)
		{
			return this.themeService.GetDatabaseLogo(databaseCode);
		}

		public BinaryData GetDefaultLogo()
		{
			return this.themeService.GetDefaultLogo();
		}

		public IList<MString> ListAvailableThemes()
		{
			return this.themeService.ListAvailableThemes();
		}
		public IList<MString> ListAvailableIconSets()
		{
			return this.themeService.ListAvailableIconSets();
		}
	}
}
