/*
 * Routes ILTAService calls to the static TorroVan.Services.API.LTA methods and appends the
 * Connection held in dcc to each one. Each count and search pair takes the same criteria type, so
 * one criteria object can be passed to both calls.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class LTAProprietaryService : ILTAService
	{
		private Connection dcc;

		public LTAProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MInteger CountTransfers(MLTATransferSearchCriteria criteria_)
		{
			return TorroVan.Services.API.LTA.CountTransfers(criteria_, this.dcc);
		}

		public IList<MLTATransferInfo> SearchTransfers(MLTATransferSearchCriteria criteria_)
		{
			return TorroVan.Services.API.LTA.SearchTransfers(criteria_, this.dcc);
		}

		public MInteger CountRequests(MLTARequestSearchCriteria criteria_)
		{
			return TorroVan.Services.API.LTA.CountRequests(criteria_, this.dcc);
		}

		public IList<MLTARequestInfo> SearchRequests(MLTARequestSearchCriteria criteria_)
		{
			return TorroVan.Services.API.LTA.SearchRequests(criteria_, this.dcc);
		}

		/// <summary>
		/// Takes no request code, so only the connection is passed and the choice of requests is
		/// left to the API call.
		/// </summary>
		public void RetryAllRequests()
		{
			TorroVan.Services.API.LTA.RetryAllRequests(this.dcc);
		}

		public void CancelAllRequests()
		{
			TorroVan.Services.API.LTA.CancelAllRequests(this.dcc);
		}

		public void RetryRequest(MCode request_)
		{
			TorroVan.Services.API.LTA.RetryRequest(request_, this.dcc);
		}

		public void CancelRequest(MCode request_)
		{
			TorroVan.Services.API.LTA.CancelRequest(request_, this.dcc);
		}
	}
}
