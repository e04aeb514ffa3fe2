/*
 * Routes IRenditionRequestService calls to the static TorroVan.Services.API.RenditionRequest
 * methods, adding the Connection held in dcc as the last argument. There is no Create or Load.
 * Requests are counted and searched with one criteria type and retried or cancelled either singly
 * or all together. The configuration is loaded and saved as one value.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class RenditionRequestProprietaryService : IRenditionRequestService
	{
		private Connection dcc;

		public RenditionRequestProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MInteger Count(MRenditionRequestSearchCriteria criteria_)
		{
			return TorroVan.Services.API.RenditionRequest.Count(criteria_, this.dcc);
		}

		public IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria criteria_)
		{
			return TorroVan.Services.API.RenditionRequest.Search(criteria_, this.dcc);
		}

		/// <summary>
		/// Passes only the connection, and no criteria narrow which requests are retried.
		/// </summary>
		public void RetryAll()
		{
			TorroVan.Services.API.RenditionRequest.RetryAll(this.dcc);
		}

		public void CancelAll()
		{
			TorroVan.Services.API.RenditionRequest.CancelAll(this.dcc);
		}

		public MRenditionRequestConfiguration LoadConfiguration()
		{
			return TorroVan.Services.API.RenditionRequest.LoadConfiguration(this.dcc);
		}

		public void SaveConfiguration(MRenditionRequestConfiguration configuration_)
		{
			TorroVan.Services.API.RenditionRequest.SaveConfiguration(configuration_, this.dcc);
		}

		public void Retry(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RenditionRequest.Retry(tmpthisinstance, this.dcc);
		}

		public void Cancel(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RenditionRequest.Cancel(tmpthisinstance, this.dcc);
		}
	}
}
