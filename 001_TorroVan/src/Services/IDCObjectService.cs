using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
	/**
	*  \ingroup Service
	*  \brief Service enabling to read and maintain documents
	*  \note Build on 08/03/2017 from version 9.0.120 of the specifications
	**/
	public interface IDCObjectService : IService
	{
		/// <summary>
		/// Returns the code of the root object. CreatePath must be called on this object, so
		/// callers fetch it here before building a path.
		/// </summary>
		MCode GetRoot();
		/// <summary>
		/// Returns the code of the Home object. CreatePath raises HOME_ACCESS_DENIED when no query
		/// tree Write access is granted on it.
		/// </summary>
		MCode GetHome();
		/// <summary>
		/// Returns the code of the object that holds the predefined saved queries, as an MCode like
		/// GetRoot and GetHome.
		/// </summary>
		MCode GetPredefinedSavedQueries();	//MCode since version 9.4.100

    
    /**
    *  \brief Creates the needed missing objects on path creation
    *  \see MDCObjectBaseCreateData for more infos
    **/
		MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData definition_);


    /**
    *  \brief Adds a new document in the database
    *  \see MDCObjectCreateData for more infos
    *  \exception OBJECT_HIERARCHY_MISMATCH
    *  \exception OBJECT_TYPE_MISMATCH
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception START_EVENT_NOT_FOUND if lifecycle management is enabled
    *  \exception INCONSISTENT_INDEX_CARD if lifecycle management is disabled and index card is not entirely filled (required)
    **/
		MCode Create(MDCObjectCreateData definition_);
		
    /**
    *  \brief Creates the needed missing objects on path creation
    *  \see MDCObjectBaseCreateData for more infos
    **/
		MCode CreateBasedOnCut(MDCObjectCreateData definition_);

    /**
    *  \brief Creates the needed missing objects on path creation
    *  \see MDCObjectBaseCreateData for more infos
    **/
		MCode CreateBasedOnMerge(MDCObjectCreateData definition_);

    /**
    *  \brief Computes the number of objects that have index card values equal to criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MDCObjectUnifiedSearchCriteria for more infos
    **/
		MInteger Count(MDCObjectUnifiedSearchCriteria criteria_);
		
		/// <summary>
		/// The Search family below all take the same unified criteria and differ only in how much
		/// each hit carries, from bare codes up to full info. Pick the lightest form the caller
		/// needs, since Count is capped by LanguageManager::MaxResultsCount and these searches are
		/// likely bound the same way.
		/// </summary>
		MDCObjectSearchResultsId SearchId(MDCObjectUnifiedSearchCriteria criteria_);

    MDCObjectSearchResultsShortInfo SearchShortInfo(MDCObjectUnifiedSearchCriteria criteria_);

    MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(MDCObjectUnifiedSearchCriteria criteria_);

    MDCObjectSearchResultsInfo Search(MDCObjectUnifiedSearchCriteria criteria_);

    MDCObjectSearchResultsFullInfo SearchFullInfo(MDCObjectUnifiedSearchCriteria criteria_);

    /// <summary>
    /// The SearchPath variants mirror the unified searches above but select objects by path
    /// criteria. Each returns the same result shape as its unified counterpart.
    /// </summary>
    MDCObjectSearchResultsId SearchPathId(MDCObjectPathSearchCriteria criteria_);

    MDCObjectSearchResultsShortInfo SearchPathShortInfo(MDCObjectPathSearchCriteria criteria_);

    MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(MDCObjectPathSearchCriteria criteria_);

    MDCObjectSearchResultsInfo SearchPathInfo(MDCObjectPathSearchCriteria criteria_);

    MDCObjectSearchResultsFullInfo SearchPathFullInfo(MDCObjectPathSearchCriteria criteria_);


    /**
    *  \brief Searches short info on parents
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    **/
    IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode child_);
    
    /// <summary>
    /// Free-text search returning short info per match. SearchFullInfoFromString runs the same
    /// search but returns full info for each match.
    /// </summary>
    IList<MDCObjectShortInfo> SearchShortInfoFromString(MString text_);
    IList<MDCObjectFullInfo> SearchFullInfoFromString(MString text_);

    
    /// <summary>
    /// Returns the distinct values available for grouping under the given criteria. SearchGroupTree
    /// returns them as a nested tree of nodes.
    /// </summary>
    IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria criteria_);

    IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria criteria_);
		/**
		*  \brief Searches replacements
		*  \exception OCCURENCE_NOT_FOUND
		**/
		IList<MCode> SearchIdOfReplacements(MCode dcobject_);

    /**
    *  \brief Loads short document infos
    *  \see MDCObjectShortInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
		MDCObjectShortInfo LoadShortInfo(MCode dcobject_);

    /**
    *  \brief Loads document infos
    *  \see MDCObjectInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
		MDCObjectInfo Load(MCode dcobject_);

    /**
    *  \brief Loads document index card infos
    *  \see MDCObjectIndexCardInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
		MDCObjectIndexCardInfo LoadIndexCardInfo(MCode dcobject_);

    /**
    *  \brief Loads document infos
    *  \see MDCObjectFullInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
		MDCObjectFullInfo LoadFullInfo(MCode dcobject_);

    /**
    *  \brief Resolves path
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCode> ResolvePath(MDCObjectPath path_);
    
    /**
    *  \brief Creates path given an incomplete path
    *  \note This method must be called on root object
    *  \exception HOME_ACCESS_DENIED if no query tree Write access has been granted on Home
    *  \see MDCObjectPathCreateData
    **/
    IList<MCode> CreatePath(MDCObjectPathCreateData pathToCreate_);


		/**
		*  \brief Updates the object type index model based on the context
		**/
		MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectContextUpdateIndexModelData data_);
		
		/**
		*  \brief Asks the related object to a LTA Server to be restored
		**/
		void AskLTARestore(MLTARestoreData restoreData_);


		/**
		*  \brief Evaluates expression
		**/
		MString EvaluateExpression(MDCObjectExpressionEvaluationData data_);
		
		
		/**
		*  \brief Call viewer script
		**/
		MViewerScriptResult CallViewerScript(MDCObjectInfo objectInfo_);
		


    /**
    *  \brief Reserves the document instance, modifications by others are forbidden from now
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \exception OCCURENCE_NOT_FOUND
    *  \details If the lifecycle management is enable, the document will not be seen by other users until the action is undone.
    *  \see #Unreserve
    **/
		void Reserve(MCode tmpthisinstance);


		/**
		*  \brief Undoes the reservation, modifications by others are permitted from now
		*  \exception DCOBJECT_RESERVED_BY_OTHERS
		*  \exception OCCURENCE_NOT_FOUND
		*  \see #Reserve
		**/
		void Unreserve(MCode tmpthisinstance);

		
    /**
    *  \brief Copies the document instance
    *  \see MDCObjectPosition for more infos
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception OBJECT_TYPE_MISMATCH
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \return new created instance code
    *  \details If not defined in the position arguments, ordering fields are specifically handled for the new instance: such as FileCode
    **/
		MCode Copy(MCode tmpthisinstance, MDCObjectPosition position_);

    /**
    *  \brief Moves the document instance
    *  \see MDCObjectPosition for more infos
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception OBJECT_TYPE_MISMATCH
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \exception RESERVED_FEATURE if object type has moving feature disabled
    **/
		void Move(MCode tmpthisinstance, MDCObjectPosition position_);
		
		/**
		*  \brief Delete a document
		*  \exception DCOBJECT_RESERVED_BY_OTHERS
		*  \exception OCCURENCE_NOT_FOUND
		*  \exception RECYCLECODE_NOT_FOUND if lifecycle management is enabled
		**/
		void LogicalDelete(MCode tmpthisinstance);	//requires event with target state on recycle bin
		/**
		*  \brief Undelete a document
		*  \exception DCOBJECT_RESERVED_BY_OTHERS
		*  \exception OCCURENCE_NOT_FOUND
    *  \exception RECYCLECODE_NOT_FOUND if lifecycle management is enabled
		**/
		void LogicalUndelete(MCode tmpthisinstance);	//requires event with target state on recycle bin

		/**
		*  \brief Deletes a document
		*  \note This method actually deletes a document (or puts it in a "physical" recycle bin)
		*  \exception DCOBJECT_RESERVED_BY_OTHERS
		*  \exception OCCURENCE_NOT_FOUND
		*  \exception RECYCLECODE_NOT_FOUND
		**/
		void Delete(MCode tmpthisinstance);




		/**
		*  \brief Deletes a document
		*  \note This method actually deletes a document (or puts it in a "privilege" recycle bin)
		*  \exception DCOBJECT_RESERVED_BY_OTHERS
		*  \exception OCCURENCE_NOT_FOUND
		*  \exception RECYCLECODE_NOT_FOUND
		**/
		void PrivilegeDelete(MCode tmpthisinstance, MDCObjectPrivilegeDeleteData reason_);


    
    /**
    *  \brief Apply an event on a document, if lifecycle is enabled
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception EVENT_NOT_FOUND if lifecycle management is enabled
    **/
    void ApplyEvent(MCode tmpthisinstance, MFSMEventInstance eventInstance_);
		
		/**
		*  \brief Lists available events
		*  \exception OCCURENCE_NOT_FOUND
		*  \exception EVENT_NOT_FOUND if lifecycle management is enabled
		**/
		IList<MCode> ListAvailableEvents(MCode tmpthisinstance);





    
    /**
    *  \brief Modifies document instance order by assigning the id to the order field
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    **/
		void ReorderChildren(MCode tmpthisinstance, MCodeList ids_);



    /**
    *  \brief Modifies document instance properties
    *  \see MDCObjectUpdateData for more infos
    *  \exception EMPTY_PROPERTIES_NOT_SUPPORTED
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \exception OBJECT_TYPE_IMMUTABLE
    *  \exception OCCURENCE_NOT_FOUND
    **/
		void Update(MCode tmpthisinstance, MDCObjectUpdateData updateData_);


    /**
    *  \brief Modifies document instance type & subtype
    *  \see MDCObjectTransformationData for more infos
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \exception OCCURENCE_NOT_FOUND
    **/
		void Transform(MCode tmpthisinstance, MDCObjectTransformationData definition_);


    /**
    *  \brief Modifies document instance base properties
    *  \see MDCObjectBaseProperties for more infos
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \exception OBJECT_TYPE_IMMUTABLE
    *  \exception OCCURENCE_NOT_FOUND
    *  \warning if the user does not have read, write privileges anymore a DC_OBJECT_READ_DENIED exception is
    *  \warning thrown (for read-only) and the object will "disappears" until the user changes his request
    *  \warning The original label is changed and the labels of the other languages are reset
    **/
		void UpdateBaseProperties(MCode tmpthisinstance, MDCObjectBaseProperties props_);


    /**
    *  \brief Modifies document index card instance retention information
    *  \see MDCObjectRetentionDataUpdate for more infos
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \exception OBJECT_TYPE_IMMUTABLE
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception INVALID_RETENTIONDATA_RULE if modifications are not correct with the retention policy (eg: delog during final retention)
    *  \warning The computation of the RetentionEndDate follow the ruleset
    **/
		void UpdateRetention(MCode tmpthisinstance, MDCObjectRetentionDataUpdate retentionData_);

    /**
    *  \brief Modifies document index card instance
    *  \see MIndexCard for more infos
    *  \see MDCObjectSecurityData for more infos about accesslevel
    *  \warning The values must be within instance type indexmodel
    *  \warning A mandatory index must be present (with value) for each type
    *  \exception OCCURENCE_NOT_FOUND
    **/
		void UpdateIndexCard(MCode tmpthisinstance, MIndexCard card_);

    /**
    *  \brief Modifies document index card instance
    *  \exception OCCURENCE_NOT_FOUND
    **/
		void UpdateIndexCardPart(MCode tmpthisinstance, MIndexCard card_);
    

    /**
    *  \brief Modifies document instance security information
    *  \exception OBJECT_TYPE_IMMUTABLE
    *  \exception DCOBJECT_RESERVED_BY_OTHERS
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception INVALID_CHECKSUM if checksum is always valid and document accesslevel is evolving
    *  \exception ELECTRONIC_SECURITY_DENIED if link does not comply with document type rules
    **/
		void UpdateSecurity(MCode tmpthisinstance, MDCObjectSecurityDataUpdate securityUpdate_);


		/**
		*  \brief Replaces document instance by another one
		*  \exception OBJECT_TYPE_MISMATCH
		*  \exception OCCURENCE_NOT_FOUND
		*  \exception DCOBJECT_RESERVED_BY_OTHERS
		*  \exception REPLACEMENT_NOT_IN_EXPECTED_STATE
		**/
		void Replace(MCode tmpthisinstance, MCode replacement_);




		/// <summary>
		/// Note operations are all addressed by the owning document plus a note code. The note code
		/// is only meaningful together with that document.
		/// </summary>
		MDCObjectNoteInfo CreateNote(MCode tmpthisinstance, MDCObjectNoteCreateData data_);
		MDCObjectNoteInfo UpdateNote(MCode tmpthisinstance, MCode noteId_, MDCObjectNoteUpdateData data_);
		IList<MDCObjectNoteInfo> SearchNoteInfo(MCode tmpthisinstance);
		MDCObjectNoteInfo LoadNoteInfo(MCode tmpthisinstance, MCode noteId_);
		BinaryData DownloadNote(MCode tmpthisinstance, MCode noteId_);
		void DeleteNote(MCode tmpthisinstance, MCode noteId_);



    /**
    *  \brief Returns the associated links informations
    *  \exception OCCURENCE_NOT_FOUND
    **/
		IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode tmpthisinstance);
		/// <summary>
		/// Adds a link described by linkData_. DeleteLink takes the same create-data shape, so the
		/// link to remove is identified by its content and not by a separate code.
		/// </summary>
		void AddLink(MCode tmpthisinstance, MDCObjectLinkCreateData linkData_);
		void DeleteLink(MCode tmpthisinstance, MDCObjectLinkCreateData linkData_);



		/// <summary>
		/// Version operations are addressed by the document plus a version code. SearchVersionInfo
		/// returns a single info object, unlike SearchNoteInfo and SearchRenditionInfo, which
		/// return lists.
		/// </summary>
		MDCObjectVersionInfo CreateVersion(MCode tmpthisinstance, MDCObjectVersionCreateData data_);
		MDCObjectVersionInfo UpdateVersion(MCode tmpthisinstance, MCode version_, MDCObjectVersionUpdateData data_);
		MDCObjectVersionInfo SearchVersionInfo(MCode tmpthisinstance);
		MDCObjectVersionInfo LoadVersionInfo(MCode tmpthisinstance, MCode version_);
		BinaryData DownloadVersion(MCode tmpthisinstance, MCode version_);
		void DeleteVersion(MCode tmpthisinstance, MCode version_);

		/// <summary>
		/// Rendition operations are addressed by the document plus a rendition code, following the
		/// same shape as the note and version operations.
		/// </summary>
		MDCObjectRenditionInfo CreateRendition(MCode tmpthisinstance, MDCObjectRenditionCreateData data_);
		MDCObjectRenditionInfo UpdateRendition(MCode tmpthisinstance, MCode rendition_, MDCObjectRenditionUpdateData data_);
		IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode tmpthisinstance);
		MDCObjectRenditionInfo LoadRenditionInfo(MCode tmpthisinstance, MCode rendition_);
		BinaryData DownloadRendition(MCode tmpthisinstance, MCode rendition_);
		void DeleteRendition(MCode tmpthisinstance, MCode rendition_);





    /**
    *  \brief Marks the document as read
    *  \exception OCCURENCE_NOT_FOUND
    **/
		void MarkAsRead(MCode tmpthisinstance);
		
    /**
    *  \brief Subscribes the document
    *  \exception OCCURENCE_NOT_FOUND
    **/
		void Subscribe(MCode tmpthisinstance, MCode user_);
		
    /**
    *  \brief Unsubscribes the document
    *  \exception OCCURENCE_NOT_FOUND
    **/
		void Unsubscribe(MCode tmpthisinstance, MCode user_);
		
    /**
    *  \brief Checks if document is subscribed
    *  \exception OCCURENCE_NOT_FOUND
    **/
		MBool IsSubscriber(MCode tmpthisinstance, MCode user_);


    /**
    *  \brief Requests a fulltext reindexing
    *  \exception OCCURENCE_NOT_FOUND
    **/
    void AskFullTextReindexing(MCode tmpthisinstance);
    
    /**
    *  \brief Requests a rendition computation
    *  \exception OCCURENCE_NOT_FOUND
    **/
    void AskRenditionRecomputation(MCode tmpthisinstance);

		/// <summary>
		/// Requests a transfer of this document to a long-term archive server. AskLTACheck requests
		/// a check of the archived copy, and AskLTARestore is the matching restore request.
		/// </summary>
		void AskLTATransfer(MCode tmpthisinstance);
		void AskLTACheck(MCode tmpthisinstance);
  } // end of interface TorroVan.Services.IDCObjectService

} // end of namespace TorroVan.Services
