using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;



namespace TorroVan.Services.API
{
	// ---------------------------------------------------------------------------
	//  Proxy-side implementation of service 'AccessControlList'
	// ---------------------------------------------------------------------------
	/// <summary>
	/// Service for access control lists (list of users and groups authorised to access a module)
	/// </summary>
	public class AccessControlList 
	{	
		/// <summary>
		/// The private constructor prevents instances; every operation is static and takes the
		/// connection explicitly.
		/// </summary>
		private AccessControlList()
		{
		}



		/// <summary>
		/// Creer une liste de controle d'acces
		/// </summary>
		public static MCode Create(MAccessControlListCreateData accesControlList_, Connection connection_)
		{
			// The "{database}" placeholder gets no name/value pair here, so it must be filled in
			// by the connection itself; the two empty arrays mean no other path parameters.
			return connection_.SendPost<MCode>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0] {}, accesControlList_);
		}
		
    		
		/// <summary>
		/// Compter le nombre de listes de controle d'acces repondant a certains criteres
		/// </summary>
		public static MInteger Count(MAccessControlListSearchCriteria criteria_, Connection connection_)
		{
			// Count and Search hit the same endpoint; only the "format" query value ("count" or
			// "info") chooses the shape of the response.
			return connection_.SendGet<MInteger>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0] {}, new string[] { "format" , "criteria" }, new IMessage[] { new MCode("count"), criteria_});
		}
		
    		
		/// <summary>
		/// Rechercher la liste des informations detaillees pour les listes de controle d'acces repondant a certains criteres
		/// </summary>
		public static IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MAccessControlListInfo>>("/database/code({database})/accesscontrollist", new string[0], new IMessage[0] {}, new string[] { "format" , "criteria" }, new IMessage[] { new MCode("info"), criteria_});
		}
		
    		
		/// <summary>
		/// Charger les informations detaillees d'une liste de controle d'acces
		/// </summary>
		public static MAccessControlListInfo Load(MCode accesscontrollist_, Connection connection_)
		{
			// Each name in the string array replaces the matching "{...}" placeholder with the
			// value at the same index in the message array, so both arrays must stay the same
			// length and order.
			return connection_.SendGet<MAccessControlListInfo>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[] { "accesscontrollist" }, new IMessage[] {accesscontrollist_  }, new string[0] {}, new IMessage[0] {});
		}
		
    		
		/// <summary>
		/// Recuperer les informations d'une liste de controle d'acces instanciee par une instance de module
		/// </summary>
		public static MAccessControlListInstanceInfo LoadInstance(MCode instance_, Connection connection_)
		{
			return connection_.SendGet<MAccessControlListInstanceInfo>("/database/code({database})/accesscontrollist/instance/code({instance})", new string[] { "instance" }, new IMessage[] {instance_  }, new string[0] {}, new IMessage[0] {});
		}
		
    		
		/// <summary>
		/// Modifier les droits et liste d'utilisateurs d'une liste de controle d'acces
		/// </summary>
		public static void Update(MCode accesscontrollist_, MAccessControlListData data_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[] { "accesscontrollist" }, new IMessage[] {accesscontrollist_  }, data_);
		}
		
    		
		/// <summary>
		/// Desactiver une liste de controle d'acces
		/// </summary>
		public static void Desactivate(MCode accesscontrollist_, Connection connection_)
		{
			// Deactivation and reactivation are POSTs to sub-paths with a null body; the operation
			// is chosen by the path alone.
			connection_.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/desactivate", new string[] { "accesscontrollist" }, new IMessage[] {accesscontrollist_  }, null);
		}
		
    		
		/// <summary>
		/// Reactiver une liste de controle d'acces
		/// </summary>
		public static void Reactivate(MCode accesscontrollist_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})/reactivate", new string[] { "accesscontrollist" }, new IMessage[] {accesscontrollist_  }, null);
		}
		
    		
		/// <summary>
		/// Supprimer une liste de controle d'acces
		/// </summary>
		public static void Delete(MCode accesscontrollist_, Connection connection_)
		{
			// Delete uses the HTTP DELETE verb and sends no body.
			connection_.SendDelete<object>("/database/code({database})/accesscontrollist/code({accesscontrollist})", new string[] { "accesscontrollist" }, new IMessage[] {accesscontrollist_  });
		}
	}
}
