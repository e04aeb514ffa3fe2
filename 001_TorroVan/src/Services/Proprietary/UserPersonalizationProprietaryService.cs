/*
 * Implements IUserPersonalizationService by forwarding each call to the same-named static method
 * of TorroVan.Services.API.UserPersonalization, with the stored Connection appended last. Results
 * come back unchanged, and the class holds no state beyond that connection.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class UserPersonalizationProprietaryService : IUserPersonalizationService, IService
    {
        private Connection dcc;

        public UserPersonalizationProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MCode Create(MUserPersonalizationKeyCreateData personalizationKey_)
        {
            return TorroVan.Services.API.UserPersonalization.Create(personalizationKey_, dcc);
        }

        public System.Collections.Generic.IList<MUserPersonalizationKeyInfo> Search(MUserPersonalizationKeySearchCriteria criteria_)
        {
            return TorroVan.Services.API.UserPersonalization.Search(criteria_, dcc);
        }

        public MUserPersonalizationKeyInfo Load(MCode tmpthisinstance)
        {
            return TorroVan.Services.API.UserPersonalization.Load(tmpthisinstance, dcc);
        }

        /// <summary>
        /// Update takes an MUserPersonalizationKeyInfo, the same type Load returns, so a loaded
        /// value can be edited and sent back as is.
        /// </summary>
        public void Update(MCode tmpthisinstance, MUserPersonalizationKeyInfo data_)
        {
            TorroVan.Services.API.UserPersonalization.Update(tmpthisinstance, data_, dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            TorroVan.Services.API.UserPersonalization.Delete(tmpthisinstance, dcc);
        }
    }
}
