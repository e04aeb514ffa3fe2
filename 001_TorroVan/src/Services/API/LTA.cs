/*
 * Static wrappers for transfers and requests under /database/code({database})/lta, each a single
 * call on the passed Connection. Transfers can only be counted or searched here. Requests can also
 * be retried or cancelled, either one at a time by MCode or all at once. Count and search share a
 * route and differ only in the format value paired with the criteria.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
	public class LTA
	{
		/// <summary>
		/// The constructor is private and all members are static.
		/// </summary>
		private LTA()
		{
		}

		public static MInteger CountTransfers(MLTATransferSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<MInteger>("/database/code({database})/lta/transfer", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MLTATransferInfo> SearchTransfers(MLTATransferSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MLTATransferInfo>>("/database/code({database})/lta/transfer", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static MInteger CountRequests(MLTARequestSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<MInteger>("/database/code({database})/lta/request", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MLTARequestInfo> SearchRequests(MLTARequestSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MLTARequestInfo>>("/database/code({database})/lta/request", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static void RetryAllRequests(Connection connection_)
		{
			// Sends no route values, no body and no code: the fixed retryall segment alone chooses
			// the action, and the result is not used.
			connection_.SendPost<object>("/database/code({database})/lta/request/retryall", new String[] {}, new IMessage[] {}, null);
		}

		public static void CancelAllRequests(Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/lta/request/cancelall", new String[] {}, new IMessage[] {}, null);
		}

		public static void RetryRequest(MCode request_, Connection connection_)
		{
			// RetryRequest and CancelRequest bind request_ to {request}, acting on one request
			// where the retryall and cancelall routes act on all.
			connection_.SendPost<object>("/database/code({database})/lta/request/code({request})/retry", new String[] {"request"}, new IMessage[] {request_}, null);
		}

		public static void CancelRequest(MCode request_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/lta/request/code({request})/cancel", new String[] {"request"}, new IMessage[] {request_}, null);
		}
	}
}
