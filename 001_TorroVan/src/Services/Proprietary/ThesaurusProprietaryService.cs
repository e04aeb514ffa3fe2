/*
 * Implements IThesaurusService as a pass-through. Every method calls the like-named static method
 * of TorroVan.Services.API.Thesaurus with its own arguments followed by the Connection stored by
 * the constructor, and returns whatever that call returns. The class keeps no other state, so call
 * order and results depend on the API layer and the connection.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class ThesaurusProprietaryService : IThesaurusService, IService
    {
        /// <summary>
        /// Set once by the constructor and appended as the last argument of every API call below.
        /// </summary>
        private Connection dcc;

        public ThesaurusProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MCode Create(MThesaurusCreateData thesaurus_)
        {
            return TorroVan.Services.API.Thesaurus.Create(thesaurus_, dcc);
        }

        public MInteger Count(MThesaurusSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Thesaurus.Count(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MThesaurusShortInfo> SearchShortInfo(MThesaurusSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Thesaurus.SearchShortInfo(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MThesaurusInfo> Search(MThesaurusSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Thesaurus.Search(criteria_, dcc);
        }

        public MThesaurusInfo Load(MCode thesaurus_)
        {
            return TorroVan.Services.API.Thesaurus.Load(thesaurus_, dcc);
        }

        /// <summary>
        /// The MCode comes first, the data second and the connection last, mirroring the order of
        /// the API method's parameters.
        /// </summary>
        public void Update(MCode tmpthisinstance, MThesaurusData data_)
        {
            TorroVan.Services.API.Thesaurus.Update(tmpthisinstance, data_, dcc);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.Thesaurus.Desactivate(tmpthisinstance, dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.Thesaurus.Reactivate(tmpthisinstance, dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            TorroVan.Services.API.Thesaurus.Delete(tmpthisinstance, dcc);
        }
    }
}
