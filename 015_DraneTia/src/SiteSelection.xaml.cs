/*
 * Wizard page for choosing a site, bound to the settings object. Load connects once if a site is
 * set and no login exists yet, then reports Validated. Save connects, loads the database list, and
 * succeeds only with a login and at least one database.
 */
using System.Linq;

namespace DraneTia
{
	public partial class SiteSelection
	{
		public ConnectorDrareNoSettings Settings { get; set; }

		public override string GetDescription()
		{
			return WPFLocalizeExtension.Engine.Babl.GetString("SelectSite");
		}
		public SiteSelection(ConnectorDrareNoSettings settings)
		{
			Settings = settings;
			DataContext = Settings;
			InitializeComponent();
		}

		public void Initialize()
		{
			if (!Settings.Logged && !string.IsNullOrEmpty(Settings.Site))
			{
				Settings.Connect();
			}
		}

		public override bool Load(System.Windows.Threading.Dispatcher dispatcher, out string error)
		{
			error = null;

			// Initialize works with the settings from the page's thread, so calls from other
			// threads are marshalled through Dispatcher.Invoke.
			if (!CheckAccess())
			{
				Dispatcher.Invoke(Initialize);
				return Settings.Validated;
			}
			else
			{
				Initialize();
				return Settings.Validated;
			}
		}

		public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
		{
			error = null;
			Settings.Connect();
			var lastError = Settings.Config.GetLastError();
			if (lastError.Code != DrareNo.ErrorCode.OK && lastError.Level == DrareNo.ErrorLevel.Error)
				error = Settings.GetErrorMessage(lastError);
			Settings.GetDatabasesFromAsync(dispatcher);
			// InvalidURL is reported only when connecting produced no error but no databases were
			// found.
			if (string.IsNullOrEmpty(error) && !Settings.Databases.Any())
				error = WPFLocalizeExtension.Engine.Babl.GetString("InvalidURL");
			return Settings.Logged && Settings.Databases.Any();
		}

		public override bool IsValid()
		{
			return true;
		}

		public override bool Validate()
		{
			return true;
		}
	}
}
