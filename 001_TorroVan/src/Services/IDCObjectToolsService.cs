using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to count instance of a given type
*  \note Build on 18/12/2018 from version 9.0.120 of the specifications
**/
	public interface IDCObjectToolsService : IService
  {

    /**
    *  \brief Counts instances
    *  \see MIndexCardConceptSearchCriteria for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountConceptUsedInIndexCard(MIndexCardConceptSearchCriteria criteria_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    *  \see MIndexCardAuthorityListEntrySearchCriteria for more infos
    **/
    MLong CountEntryUsedInIndexCard(MIndexCardAuthorityListEntrySearchCriteria criteria_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectUsedInIndexCard(MCode object_);


    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfType(MCode objtype_);


    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsTypesOfClass(MCode objclass_);


    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountTasksForObject(MCode object_);


    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountBarcodesForObject(MCode object_);


    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeReserved(MCode objtype_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeWithLink(MCode objtype_);
    
    /**
    *  \brief Counts instances
    *  \see MDCObjectOfTypeWithLinkSearchCriteria for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeWithLinkOfCategory(MDCObjectOfTypeWithLinkSearchCriteria criteria_); //instances (not links) with at least one TLink of given category
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeNotified(MCode objtype_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeWithMarkups(MCode objtype_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeWithBC(MCode objtype_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeWithTasks(MCode objtype_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountObjectsOfTypeWithSavedQueyData(MCode objtype_);
    
    /**
    *  \brief Counts instances
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MLong CountTLinksOfCategory(MCode category_);
    


    /**
    *  \brief Get list of existing link category rule for the given list
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MLinkCategoryRule> GetExistingRulesForLinkCategory(MCode category_);
    
    /**
    *  \brief Get the list of Shortcuts pointing to an objet
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCode> GetShortcutsForObject(MCode object_);
  } // end of interface TorroVan.Services.IDCObjectToolsService

} // end of namespace TorroVan.Services
