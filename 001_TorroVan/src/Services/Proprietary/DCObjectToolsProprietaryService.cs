/*
 * Exposes the counting and lookup helpers of IDCObjectToolsService over one Connection by
 * forwarding each call to the like-named static method on DCObjectTools. The caller's argument
 * goes first and the stored connection last. Results, whether MLong counts or lists, are returned
 * as received. Exceptions are not caught, so failures reach the caller unchanged. The connection
 * is the only state and every call shares it.
 */
using System.Collections.Generic;
using TorroVan.Exceptions;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services.API;
using TorroVan.Services;

namespace TorroVan.Services.Proprietary {
    internal class DCObjectToolsProprietaryService : IDCObjectToolsService {
        /// <summary>
        /// The constructor sets this once, and every call uses it; nothing here replaces or closes
        /// it.
        /// </summary>
        private Connection dcc;

        /// <summary>
        /// Accepts any connection, including null, without checking it.
        /// </summary>
        public DCObjectToolsProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }

        /// <summary>
        /// The count methods differ mainly in their input. Most take a single code, while the
        /// concept, entry and link-category counts take a criteria object that is forwarded
        /// unchanged.
        /// </summary>
        public MLong CountConceptUsedInIndexCard(MIndexCardConceptSearchCriteria criteria_)
        {
            return DCObjectTools.CountConceptUsedInIndexCard(criteria_, dcc);
        }

        public MLong CountEntryUsedInIndexCard(MIndexCardAuthorityListEntrySearchCriteria criteria_)
        {
            return DCObjectTools.CountEntryUsedInIndexCard(criteria_, dcc);
        }

        public MLong CountObjectUsedInIndexCard(MCode object_)
        {
            return DCObjectTools.CountObjectUsedInIndexCard(object_, dcc);
        }

        public MLong CountObjectsOfType(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfType(objtype_, dcc);
        }

        public MLong CountObjectsTypesOfClass(MCode objclass_)
        {
            return DCObjectTools.CountObjectsTypesOfClass(objclass_, dcc);
        }

        public MLong CountTasksForObject(MCode object_)
        {
            return DCObjectTools.CountTasksForObject(object_, dcc);
        }

        public MLong CountBarcodesForObject(MCode object_)
        {
            return DCObjectTools.CountBarcodesForObject(object_, dcc);
        }

        public MLong CountObjectsOfTypeReserved(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfTypeReserved(objtype_, dcc);
        }

        public MLong CountObjectsOfTypeWithLink(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfTypeWithLink(objtype_, dcc);
        }

        public MLong CountObjectsOfTypeWithLinkOfCategory(MDCObjectOfTypeWithLinkSearchCriteria criteria_)
        {
            return DCObjectTools.CountObjectsOfTypeWithLinkOfCategory(criteria_, dcc);
        }

        public MLong CountObjectsOfTypeNotified(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfTypeNotified(objtype_, dcc);
        }

        public MLong CountObjectsOfTypeWithMarkups(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfTypeWithMarkups(objtype_, dcc);
        }

        public MLong CountObjectsOfTypeWithBC(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfTypeWithBC(objtype_, dcc);
        }

        public MLong CountObjectsOfTypeWithTasks(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfTypeWithTasks(objtype_, dcc);
        }

        public MLong CountObjectsOfTypeWithSavedQueyData(MCode objtype_)
        {
            return DCObjectTools.CountObjectsOfTypeWithSavedQueyData(objtype_, dcc);
        }

        public MLong CountTLinksOfCategory(MCode category_)
        {
            return DCObjectTools.CountTLinksOfCategory(category_, dcc);
        }

        /// <summary>
        /// Unlike the counts above, these two return lists, passed back exactly as DCObjectTools
        /// returns them.
        /// </summary>
        public IList<MLinkCategoryRule> GetExistingRulesForLinkCategory(MCode category_)
        {
            return DCObjectTools.GetExistingRulesForLinkCategory(category_, dcc);
        }

        public IList<MCode> GetShortcutsForObject(MCode object_) {
            return DCObjectTools.GetShortcutsForObject(object_, dcc);
        }
    }
}
