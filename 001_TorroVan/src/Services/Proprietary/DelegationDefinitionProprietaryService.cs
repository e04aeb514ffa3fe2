/*
 * Exposes delegation-definition operations through IDelegationDefinitionService by forwarding
 * every call to the static DelegationDefinition helper, with the Connection given at construction
 * added as the last argument. The class keeps no state besides that connection and does no
 * checking of its own. It returns each helper result unchanged, so null or invalid arguments reach
 * DelegationDefinition exactly as passed.
 */
using TorroVan.Messages;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;

namespace TorroVan.Services.Proprietary
{
    internal class DelegationDefinitionProprietaryService : IDelegationDefinitionService
    {
        /// <summary>
        /// Connection shared by every call; it is set once by the constructor and never replaced,
        /// so all operations of one instance go through the same connection.
        /// </summary>
        private Connection dcc;

        public DelegationDefinitionProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        public MCode Create(MDelegationDefinitionCreateData delegationDefinition_)
        {
            return DelegationDefinition.Create(delegationDefinition_, this.dcc);
        }

        public IList<MDelegationDefinitionInfo> Search(MDelegationDefinitionSearchCriteria criteria_)
        {
            return DelegationDefinition.Search(criteria_, this.dcc);
        }

        public MInteger Count(MDelegationDefinitionSearchCriteria criteria_)
        {
            return DelegationDefinition.Count(criteria_, this.dcc);
        }

        public MDelegationDefinitionInfo Load(MCode delegationdefinition_)
        {
            return DelegationDefinition.Load(delegationdefinition_, this.dcc);
        }

        public IList<MCode> GetAvailableOperatorsForSupervisor(MCode supervisor_)
        {
            return DelegationDefinition.GetAvailableOperatorsForSupervisor(supervisor_, this.dcc);
        }

        public IList<MCode> GetAvailableSubstitutesForSupervisor(MDelegationDefinitionSubstituteData data_)
        {
            return DelegationDefinition.GetAvailableSubstitutesForSupervisor(data_, this.dcc);
        }

        /// <summary>
        /// The MCode in tmpthisinstance selects the existing definition to act on; Desactivate,
        /// Reactivate and Delete below take it the same way.
        /// </summary>
        public void Update(MCode tmpthisinstance, MDelegationDefinitionData definition_)
        {
            DelegationDefinition.Update(tmpthisinstance, definition_, this.dcc);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            DelegationDefinition.Desactivate(tmpthisinstance, this.dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            DelegationDefinition.Reactivate(tmpthisinstance, this.dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            DelegationDefinition.Delete(tmpthisinstance, this.dcc);
        }
    }
}
