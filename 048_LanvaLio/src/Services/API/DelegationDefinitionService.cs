/*
 * Wraps the remote endpoints for delegation definitions as pairs of blocking and task-returning
 * calls that share one connection and hold no other state. Each method fills a route template,
 * passes path names and values as parallel arrays matched by position, and sends either query
 * values or a body. Search and Count share a route and are told apart by the "format" query value.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;
using LanvaLio.Connection;

namespace LanvaLio.Services.API
{
	internal sealed class DelegationDefinitionService: IDelegationDefinitionService, IService
	{
		/// <summary>
		/// Keeps the given connection unchecked; a null one only fails on the first request.
		/// </summary>
		public DelegationDefinitionService(IConnection pConnection)
		{
			Connection = pConnection;
		}
		
		public IConnection Connection { get; }
		
		/// <summary>
		/// Unlike object type creation, the data goes in a plain POST body rather than multipart.
		/// </summary>
		public MCode Create(MDelegationDefinitionCreateData pDelegationDefinition)
		{
			return Connection.SendPost<MCode>("/database/code({database})/delegationdefinition", new string[0], new IMessage[0], pDelegationDefinition);
		}
		
		public Task<MCode> CreateAsync(MDelegationDefinitionCreateData pDelegationDefinition)
		{
			return Connection.SendPostAsync<MCode>("/database/code({database})/delegationdefinition", new string[0], new IMessage[0], pDelegationDefinition);
		}
		
		/// <summary>
		/// Format "info" returns full records; Count below sends the same criteria with format
		/// "count" to get a single number.
		/// </summary>
		public IList<MDelegationDefinitionInfo> Search(MDelegationDefinitionSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MDelegationDefinitionInfo>>("/database/code({database})/delegationdefinition", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}
		
		public Task<IList<MDelegationDefinitionInfo>> SearchAsync(MDelegationDefinitionSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MDelegationDefinitionInfo>>("/database/code({database})/delegationdefinition", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}
		
		public MInteger Count(MDelegationDefinitionSearchCriteria pCriteria)
		{
			return Connection.SendGet<MInteger>("/database/code({database})/delegationdefinition", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}
		
		public Task<MInteger> CountAsync(MDelegationDefinitionSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MInteger>("/database/code({database})/delegationdefinition", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}
		
		/// <summary>
		/// Fills {delegationdefinition} from the code at the same index; the empty arrays mean no
		/// query values.
		/// </summary>
		public MDelegationDefinitionInfo Load(MCode pDelegationdefinition)
		{
			return Connection.SendGet<MDelegationDefinitionInfo>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, new string[0], new IMessage[0]);
		}
		
		public Task<MDelegationDefinitionInfo> LoadAsync(MCode pDelegationdefinition)
		{
			return Connection.SendGetAsync<MDelegationDefinitionInfo>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, new string[0], new IMessage[0]);
		}
		
		/// <summary>
		/// The supervisor code is sent as the POST body, not in the route, and the reply is a list
		/// of operator codes.
		/// </summary>
		public IList<MCode> GetAvailableOperatorsForSupervisor(MCode pSupervisor)
		{
			return Connection.SendPost<IList<MCode>>("/database/code({database})/delegationdefinition/operator", new string[0], new IMessage[0], pSupervisor);
		}
		
		public Task<IList<MCode>> GetAvailableOperatorsForSupervisorAsync(MCode pSupervisor)
		{
			return Connection.SendPostAsync<IList<MCode>>("/database/code({database})/delegationdefinition/operator", new string[0], new IMessage[0], pSupervisor);
		}
		
		/// <summary>
		/// The substitute data is posted as the body, and the reply is the list of substitute
		/// codes.
		/// </summary>
		public IList<MCode> GetAvailableSubstitutesForSupervisor(MDelegationDefinitionSubstituteData pData)
		{
			return Connection.SendPost<IList<MCode>>("/database/code({database})/delegationdefinition/substitute", new string[0], new IMessage[0], pData);
		}
		
		public Task<IList<MCode>> GetAvailableSubstitutesForSupervisorAsync(MDelegationDefinitionSubstituteData pData)
		{
			return Connection.SendPostAsync<IList<MCode>>("/database/code({database})/delegationdefinition/substitute", new string[0], new IMessage[0], pData);
		}
		
		/// <summary>
		/// Posts to the item route itself, with no "/update" segment, so Load, Update and Delete
		/// share one path and differ only by verb and body.
		/// </summary>
		public void Update(MCode pDelegationdefinition, MDelegationDefinitionData pDefinition)
		{
			Connection.SendPost<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, pDefinition);
		}
		
		public Task UpdateAsync(MCode pDelegationdefinition, MDelegationDefinitionData pDefinition)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, pDefinition);
		}
		
		/// <summary>
		/// Sends a null body, so the route code is the only input; Reactivate below uses the same
		/// shape.
		/// </summary>
		public void Desactivate(MCode pDelegationdefinition)
		{
			Connection.SendPost<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})/desactivate", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, null);
		}
		
		public Task DesactivateAsync(MCode pDelegationdefinition)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})/desactivate", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, null);
		}
		
		public void Reactivate(MCode pDelegationdefinition)
		{
			Connection.SendPost<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})/reactivate", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, null);
		}
		
		public Task ReactivateAsync(MCode pDelegationdefinition)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})/reactivate", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition }, null);
		}
		
		/// <summary>
		/// DELETE on the item route; the reply is typed as object and discarded.
		/// </summary>
		public void Delete(MCode pDelegationdefinition)
		{
			Connection.SendDelete<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition });
		}
		
		public Task DeleteAsync(MCode pDelegationdefinition)
		{
			return Connection.SendDeleteAsync<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new[] { "delegationdefinition" }, new IMessage[] { pDelegationdefinition });
		}
	}
}
