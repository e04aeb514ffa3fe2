/*
 * Maps each access-control-list operation onto one HTTP request through the shared ConnectionWeb,
 * returning the response as the requested type. Every call passes a path template and the names
 * and values for its placeholders. GET calls then add query names and values, while POST calls add
 * a request body. No value for {database} is passed here, so filling it rests with the connection.
 * Count and Search hit the same URL and are told apart only by the "format" query value.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
	sealed class AccessControlListProprietaryService : IAccessControlListService
	{
		public AccessControlListProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		/// <summary>
		/// Assigned once by the constructor; all requests of this service go through it.
		/// </summary>
		public ConnectionWeb Connection { get; private set; }

		public MCode Create(MAccessControlListCreateData pAccesControlList)
		{
			return Connection.SendPost<MCode>("/database/code({database})/accesscontrollist",new string[]{}, new IMessage[]{}, pAccesControlList);
		}

		public MInteger Count(MAccessControlListSearchCriteria pCriteria)
		{
			// The two query arrays are matched by position: "format" takes the literal code
			// "count" and "criteria" takes pCriteria, so their order must stay in step.
			return Connection.SendGet<MInteger>("/database/code({database})/accesscontrollist",new string[]{}, new IMessage[]{}, new string[]{"format", "criteria"}, new IMessage[]{new MCode("count"), pCriteria});
		}

		public IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MAccessControlListInfo>>("/database/code({database})/accesscontrollist",new string[]{}, new IMessage[]{}, new string[]{"format", "criteria"}, new IMessage[]{new MCode("info"), pCriteria});
		}

		public MAccessControlListInfo Load(MCode pAccesscontrollist)
		{
			// The listed name "accesscontrollist" pairs with the text inside the braces, which is
			// how pAccesscontrollist is placed into the path.
			return Connection.SendGet<MAccessControlListInfo>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{"accesscontrollist"}, new IMessage[]{pAccesscontrollist}, new string[]{}, new IMessage[]{});
		}

		public MAccessControlListInstanceInfo LoadInstance(MCode pInstance)
		{
			return Connection.SendGet<MAccessControlListInstanceInfo>("/database/code({database})/accesscontrollist/instance/code({instance})", new string[]{"instance"}, new IMessage[]{pInstance}, new string[]{}, new IMessage[]{});
		}

		public void Update(MCode pAccesscontrollist, MAccessControlListData pData)
		{
			Connection.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{"accesscontrollist"}, new IMessage[]{pAccesscontrollist}, pData);
		}

		public void Desactivate(MCode pAccesscontrollist)
		{
			// State changes send a null body; the action is named only by the path suffix.
			Connection.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/desactivate", new string[]{"accesscontrollist"}, new IMessage[]{pAccesscontrollist}, null);
		}

		public void Reactivate(MCode pAccesscontrollist)
		{
			Connection.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/reactivate", new string[]{"accesscontrollist"}, new IMessage[]{pAccesscontrollist}, null);
		}

		public void Delete(MCode pAccesscontrollist)
		{
			Connection.SendDelete<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[]{"accesscontrollist"}, new IMessage[]{pAccesscontrollist});
		}
	}
}
