/*
 * Creates, finds, loads, changes and removes delegation definitions on the server, and asks which
 * operators and substitutes are available for a supervisor. Each call goes through the shared
 * connection to a path under /database/code({database})/delegationdefinition. Calls on a single
 * definition put its code in the {delegationdefinition} placeholder. Search and Count share the
 * collection path and choose info or count through the format query value.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services.Proprietary;
using TorroVan.Types;
using System.Collections.Generic;


namespace TorroVan.Services.Proprietary
{
    /// <remarks>
    /// Code généré, ne pas éditer manuellement !
    /// </remarks>
    internal sealed class DelegationDefinitionProprietaryService : IDelegationDefinitionService
    {
        /// <summary>
        /// Stores the connection as given; a null one fails only on the first request.
        /// </summary>
        public DelegationDefinitionProprietaryService(ConnectionWeb pConnection)
        {
            this.Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MCode Create(MDelegationDefinitionCreateData pDelegationDefinition)
        {
            // Sent as a plain post, not multipart, so the create data goes as a single body.
            return Connection.SendPost<MCode>("/database/code({database})/delegationdefinition", new string[] { }, new IMessage[] { }, pDelegationDefinition);
            
        }

        public IList<MDelegationDefinitionInfo> Search(MDelegationDefinitionSearchCriteria pCriteria)
        {
            // Search and Count send the same criteria. Only the format value, "info" or "count",
            // decides whether a list or an MInteger comes back.
            return Connection.SendGet<IList<MDelegationDefinitionInfo>>("/database/code({database})/delegationdefinition", new string[] { }, new IMessage[] { }, new string[] { "format", "criteria" }, new IMessage[] { new MCode(@"info"), pCriteria });
        }

        public MInteger Count(MDelegationDefinitionSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/delegationdefinition", new string[] { }, new IMessage[] { }, new string[] { "format", "criteria" }, new IMessage[] { new MCode(@"count"), pCriteria });
        }

        public MDelegationDefinitionInfo Load(MCode pDelegationdefinition)
        {
            return Connection.SendGet<MDelegationDefinitionInfo>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new string[] {@"delegationdefinition"}, new IMessage[] {pDelegationdefinition}, new string[] {  }, new IMessage[] {  });
        }
        
        public IList<MCode> GetAvailableOperatorsForSupervisor(MCode pSupervisor)
        {
            // The supervisor code is sent as the post body, not as a query parameter.
            return Connection.SendPost<IList<MCode>>("/database/code({database})/delegationdefinition/operator", new string[] { }, new IMessage[] { }, pSupervisor);
        }

        public IList<MCode> GetAvailableSubstitutesForSupervisor(MDelegationDefinitionSubstituteData pData)
        {
            // Unlike the operator lookup, this one takes a data object rather than a bare
            // supervisor code.
            return Connection.SendPost<IList<MCode>>("/database/code({database})/delegationdefinition/substitute", new string[] { }, new IMessage[] { }, pData);
        }

        public void Update(MCode pDelegationdefinition, MDelegationDefinitionData pDefinition)
        {
            // Posts to the item path itself with no action segment. Desactivate and Reactivate
            // reach the same item with their suffixes added.
            Connection.SendPost<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new string[] {@"delegationdefinition"}, new IMessage[] {pDelegationdefinition}, pDefinition);
        }

        public void Desactivate(MCode pDelegationdefinition)
        {
            // The body is null because the path suffix alone names the action.
            Connection.SendPost<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})/desactivate", new string[] {@"delegationdefinition"}, new IMessage[] {pDelegationdefinition}, null);
        }

        public void Reactivate(MCode pDelegationdefinition)
        {
            Connection.SendPost<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})/reactivate", new string[] {@"delegationdefinition"}, new IMessage[] {pDelegationdefinition}, null);
        }

        public void Delete(MCode pDelegationdefinition)
        {
            // Shares its path with Load and Update; the DELETE method is what selects removal.
            Connection.SendDelete<object>("/database/code({database})/delegationdefinition/code({delegationdefinition})", new string[] {@"delegationdefinition"}, new IMessage[] {pDelegationdefinition});
        }
    
    }
}
