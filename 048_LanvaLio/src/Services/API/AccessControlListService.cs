using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
	/// <summary>
	/// Pulse Access control list API service
	/// 
	/// Each database on a Pulse Server contains a code-based, multi-level access control list. The Pulse administrator uses this access control list to define the security settings for business processes and other data on the Pulse Server.	
	/// </summary>
	internal sealed class AccessControlListService : IAccessControlListService
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AccessControlListService(IConnection pConnection)
		{
			// Every request below goes through this connection. The "{database}" segment in each
			// path is not in the names passed here, so it is presumably filled in by the
			// connection.
			Connection = pConnection;
		}

		/// <summary>
		/// Gets the connection.
		/// </summary>
		/// <value>The connection.</value>
		public IConnection Connection { get; }

		/// <summary>
		/// Service to create a access control list business object instance.
		/// </summary>
		/// <returns>result</returns>
		/// <param name="pAccesControlList">parameter of type MAccessControlListCreateData</param>
		public MCode Create(MAccessControlListCreateData pAccesControlList)
		{
			// Empty name and value arrays mean no path values other than "{database}". The create
			// data is sent as the request body, and the server returns the new code.
			return Connection.SendPost<MCode>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0], pAccesControlList);
		}

		/// <summary>
		/// Service to create a access control list business object instance.
		/// </summary>
		/// <returns>The result.</returns>
		/// <param name="pAccesControlList">parameter of type MAccessControlListCreateData</param>
		public Task<MCode> CreateAsync(MAccessControlListCreateData pAccesControlList)
		{
			return Connection.SendPostAsync<MCode>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0], pAccesControlList);
		}

		/// <summary>
		/// Counts the result of a search by a given criteria.
		/// </summary>
		/// <returns>The number of objects.</returns>
		/// <param name="pCriteria">The criteria.</param>
		public MInteger Count(MAccessControlListSearchCriteria pCriteria)
		{
			// Same resource as Search. The "format" query value "count" asks for a number instead
			// of records, and the criteria travel as a query parameter, not a body.
			return Connection.SendGet<MInteger>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("count"), pCriteria });
		}

		/// <summary>
		/// Counts the result of a search by a given criteria.
		/// </summary>
		/// <returns>The number of objects.</returns>
		/// <param name="pCriteria">The criteria.</param>
		public Task<MInteger> CountAsync(MAccessControlListSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MInteger>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("count"), pCriteria });
		}

		/// <summary>
		/// Searchs the access control list.
		/// </summary>
		/// <returns>result.</returns>
		/// <param name="pCriteria">parameter of type MAccessControlListSearchCriteria.</param>
		public IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria pCriteria)
		{
			// Uses the "info" format, so each hit comes back as a full MAccessControlListInfo
			// rather than only a code.
			return Connection.SendGet<IList<MAccessControlListInfo>>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("info"), pCriteria });
		}

		/// <summary>
		/// Searchs the access control list.
		/// </summary>
		/// <returns>The result.</returns>
		/// <param name="pCriteria">parameter of type MAccessControlListSearchCriteria.</param>
		public Task<IList<MAccessControlListInfo>> SearchAsync(MAccessControlListSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MAccessControlListInfo>>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("info"), pCriteria });
		}

		/// <summary>
		/// Loads an access control list business object instance.
		/// </summary>
		/// <returns>result.</returns>
		/// <param name="pAccesscontrollist">parameter of type MCode.</param>
		public MAccessControlListInfo Load(MCode pAccesscontrollist)
		{
			// The name "accesscontrollist" is paired by index with its value to fill the
			// "{accesscontrollist}" placeholder. The two arrays must keep the same length and
			// order.
			return Connection.SendGet<MAccessControlListInfo>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist }, new string[0], new IMessage[0]);
		}

		/// <summary>
		/// Loads an access control list business object instance.
		/// </summary>
		/// <returns>The result.</returns>
		/// <param name="pAccesscontrollist">parameter of type MCode.</param>
		public Task<MAccessControlListInfo> LoadAsync(MCode pAccesscontrollist)
		{
			return Connection.SendGetAsync<MAccessControlListInfo>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist }, new string[0], new IMessage[0]);
		}

		/// <summary>
		/// Checks if an instance as access or not to a business object.
		/// </summary>
		/// <returns>result.</returns>
		/// <param name="pInstance">parameter of type MCode.</param>
		public MAccessControlListInstanceInfo LoadInstance(MCode pInstance)
		{
			// The looked-up code fills "{instance}" in a separate "instance" sub-path. It is the
			// code of the business object being checked, not of an access control list.
			return Connection.SendGet<MAccessControlListInstanceInfo>("/database/code({database})/accesscontrollist/instance/code({instance})", new string[]{ "instance" }, new IMessage[]{  pInstance }, new string[0], new IMessage[0]);
		}

		/// <summary>
		/// Checks if an instance as access or not to a business object.
		/// </summary>
		/// <returns>The result.</returns>
		/// <param name="pInstance">parameter of type MCode.</param>
		public Task<MAccessControlListInstanceInfo> LoadInstanceAsync(MCode pInstance)
		{
			return Connection.SendGetAsync<MAccessControlListInstanceInfo>("/database/code({database})/accesscontrollist/instance/code({instance})", new string[]{ "instance" }, new IMessage[]{  pInstance }, new string[0], new IMessage[0]);
		}

		/// <summary>
		/// Modifies an access control list business object instance.
		/// </summary>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		/// <param name="pData">parameter of type MAccessControlListData</param>
		public void Update(MCode pAccesscontrollist, MAccessControlListData pData)
		{
			// The update is a POST to the item path with the data as body. The object type
			// argument means any response content is ignored.
			Connection.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist }, pData);
		}

		/// <summary>
		/// Modifies an access control list business object instance.
		/// </summary>
		/// <returns>An awaitable.</returns>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		/// <param name="pData">parameter of type MAccessControlListData</param>
		public Task UpdateAsync(MCode pAccesscontrollist, MAccessControlListData pData)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist }, pData);
		}

		/// <summary>
		/// Desactivates a control list business object instance.
		/// </summary>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		public void Desactivate(MCode pAccesscontrollist)
		{
			// This POST has no body. The action is chosen only by the "desactivate" path suffix,
			// which keeps the server's spelling.
			Connection.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/desactivate", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist },null);
		}

		/// <summary>
		/// Desactivates a control list business object instance.
		/// </summary>
		/// <returns>An awaitable.</returns>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		public Task DesactivateAsync(MCode pAccesscontrollist)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/desactivate", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist }, null);
		}

		/// <summary>
		/// Reactivates a control list business object instance.
		/// </summary>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		public void Reactivate(MCode pAccesscontrollist)
		{
			// Same pattern as Desactivate, with the "reactivate" suffix and no body.
			Connection.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/reactivate", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist }, null);
		}

		/// <summary>
		/// Reactivates a control list business object instance.
		/// </summary>
		/// <returns>An awaitable.</returns>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		public Task ReactivateAsync(MCode pAccesscontrollist)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/reactivate", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist }, null);
		}

		/// <summary>
		/// Deletes a control list business object instance.
		/// </summary>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		public void Delete(MCode pAccesscontrollist)
		{
			// A DELETE carries no body, so the code in the path is the only input.
			Connection.SendDelete<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist });
		}

		/// <summary>
		/// Deletes a control list business object instance.
		/// </summary>
		/// <returns>An awaitable.</returns>
		/// <param name="pAccesscontrollist">parameter of type MCode</param>
		public Task DeleteAsync(MCode pAccesscontrollist)
		{
			return Connection.SendDeleteAsync<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{ "accesscontrollist" }, new IMessage[]{  pAccesscontrollist });
		}
	}
}
