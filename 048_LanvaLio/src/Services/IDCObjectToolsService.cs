using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;


namespace LanvaLio.Services
{
	/// <summary>
	/// This service gathers functions which are targeted to an object but don't belong to a focused typed object
	/// </summary>
	public interface IDCObjectToolsService : IService
	{
		#region "Synchronous methods"
		#region "Reference"
		/// <summary>
		/// Counts index card concept used in an index card concept search criteria 
		/// </summary>
		/// <param name="pCriteria">index card concept search criteria</param>
		/// <returns>number of occurrence in index card of the concept</returns>
		MLong CountConceptUsedInIndexCard (MIndexCardConceptSearchCriteria pCriteria);
		
		
		/// <summary>
		/// Counts entries used in an index card
		/// </summary>
		/// <param name="pCriteria">index card entry search criteria</param>
		/// <returns>number of occurrence in index card of the entry</returns>
		MLong CountEntryUsedInIndexCard (MIndexCardAuthorityListEntrySearchCriteria pCriteria);
		
	
		/// <summary>
		/// Counts occurrence of object in index card (searching in attributes as well as element of multivalues)
		/// </summary>
		/// <param name="pObject">searched object</param>
		/// <returns>number of occurrence in index card of the object</returns>
		MLong CountObjectUsedInIndexCard (MCode pObject);
		
		#endregion

		#region "Technical"

		/// <summary>
		/// Counts the number of objects of a given digital object type
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of Digital Objects of given type</returns>
		MLong CountObjectsOfType (MCode pObjtype);

		
		/// <summary>
		/// counts digital object type of a given digital object class : rude object digital type and its descendant
		/// </summary>
		/// <param name="pObjclass">digital object class</param>
		/// <returns>number of object of this class</returns>
		MLong CountObjectsTypesOfClass (MCode pObjclass);

		
		/// <summary>
		/// Counts the number of tasks for the given object.
		/// </summary>
		/// <param name="pObject">Digital Object Identifier</param>
		/// <returns>Number of task for the object</returns>
		MLong CountTasksForObject (MCode pObject);
		
		
		/// <summary>
		/// Count the number of barcode of an object
		/// </summary>
		/// <param name="pObject">identifier of a digital object</param>
		/// <returns>number of barcode of this object</returns>
		MLong CountBarcodesForObject (MCode pObject);
		
		
		/// <summary>
		/// Count the number of objects automatic identifier use for a digital object type
		/// </summary>
		/// <param name="pObjtype">Identifier of the digital object type</param>
		/// <returns>Number of object count using automatic identifier</returns>
		MLong CountObjectsOfTypeReserved (MCode pObjtype);
		
		#endregion

		#region "Link"
		
		/// <summary>
		/// Counts the object of a type which have an object link for access
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object of given type with object links</returns>
		MLong CountObjectsOfTypeWithLink (MCode pObjtype);

		
		/// <summary>
		/// Counts the object of a based on a search criteria which have an object link of a category
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>Number of digital object of given type with object links of a category</returns>
		MLong CountObjectsOfTypeWithLinkOfCategory(MDCObjectOfTypeWithLinkSearchCriteria pCriteria);
		
		
		/// <summary>
		/// Counts the number of Object for a given DOT IDs which have a notification
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object</returns>
		MLong CountObjectsOfTypeNotified (MCode pObjtype);

		
		/// <summary>
		/// Counts the Digital objects with a markup for a given DOT IDs
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object with markup</returns>
		MLong CountObjectsOfTypeWithMarkups (MCode pObjtype);

		
		/// <summary>
		/// Counts the number of Object for a given DOT IDs without barcode
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of object without barcode</returns>
		MLong CountObjectsOfTypeWithBC (MCode pObjtype);

		
		/// <summary>
		/// Counts the Digital Objects without of a given digital object type IDs which have a task
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of Digital Objects without task</returns>
		MLong CountObjectsOfTypeWithTasks (MCode pObjtype);

		
		/// <summary>
		/// Count the digital object with saved query data for a given single DOT
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object</returns>
		MLong CountObjectsOfTypeWithSavedQueyData (MCode pObjtype);
		#endregion

		#region "Thesaurus link" 
	
		/// <summary>
		/// Count the number of thesaurus links of a category which have one originator
		/// </summary>
		/// <param name="pCategory">Link thesaurus category</param>
		/// <returns>Number of thesaurus links</returns>
		MLong CountTLinksOfCategory (MCode pCategory);
		
		#endregion

        #region "link"
		/// <summary>
		/// Gets the existing rules for a link category
		/// </summary>
		/// <param name="pCategory">link category</param>
		/// <returns>existing link category rule</returns>
		IList <MLinkCategoryRule> GetExistingRulesForLinkCategory (MCode pCategory);		

		#endregion
		
		#region "Shortcut"
		
		/// <summary>
		/// Computes the distinct shortcut for an object. The list may contain duplicate shortcut for the same object.
		/// </summary>
		/// <param name="pObject">Object identifier</param>
		IList<MCode> GetShortcutsForObject (MCode pObject);
		
		#endregion
		#endregion
		
		#region Asynchronous methods

