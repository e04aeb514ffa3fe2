/*
 * Declares personalization key operations behind IService with no Count member. Load, Update and
 * Delete all take tmpthisinstance, and Update receives a full MUserPersonalizationKeyInfo rather
 * than a separate data message.
 */
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IUserPersonalizationService : IService
    {
        MCode Create(MUserPersonalizationKeyCreateData personalizationKey_);
        IList<MUserPersonalizationKeyInfo> Search(MUserPersonalizationKeySearchCriteria criteria_);
        MUserPersonalizationKeyInfo Load(MCode tmpthisinstance);
        void Update(MCode tmpthisinstance, MUserPersonalizationKeyInfo data_);
        void Delete(MCode tmpthisinstance);
    }
}
