/*
 * Creates, searches, loads, updates and deletes delegations, and lists the operators or
 * substitutes available for a given code. Every method sends one request through the shared
 * ConnectionWeb under /database/code({database})/delegation. A single delegation is addressed by
 * putting its code in the {delegation} placeholder.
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
    internal sealed class DelegationProprietaryService : IDelegationService
    {
        /// <summary>
        /// Stores the connection without checking it.
        /// </summary>
        public DelegationProprietaryService(ConnectionWeb pConnection)
        {
            this.Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MCode Create(MDelegationData pData)
        {
            // Create and Update take the same MDelegationData; Create returns the code that Load,
            // Update and Delete then use.
            return Connection.SendPost<MCode>("/database/code({database})/delegation", new string[] { }, new IMessage[] { }, pData);
            
        }

        public IList<MDelegationInfo> Search(MDelegationSearchCriteria pCriteria)
        {
            // Search and Count differ only in the format value, "info" or "count", sent next to
            // the same criteria.
            return Connection.SendGet<IList<MDelegationInfo>>("/database/code({database})/delegation", new string[] { }, new IMessage[] { }, new string[] { "format", "criteria" }, new IMessage[] { new MCode(@"info"), pCriteria });
        }

        public MInteger Count(MDelegationSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/delegation", new string[] { }, new IMessage[] { }, new string[] { "format", "criteria" }, new IMessage[] { new MCode(@"count"), pCriteria });
        }

        public MDelegationInfo Load(MCode pDelegation)
        {
            return Connection.SendGet<MDelegationInfo>("/database/code({database})/delegation/code({delegation})", new string[] {@"delegation"}, new IMessage[] {pDelegation}, new string[] {  }, new IMessage[] {  });
        }
        
        public IList<MCode> GetAvailableOperatorsForUser(MCode pSubstitute)
        {
            // Keyed by the "substitute" query parameter. GetAvailableSubstitutesForUser mirrors it
            // with "operator", so swapping the two codes asks the opposite question.
            return Connection.SendGet<IList<MCode>>("/database/code({database})/delegation/operator", new string[] {  }, new IMessage[] {  }, new string[] {@"substitute"}, new IMessage[] {pSubstitute});
        }

        public IList<MCode> GetAvailableSubstitutesForUser(MCode pOperator)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/delegation/substitute", new string[] {  }, new IMessage[] {  }, new string[] {@"operator"}, new IMessage[] {pOperator});
        }

        public void Update(MCode pDelegation, MDelegationData pData)
        {
            // Posts to the same path that Load reads and Delete removes; the HTTP method decides
            // the action.
            Connection.SendPost<object>("/database/code({database})/delegation/code({delegation})", new string[] {@"delegation"}, new IMessage[] {pDelegation}, pData);
        }

        public void Delete(MCode pDelegation)
        {
            Connection.SendDelete<object>("/database/code({database})/delegation/code({delegation})", new string[] {@"delegation"}, new IMessage[] {pDelegation});
        }
    
    }
}