		#region "Reference"
		/// <summary>
		/// Counts index card concept used in an index card concept search criteria 
		/// </summary>
		/// <param name="pCriteria">index card concept search criteria</param>
		/// <returns>number of occurrence in index card of the concept</returns>
		Task<MLong> CountConceptUsedInIndexCardAsync(MIndexCardConceptSearchCriteria pCriteria);
		
		
		/// <summary>
		/// Counts entries used in an index card
		/// </summary>
		/// <param name="pCriteria">index card entry search criteria</param>
		/// <returns>number of occurrence in index card of the entry</returns>
		Task<MLong> CountEntryUsedInIndexCardAsync(MIndexCardAuthorityListEntrySearchCriteria pCriteria);
		
	
		/// <summary>
		/// Counts occurrence of object in index card (searching in attributes as well as element of multivalues)
		/// </summary>
		/// <param name="pObject">searched object</param>
		/// <returns>number of occurrence in index card of the object</returns>
		Task<MLong> CountObjectUsedInIndexCardAsync(MCode pObject);
		
		#endregion

		#region "Technical"

		/// <summary>
		/// Counts the number of objects of a given digital object type
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of Digital Objects of given type</returns>
		Task<MLong> CountObjectsOfTypeAsync(MCode pObjtype);

		
		/// <summary>
		/// counts digital object type of a given digital object class : rude object digital type and its descendant
		/// </summary>
		/// <param name="pObjclass">digital object class</param>
		/// <returns>number of object of this class</returns>
		Task<MLong> CountObjectsTypesOfClassAsync(MCode pObjclass);

		
		/// <summary>
		/// Counts the number of tasks for the given object.
		/// </summary>
		/// <param name="pObject">Digital Object Identifier</param>
		/// <returns>Number of task for the object</returns>
		Task<MLong> CountTasksForObjectAsync(MCode pObject);
		
		
		/// <summary>
		/// Count the number of barcode of an object
		/// </summary>
		/// <param name="pObject">identifier of a digital object</param>
		/// <returns>number of barcode of this object</returns>
		Task<MLong> CountBarcodesForObjectAsync(MCode pObject);
		
		
		/// <summary>
		/// Count the number of objects automatic identifier use for a digital object type
		/// </summary>
		/// <param name="pObjtype">Identifier of the digital object type</param>
		/// <returns>Number of object count using automatic identifier</returns>
		Task<MLong> CountObjectsOfTypeReservedAsync(MCode pObjtype);
		
		#endregion

		#region "Link"
		
		/// <summary>
		/// Counts the object of a type which have an object link for access
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object of given type with object links</returns>
		Task<MLong> CountObjectsOfTypeWithLinkAsync(MCode pObjtype);

		
		/// <summary>
		/// Counts the object of a type which have an object link of a category for access
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>Number of digital object of given type with object links</returns>
		Task<MLong> CountObjectsOfTypeWithLinkOfCategoryAsync(MDCObjectOfTypeWithLinkSearchCriteria pCriteria);
		
		
		/// <summary>
		/// Counts the number of Object for a given DOT IDs which have a notification
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object</returns>
		Task<MLong> CountObjectsOfTypeNotifiedAsync(MCode pObjtype);

		
		/// <summary>
		/// Counts the Digital objects with a markup for a given DOT IDs
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object with markup</returns>
		Task<MLong> CountObjectsOfTypeWithMarkupsAsync(MCode pObjtype);

		
		/// <summary>
		/// Counts the number of Object for a given DOT IDs without barcode
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of object without barcode</returns>
		Task<MLong> CountObjectsOfTypeWithBCAsync(MCode pObjtype);

		
		/// <summary>
		/// Counts the Digital Objects without of a given digital object type IDs which have a task
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of Digital Objects without task</returns>
		Task<MLong> CountObjectsOfTypeWithTasksAsync(MCode pObjtype);

		
		/// <summary>
		/// Count the digital object with saved query data for a given single DOT
		/// </summary>
		/// <param name="pObjtype">Digital Object Type Identifier</param>
		/// <returns>Number of digital object</returns>
		Task<MLong> CountObjectsOfTypeWithSavedQueyDataAsync(MCode pObjtype);
		#endregion

		#region "Thesaurus link" 
	
		
		/// <summary>
		/// Count the number of thesaurus links of a category which have one originator
		/// </summary>
		/// <param name="pCategory">Link thesaurus category</param>
		/// <returns>Number of thesaurus links</returns>
		Task<MLong> CountTLinksOfCategoryAsync(MCode pCategory);

		#endregion

        #region "link"

		/// <summary>
		/// Gets the existing rules for a link category
		/// </summary>
		/// <param name="pCategory">link category</param>
		/// <returns>existing link category rule</returns>
		Task<IList <MLinkCategoryRule>> GetExistingRulesForLinkCategoryAsync (MCode pCategory);
		#endregion
		
		#region "Shortcuts"

		/// <summary>
		/// Computes the distinct shortcut for an object. The list may contain duplicate shortcut for the same object.
		/// </summary>
		/// <param name="pObject">Object identifier</param>
		Task<IList<MCode>> GetShortcutsForObjectAsync (MCode pObject);

		
		#endregion
		#endregion
	}
}
