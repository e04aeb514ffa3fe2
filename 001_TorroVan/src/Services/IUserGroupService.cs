/*
 * Declares user group operations behind IService. Count and the three searches all take
 * MUserGroupSearchCriteria, so one criteria object can yield a total plus codes, short info or
 * full info. The members that take an MCode tmpthisinstance first update, Desactivate, Reactivate
 * or delete.
 */
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IUserGroupService : IService
    {
        MCode Create(MUserGroupCreateData definition_);
        MInteger Count(MUserGroupSearchCriteria criteria_);
        IList<MCode> SearchCode(MUserGroupSearchCriteria criteria_);
        IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria criteria_);
        IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria criteria_);
        MUserGroupInfo Load(MCode usergroup_);
        void Update(MCode tmpthisinstance, MUserGroupUpdateData data_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
