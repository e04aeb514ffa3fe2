/*
 * Passes ILoggingService calls through to the static TorroVan.Services.API.Logging methods with
 * the stored Connection appended. Search yields MLoggingShortData items, while Load yields a full
 * MLoggingData for one code. Configuration is saved and loaded as a single MLoggingConfiguration
 * value.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class LoggingProprietaryService : ILoggingService
	{
		private Connection dcc;

		public LoggingProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MInteger Count(MLoggingSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Logging.Count(criteria_, this.dcc);
		}

		public IList<MLoggingShortData> Search(MLoggingSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Logging.Search(criteria_, this.dcc);
		}

		public MLoggingData Load(MCode logging_)
		{
			return TorroVan.Services.API.Logging.Load(logging_, this.dcc);
		}

		public void SaveConfiguration(MLoggingConfiguration configuration_)
		{
			TorroVan.Services.API.Logging.SaveConfiguration(configuration_, this.dcc);
		}

		/// <summary>
		/// Takes no argument besides the connection.
		/// </summary>
		public MLoggingConfiguration LoadConfiguration()
		{
			return TorroVan.Services.API.Logging.LoadConfiguration(this.dcc);
		}
	}
}
