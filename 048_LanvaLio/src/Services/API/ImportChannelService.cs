/*
 * Wraps the importchannel routes under a database path as pairs of synchronous and asynchronous
 * methods. Each method forwards one request through the injected connection and keeps no other
 * state. Create returns an MCode, and every per-channel method takes an MCode that the name and
 * value arrays, paired by position, bind to {importchannel}. Count and Search share one route and
 * one set of criteria and differ only in the "format" query value. Update, Desactivate and
 * Reactivate are all posts to the channel's route or its sub-routes.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
	/// <summary>
	/// Each pair sends the same route and arguments, so an edit to one method has to be mirrored in
	/// its twin.
	/// </summary>
	internal sealed class ImportChannelService : IImportChannelService
	{
		#region IService implementation

		/// <summary>
		/// Stores the connection without checking it. Every method dereferences it, so a null
		/// connection fails at the first call.
		/// </summary>
		public ImportChannelService(IConnection pConnection)
		{
			Connection = pConnection;
		}

		#endregion IService implementation

		#region IImportChannelService implementation

		public IConnection Connection
		{
			get;
		}

		/// <summary>
		/// No placeholder is bound here besides {database}, which never appears in the name arrays.
		/// The MCode reply is what the other methods take as pImportchannel.
		/// </summary>
		public MCode Create(MImportChannelCreateData pImportChannel)
		{
			return Connection.SendPost<MCode>("/database/code({database})/importchannel", new String[] { }, new IMessage[] { }, pImportChannel);
		}

		public Task<MCode> CreateAsync(MImportChannelCreateData pImportChannel)
		{
			return Connection.SendPostAsync<MCode>("/database/code({database})/importchannel", new String[] { }, new IMessage[] { }, pImportChannel);
		}

		/// <summary>
		/// The "count" format asks for an MInteger total, while Search sends "info" with the same
		/// criteria to get a list.
		/// </summary>
		public MInteger Count(MImportChannelSearchCriteria pCriteria)
		{
			return Connection.SendGet<MInteger>("/database/code({database})/importchannel", new String[] { }, new IMessage[] { }, new String[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}

		public Task<MInteger> CountAsync(MImportChannelSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MInteger>("/database/code({database})/importchannel", new String[] { }, new IMessage[] { }, new String[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}

		public IList<MImportChannelInfo> Search(MImportChannelSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MImportChannelInfo>>("/database/code({database})/importchannel", new String[] { }, new IMessage[] { }, new String[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}

		public Task<IList<MImportChannelInfo>> SearchAsync(MImportChannelSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MImportChannelInfo>>("/database/code({database})/importchannel", new String[] { }, new IMessage[] { }, new String[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}

		/// <summary>
		/// Sends no query parameters, unlike the batch Load, which asks for "fullinfo". The reply
		/// is read as MImportChannelInfo.
		/// </summary>
		public MImportChannelInfo Load(MCode pImportchannel)
		{
			return Connection.SendGet<MImportChannelInfo>("/database/code({database})/importchannel/code({importchannel})",
													  new String[] { "importchannel" }, new IMessage[] { pImportchannel },
													  new String[] { }, new IMessage[] { });
		}

		public Task<MImportChannelInfo> LoadAsync(MCode pImportchannel)
		{
			return Connection.SendGetAsync<MImportChannelInfo>("/database/code({database})/importchannel/code({importchannel})",
													  new String[] { "importchannel" }, new IMessage[] { pImportchannel },
													  new String[] { }, new IMessage[] { });
		}

		/// <summary>
		/// Posts the data to the channel's own route, the same path that Load reads and Delete
		/// removes. The reply is discarded.
		/// </summary>
		public void Update(MCode pImportchannel, MImportChannelUpdateData pData)
		{
			Connection.SendPost<object>("/database/code({database})/importchannel/code({importchannel})",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel },
											   pData);
		}
		public Task UpdateAsync(MCode pImportchannel, MImportChannelUpdateData pData)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/importchannel/code({importchannel})",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel },
											   pData);
		}

		/// <summary>
		/// Desactivate and Reactivate post a null body to sub-routes, so the route alone picks the
		/// action, and neither returns a result.
		/// </summary>
		public void Desactivate(MCode pImportchannel)
		{
			Connection.SendPost<object>("/database/code({database})/importchannel/code({importchannel})/desactivate",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel },
											   null);
		}
		public Task DesactivateAsync(MCode pImportchannel)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/importchannel/code({importchannel})/desactivate",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel },
											   null);
		}

		public void Reactivate(MCode pImportchannel)
		{
			Connection.SendPost<object>("/database/code({database})/importchannel/code({importchannel})/reactivate",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel },
											   null);
		}

		public Task ReactivateAsync(MCode pImportchannel)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/importchannel/code({importchannel})/reactivate",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel },
											   null);
		}

		/// <summary>
		/// DELETE on the channel's route. The object reply is dropped.
		/// </summary>
		public void Delete(MCode pImportchannel)
		{
			Connection.SendDelete<object>("/database/code({database})/importchannel/code({importchannel})",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel });
		}
		/// <summary>
		/// The Task&lt;object&gt; is returned as a plain Task, so callers can only await
		/// completion.
		/// </summary>
		public Task DeleteAsync(MCode pImportchannel)
		{
			return Connection.SendDeleteAsync<object>("/database/code({database})/importchannel/code({importchannel})",
											   new string[] { "importchannel" }, new IMessage[] { pImportchannel });
		}

		#endregion IImportChannelService implementation
	}
}
