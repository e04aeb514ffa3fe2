/*
 * Implements IDelegationService as a thin pass-through. Each method calls the static method of the
 * same name on Delegation with its own arguments followed by the stored Connection, and returns
 * that result as is. No state is shared other than the connection, and no call order is imposed
 * here.
 */
using TorroVan.Messages;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;

namespace TorroVan.Services.Proprietary
{
    internal class DelegationProprietaryService : IDelegationService
    {
        /// <summary>
        /// Connection supplied by the constructor and passed to every Delegation call.
        /// </summary>
        private Connection dcc;

        public DelegationProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        public MCode Create(MDelegationData data_)
        {
            return Delegation.Create(data_, this.dcc);
        }

        public IList<MDelegationInfo> Search(MDelegationSearchCriteria criteria_)
        {
            return Delegation.Search(criteria_, this.dcc);
        }

        public MInteger Count(MDelegationSearchCriteria criteria_)
        {
            return Delegation.Count(criteria_, this.dcc);
        }

        public MDelegationInfo Load(MCode delegation_)
        {
            return Delegation.Load(delegation_, this.dcc);
        }

        public IList<MCode> GetAvailableOperatorsForUser(MCode substitute_)
        {
            return Delegation.GetAvailableOperatorsForUser(substitute_, this.dcc);
        }

        public IList<MCode> GetAvailableSubsitutesForUser(MCode operator_)
        {
            return Delegation.GetAvailableSubsitutesForUser(operator_, this.dcc);
        }

        /// <summary>
        /// tmpthisinstance is the MCode of the delegation being changed; Delete takes it the same
        /// way.
        /// </summary>
        public void Update(MCode tmpthisinstance, MDelegationData data_)
        {
            Delegation.Update(tmpthisinstance, data_, this.dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            Delegation.Delete(tmpthisinstance, this.dcc);
        }
    }
}
