using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Read-only counting helpers over DC objects, object types, links and index card usage. They
    /// return MLong rather than the MInteger used by the Count members of the other services. Most
    /// state that they can run in any state, and several summaries describe them as requiring no
    /// right, although GetExistingRulesForLinkCategory lists both "Read" and no right. Members
    /// documented as spanning all databases and machines cannot be used to target precise items.
    /// </summary>
    public interface IDCObjectToolsService : IService
    {
        #region Counting information of linked elements
        
        /// <summary>
        /// Counts index card that use the given concept.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountConceptUsedInIndexCard(MIndexCardConceptSearchCriteria criteria_);

        /// <summary>
        /// Counts index card that use the given entry.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountEntryUsedInIndexCard(MIndexCardAuthorityListEntrySearchCriteria criteria_);

        /// <summary>
        /// Count objects that use the given object.
        ///
        /// This service can be used in any state.
        ///
        /// This service requires no right at time but it will be necessary to have the right : "Reach" possibly with new rules concerning author.
        /// 
        /// This service will require a user.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <param name="object_">The object as linked value.</param>
        MLong CountObjectUsedInIndexCard(MCode object_);

        /// <summary>
        /// Counts objects of a given object type.
        ///
        /// This service can be used in any state. No required right.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        ///
        /// </summary>
        MLong CountObjectsOfType(MCode objtype_);
        /// <summary>
        /// Counts objects of a given object class.
        ///
        /// This service can be used in any state. No required right.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        ///
        /// </summary>
        MLong CountObjectsTypesOfClass(MCode objclass_);
        
        /// <summary>
        /// Count tasks for an DC object
        ///
        /// This service can be used in any state.
        ///
        /// This service requires no rights.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountTasksForObject(MCode object_);

        /// <summary>
        /// Counts barcodes.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountBarcodesForObject(MCode object_);

        /// <summary>
        /// Counts objects of given type with read reservation.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeReserved(MCode objtype_);

        /// <summary>
        /// Counts objects of given type with link.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeWithLink(MCode objtype_);

        /// <summary>
        /// Counts objects of given type with link of category.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeWithLinkOfCategory(MDCObjectOfTypeWithLinkSearchCriteria criteria_);

        /// <summary>
        /// Count objects of given object types with subscriptions.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeNotified(MCode objtype_);

        /// <summary>
        /// Count objects of given type with note.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeWithMarkups(MCode objtype_);

        /// <summary>
        /// Count objects of given type with binary content.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeWithBC(MCode objtype_);

        /// <summary>
        /// Count objects of given type with tasks. 
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeWithTasks(MCode objtype_);

        /// <summary>
        /// Count objects of given type that are saved queries.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MLong CountObjectsOfTypeWithSavedQueyData(MCode objtype_);

        /// <summary>
        /// Count typed links of a given category.
        ///
        /// This service span all dabases, machines so that you can't use it to target precise items. No required right.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        ///
        /// </summary>
        MLong CountTLinksOfCategory(MCode category_);

        /// <summary>
        /// Return the link multiplicity rules of a given link category.
        ///
        /// This service span all dabases, machines so that you can't use it to target precise items. No required right.
        ///
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.5.x.
        ///
        /// This service can be used in any state. No required right.
        ///
        /// </summary>
        IList<MLinkCategoryRule> GetExistingRulesForLinkCategory(MCode category_);

        #endregion

        /// <summary>
        /// Get the path of an object as path of another object.
        ///
        /// This service can be used in any state. No required right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of ID of DC objects</returns>
        IList<MCode> GetShortcutsForObject(MCode object_);
    }
}
