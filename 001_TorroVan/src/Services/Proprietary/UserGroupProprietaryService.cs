/*
 * Implements IUserGroupService by forwarding every call to the matching static method of
 * TorroVan.Services.API.UserGroup. Each call gets the caller's arguments followed by the
 * Connection stored at construction. Nothing is cached or checked locally, and results come back
 * exactly as the API returns them.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class UserGroupProprietaryService : IUserGroupService, IService
    {
        /// <summary>
        /// Held for the life of the instance and appended to every API call.
        /// </summary>
        private Connection dcc;

        public UserGroupProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MCode Create(MUserGroupCreateData definition_)
        {
            return TorroVan.Services.API.UserGroup.Create(definition_, dcc);
        }

        public MInteger Count(MUserGroupSearchCriteria criteria_)
        {
            return TorroVan.Services.API.UserGroup.Count(criteria_, dcc);
        }

        /// <summary>
        /// SearchCode, SearchShortInfo and SearchInfo accept the same MUserGroupSearchCriteria as
        /// Count and differ only in the result shape: codes, short info or full info. One criteria
        /// object can be reused across all four.
        /// </summary>
        public System.Collections.Generic.IList<MCode> SearchCode(MUserGroupSearchCriteria criteria_)
        {
            return TorroVan.Services.API.UserGroup.SearchCode(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria criteria_)
        {
            return TorroVan.Services.API.UserGroup.SearchShortInfo(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria criteria_)
        {
            return TorroVan.Services.API.UserGroup.SearchInfo(criteria_, dcc);
        }

        public MUserGroupInfo Load(MCode usergroup_)
        {
            return TorroVan.Services.API.UserGroup.Load(usergroup_, dcc);
        }

        /// <summary>
        /// Update takes MUserGroupUpdateData, a different type from the MUserGroupCreateData used
        /// by Create.
        /// </summary>
        public void Update(MCode tmpthisinstance, MUserGroupUpdateData data_)
        {
            TorroVan.Services.API.UserGroup.Update(tmpthisinstance, data_, dcc);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.UserGroup.Desactivate(tmpthisinstance, dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.UserGroup.Reactivate(tmpthisinstance, dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            TorroVan.Services.API.UserGroup.Delete(tmpthisinstance, dcc);
        }
    }
}
