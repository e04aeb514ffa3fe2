using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Operations for objects management (for example DOCUMENTUM objects).
    /// </summary>
    public interface IDCObjectService : IService
    {
        /// <summary>
        /// Returns the ROOT of the Document center 
        /// (same instance always returned)
        /// </summary>
        MCode GetRoot();
        /// <summary>
        /// Returns the ROOT of the Document center 
        /// (same instance always returned)
        /// </summary>
        System.Threading.Tasks.Task<MCode> GetRootAsync();

        /// <summary>
        /// Returns for the current user his HOME User document
        /// </summary>
        MCode GetHome();
        /// <summary>
        /// Returns for the current user his HOME User document
        /// </summary>
        System.Threading.Tasks.Task<MCode> GetHomeAsync();

        /// <summary>
        /// Returns predefined saved queries for the current user (his workspace) with the query fields (filled for each top child)
        /// </summary>
        MCode GetPredefinedSavedQueries();
        /// <summary>
        /// Returns predefined saved queries for the current user (his workspace) with the query fields (filled for each top child)
        /// </summary>
        System.Threading.Tasks.Task<MCode> GetPredefinedSavedQueriesAsync();

        /// <summary>
        /// Returns base informations about the object that will be created (without side effect)
        /// *pDefinition* must be specialized (ex: MDCObjectLogicalFolderCreateData)
        /// 
        /// Raise :
        /// 
        ///     - EParentDoesNotExist : The parent don't exist or was logically deleted
        ///     - ENotAllowedOnSubType : You are not allowed to perform this action on this object type
        /// 
        /// </summary>
        MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData pDefinition);
        /// <summary>
        /// Returns base informations about the object that will be created (without side effect)
        /// *pDefinition* must be specialized (ex: MDCObjectLogicalFolderCreateData)
        /// 
        /// Raise :
        /// 
        ///     - EParentDoesNotExist : The parent don't exist or was logically deleted
        ///     - ENotAllowedOnSubType : You are not allowed to perform this action on this object type
        /// 
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectBaseCreateData> PrepareCreateAsync(MDCObjectCreateData pDefinition);

        /// <summary>
        /// Old create: maintained for compatibility with old GUI (Web eforum, etc)
        /// </summary>
        MCode Create(MDCObjectCreateData pDefinition);
        /// <summary>
        /// Old create: maintained for compatibility with old GUI (Web eforum, etc)
        /// </summary>
        System.Threading.Tasks.Task<MCode> CreateAsync(MDCObjectCreateData pDefinition);

        /// <summary>
        /// Creates a new DC Object based on a MDCObjectLogicalFolderCreateData (type CUT)
        /// </summary>
        MCode CreateBasedOnCut(MDCObjectCreateData pDefinition);
        /// <summary>
        /// Creates a new DC Object based on a MDCObjectLogicalFolderCreateData (type CUT)
        /// </summary>
        System.Threading.Tasks.Task<MCode> CreateBasedOnCutAsync(MDCObjectCreateData pDefinition);

        /// <summary>
        /// Creates a new DC Object based on a MDCObjectLogicalFolderCreateData (type MERGE)
        /// </summary>
        MCode CreateBasedOnMerge(MDCObjectCreateData pDefinition);
        /// <summary>
        /// Creates a new DC Object based on a MDCObjectLogicalFolderCreateData (type MERGE)
        /// </summary>
        System.Threading.Tasks.Task<MCode> CreateBasedOnMergeAsync(MDCObjectCreateData pDefinition);


        /// <summary>
        /// Unified SEARCH only to get the number of result (quicker like an ID search)
        /// </summary>
        MInteger Count(MDCObjectUnifiedSearchCriteria pCriteria);
        /// <summary>
        /// Unified SEARCH only to get the number of result (quicker like an ID search)
        /// </summary>
        System.Threading.Tasks.Task<MInteger> CountAsync(MDCObjectUnifiedSearchCriteria pCriteria);

        /// <summary>
        /// Unified SEARCH only to get the IDs (quicker)
        /// </summary>
        MDCObjectSearchResultsId SearchId(MDCObjectUnifiedSearchCriteria pCriteria);
        /// <summary>
        /// Unified SEARCH only to get the IDs (quicker)
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsId> SearchIdAsync(MDCObjectUnifiedSearchCriteria pCriteria);

        /// <summary>
        /// Unified SEARCH with ShortInfo
        /// </summary>
        MDCObjectSearchResultsShortInfo SearchShortInfo(MDCObjectUnifiedSearchCriteria pCriteria);
        /// <summary>
        /// Unified SEARCH with ShortInfo
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsShortInfo> SearchShortInfoAsync(MDCObjectUnifiedSearchCriteria pCriteria);

        /// <summary>
        /// Unified SEARCH with IndexCardInfo
        /// </summary>
        MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(MDCObjectUnifiedSearchCriteria pCriteria);
        /// <summary>
        /// Unified SEARCH with IndexCardInfo
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsIndexCardInfo> SearchIndexCardInfoAsync(MDCObjectUnifiedSearchCriteria pCriteria);

        /// <summary>
        /// Unified SEARCH with IndexCard, LotusProperties, LTA Info, Links (to and from), latest version ID and rendition IDs (recommended by default)
        /// </summary>
        MDCObjectSearchResultsInfo Search(MDCObjectUnifiedSearchCriteria pCriteria);
        /// <summary>
        /// Unified SEARCH with IndexCard, LotusProperties, LTA Info, Links (to and from), latest version ID and rendition IDs (recommended by default)
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsInfo> SearchAsync(MDCObjectUnifiedSearchCriteria pCriteria);

        /// <summary>
        /// Unified SEARCH with FullInfo
        /// </summary>
        MDCObjectSearchResultsFullInfo SearchFullInfo(MDCObjectUnifiedSearchCriteria pCriteria);
        /// <summary>
        /// Unified SEARCH with FullInfo
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsFullInfo> SearchFullInfoAsync(MDCObjectUnifiedSearchCriteria pCriteria);


        /// <summary>
        /// Unified path-base SEARCH only to get the IDs (quicker)
        /// </summary>
        MDCObjectSearchResultsId SearchPathId(MDCObjectPathSearchCriteria pCriteria);
        /// <summary>
        /// Unified path-base SEARCH only to get the IDs (quicker)
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsId> SearchPathIdAsync(MDCObjectPathSearchCriteria pCriteria);

        /// <summary>
        /// Unified path-base SEARCH with ShortInfo
        /// </summary>
        MDCObjectSearchResultsShortInfo SearchPathShortInfo(MDCObjectPathSearchCriteria pCriteria);
        /// <summary>
        /// Unified path-base SEARCH with ShortInfo
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsShortInfo> SearchPathShortInfoAsync(MDCObjectPathSearchCriteria pCriteria);

        /// <summary>
        /// Unified path-base SEARCH with IndexCardInfo
        /// </summary>
        MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(MDCObjectPathSearchCriteria pCriteria);
        /// <summary>
        /// Unified path-base SEARCH with IndexCardInfo
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsIndexCardInfo> SearchPathIndexCardInfoAsync(MDCObjectPathSearchCriteria pCriteria);

        /// <summary>
        /// Unified path-base SEARCH with IndexCard, LotusProperties, LTA Info, Links (to and from), latest version ID and rendition IDs (recommended by default)
        /// </summary>
        MDCObjectSearchResultsInfo SearchPathInfo(MDCObjectPathSearchCriteria pCriteria);
        /// <summary>
        /// Unified path-base SEARCH with IndexCard, LotusProperties, LTA Info, Links (to and from), latest version ID and rendition IDs (recommended by default)
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsInfo> SearchPathInfoAsync(MDCObjectPathSearchCriteria pCriteria);

        /// <summary>
        /// Unified path-base SEARCH with FullInfo
        /// </summary>
        MDCObjectSearchResultsFullInfo SearchPathFullInfo(MDCObjectPathSearchCriteria pCriteria);
        /// <summary>
        /// Unified path-base SEARCH with FullInfo
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectSearchResultsFullInfo> SearchPathFullInfoAsync(MDCObjectPathSearchCriteria pCriteria);


        /// <summary>
        /// Searches the ShortInfo of the ancestors of this child (actually direct parent).
        /// </summary>
        System.Collections.Generic.IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode pChild);
        /// <summary>
        /// Searches the ShortInfo of the ancestors of this child (actually direct parent).
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MDCObjectShortInfo>> SearchShortInfoOfAncestorsAsync(MCode pChild);

        /// <summary>
        /// Searches the ShortInfo from a string (each word is an OR).
        /// </summary>
        System.Collections.Generic.IList<MDCObjectShortInfo> SearchShortInfoFromString(MString pText);
        /// <summary>
        /// Searches the ShortInfo from a string (each word is an OR).
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MDCObjectShortInfo>> SearchShortInfoFromStringAsync(MString pText);

        /// <summary>
        /// Searches the FullInfo from a string (each word is an OR).
        /// </summary>
        System.Collections.Generic.IList<MDCObjectFullInfo> SearchFullInfoFromString(MString pText);
        /// <summary>
        /// Searches the FullInfo from a string (each word is an OR).
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MDCObjectFullInfo>> SearchFullInfoFromStringAsync(MString pText);

        /// <summary>
        /// Returns the possible groups values for a specific index card attribute code, according to a string searching text.
        /// This method can be used to fill sample field values in GUI, example :
        /// 	
        /// 	When user wants to search a client (index card attribute with code CLIENT for example)
        /// 	- When user types 'DP'
        /// 	- MRIsisPulse asks for _Instance.Search.SearchClientValue('DP')
        /// 	- Server returns the matching values (for example ['DPA', 'DPB', 'DPC'])
        /// 
        /// If pSearchText is empty all known and not deprecated group values is returned.
        /// 
        /// In this example if index card attribute type is Predefined:
        /// 	ex : MIndexCardPredefinedAttribute
        /// 
        /// </summary>
        System.Collections.Generic.IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria pCriteria);
        /// <summary>
        /// Returns the possible groups values for a specific index card attribute code, according to a string searching text.
        /// This method can be used to fill sample field values in GUI, example :
        /// 	
        /// 	When user wants to search a client (index card attribute with code CLIENT for example)
        /// 	- When user types 'DP'
        /// 	- MRIsisPulse asks for _Instance.Search.SearchClientValue('DP')
        /// 	- Server returns the matching values (for example ['DPA', 'DPB', 'DPC'])
        /// 
        /// If pSearchText is empty all known and not deprecated group values is returned.
        /// 
        /// In this example if index card attribute type is Predefined:
        /// 	ex : MIndexCardPredefinedAttribute
        /// 
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MString>> SearchPossibleGroupValuesAsync(MDCObjectGroupValuesSearchCriteria pCriteria);

        /// <summary>
        /// Returns the sorted group tree values for a specific index card group attribute code, according to a string searching text.
        /// 
        /// This search returns all the tree nodes with the hierarchy where all the Values are under a specific attribute code
        /// 
        /// For example: if we have a group node _PatientLocalisation_ (currently: Hospital/City/Site/Campus/Service)
        /// It is defined on a group attribute with the identity code _LOCALISATION_.
        /// If we need to search on the specific localisations of this group node under the group attribute _LOCALISATION_,
        /// it is important to have the keyword of the attributeCode as "LOCALISATION"
        /// 
        /// Then the resultant in the tree node with all localisations is :
        /// 
        /// 	MGroupNode Value="Hospital" UserText="Hospital"
        ///  |
        ///  |
        ///  MGroupNode Value="City" UserText="City"
        ///  |
        ///  |
        ///  MGroupNode Value="Site" UserText="Site"
        ///  |
        ///  |
        ///  MGroupNode Value="Campus" UserText="Campus"
        ///  |
        ///  |
        /// MGroupNode Value="Service" UserText="Service"
        /// 
        /// </summary>
        System.Collections.Generic.IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria pCriteria);
        /// <summary>
        /// Returns the sorted group tree values for a specific index card group attribute code, according to a string searching text.
        /// 
        /// This search returns all the tree nodes with the hierarchy where all the Values are under a specific attribute code
        /// 
        /// For example: if we have a group node _PatientLocalisation_ (currently: Hospital/City/Site/Campus/Service)
        /// It is defined on a group attribute with the identity code _LOCALISATION_.
        /// If we need to search on the specific localisations of this group node under the group attribute _LOCALISATION_,
        /// it is important to have the keyword of the attributeCode as "LOCALISATION"
        /// 
        /// Then the resultant in the tree node with all localisations is :
        /// 
        /// 	MGroupNode Value="Hospital" UserText="Hospital"
        ///  |
        ///  |
        ///  MGroupNode Value="City" UserText="City"
        ///  |
        ///  |
        ///  MGroupNode Value="Site" UserText="Site"
        ///  |
        ///  |
        ///  MGroupNode Value="Campus" UserText="Campus"
        ///  |
        ///  |
        /// MGroupNode Value="Service" UserText="Service"
        /// 
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MGroupTreeNode>> SearchGroupTreeAsync(MDCObjectGroupTreeValuesSearchCriteria pCriteria);


        /// <summary>
        /// Search all id of the documents (at least all the versions) that show this document in their history
        /// </summary>
        System.Collections.Generic.IList<MCode> SearchIdOfReplacements(MCode pDcobject);
        /// <summary>
        /// Search all id of the documents (at least all the versions) that show this document in their history
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MCode>> SearchIdOfReplacementsAsync(MCode pDcobject);


        /// <summary>
        /// Loads the name, type, subtype, caption and ACL IDs of this object
        /// </summary>
        MDCObjectShortInfo LoadShortInfo(MCode pDcobject);
        /// <summary>
        /// Loads the name, type, subtype, caption and ACL IDs of this object
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectShortInfo> LoadShortInfoAsync(MCode pDcobject);

        /// <summary>
        /// Loads all details of this object (IndexCard, ...).
        /// 
        /// Alias of LoadIndexCardInfo to stay compatible with older releases
        /// </summary>
        MDCObjectInfo Load(MCode pDcobject);
        /// <summary>
        /// Loads all details of this object (IndexCard, ...).
        /// 
        /// Alias of LoadIndexCardInfo to stay compatible with older releases
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectInfo> LoadAsync(MCode pDcobject);

        /// <summary>
        /// Loads the name, type, subtype, caption and index card values (without value formats)
        /// + LTAState and no latest version and rendition IDs
        /// </summary>
        MDCObjectIndexCardInfo LoadIndexCardInfo(MCode pDcobject);
        /// <summary>
        /// Loads the name, type, subtype, caption and index card values (without value formats)
        /// + LTAState and no latest version and rendition IDs
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectIndexCardInfo> LoadIndexCardInfoAsync(MCode pDcobject);

        /// <summary>
        /// DEPRECATED: loads all object informations.
        /// </summary>
        MDCObjectFullInfo LoadFullInfo(MCode pDcobject);
        /// <summary>
        /// DEPRECATED: loads all object informations.
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectFullInfo> LoadFullInfoAsync(MCode pDcobject);


        /// <summary>
        /// Resolves a DC Object path. 
        /// 
        /// Resolve the path since the mentioned parent (or ROOT if its not mentioned) and can return :
        /// 
        /// - 0 objects (each path part is missing)
        /// - 1 objects (path is perfectly resolved)
        /// - n objects (at least one part is duplicated)
        /// </summary>
        System.Collections.Generic.IList<MCode> ResolvePath(MDCObjectPath pPath);
        /// <summary>
        /// Resolves a DC Object path. 
        /// 
        /// Resolve the path since the mentioned parent (or ROOT if its not mentioned) and can return :
        /// 
        /// - 0 objects (each path part is missing)
        /// - 1 objects (path is perfectly resolved)
        /// - n objects (at least one part is duplicated)
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MCode>> ResolvePathAsync(MDCObjectPath pPath);

        /// <summary>
        /// Creates a DC Object path.
        /// 
        /// Just creates all neccessary parts in the path (if it doesnt exists). 
        /// All datas about the properties of the path object creation are given.
        /// </summary>
        System.Collections.Generic.IList<MCode> CreatePath(MDCObjectPathCreateData pPathToCreate);
        /// <summary>
        /// Creates a DC Object path.
        /// 
        /// Just creates all neccessary parts in the path (if it doesnt exists). 
        /// All datas about the properties of the path object creation are given.
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MCode>> CreatePathAsync(MDCObjectPathCreateData pPathToCreate);


        /// <summary>
        /// Returns an index model (just to build the GUI) based on this context and this model.
        /// If pForce is true than changed datas will be reset by this model, else only default values will be filled
        /// </summary>
        MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectContextUpdateIndexModelData pData);
        /// <summary>
        /// Returns an index model (just to build the GUI) based on this context and this model.
        /// If pForce is true than changed datas will be reset by this model, else only default values will be filled
        /// </summary>
        System.Threading.Tasks.Task<MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(MDCObjectContextUpdateIndexModelData pData);


        /// <summary>
        /// Ask LTA to restore this subtree
        /// </summary>
        void AskLTARestore(MLTARestoreData pRestoreData);
        /// <summary>
        /// Ask LTA to restore this subtree
        /// </summary>
        System.Threading.Tasks.Task AskLTARestoreAsync(MLTARestoreData pRestoreData);


        /// <summary>
        /// Evaluates LSH or GP expression according to the definition parameters.
        /// 
        /// Typical use-case: when a user wants to filter sample field values regarding values already present in the subtree. 
        /// 
        /// Example1:
        /// 	pData = new MDCObjectExpressionEvaluationData 
        /// 		{
        /// 			Expression = "{:LspExamensExternes/PHANTOM=\"False\"}",
        /// 			StudyId = "1234567890",
        /// 			NotePatientId = "123456"
        /// 		}; 
        /// 
        /// 	Var result = Eval(pData) // yield "{"robot_FP_Exam_N° 123":<many-list />,"N° 123":<many-list />}"
        /// 
        /// Example2:
        /// 	pData = new MDCObjectExpressionEvaluationData 
        /// 		{
        /// 			Expression = "{*/* : LspExamensExternes/PHANTOM=\"False\"}",
        /// 			StudyId = "1234567890",
        /// 			NotePatientId = "123456"
        /// 		}; 
        /// 
        /// 	Var result = Eval(pData) // yield "{"robot_FP_Exam_N° 123":<many-list />,"N° 123":<many-list />}"
        /// 
        /// Result is {"robot_FP_Exam_N° 123":[...],"N° 123":[...]}
        /// 
        /// </summary>
        MString EvaluateExpression(MDCObjectExpressionEvaluationData pData);
        /// <summary>
        /// Evaluates LSH or GP expression according to the definition parameters.
        /// 
        /// Typical use-case: when a user wants to filter sample field values regarding values already present in the subtree. 
        /// 
        /// Example1:
        /// 	pData = new MDCObjectExpressionEvaluationData 
        /// 		{
        /// 			Expression = "{:LspExamensExternes/PHANTOM=\"False\"}",
        /// 			StudyId = "1234567890",
        /// 			NotePatientId = "123456"
        /// 		}; 
        /// 
        /// 	Var result = Eval(pData) // yield "{"robot_FP_Exam_N° 123":<many-list />,"N° 123":<many-list />}"
        /// 
        /// Example2:
        /// 	pData = new MDCObjectExpressionEvaluationData 
        /// 		{
        /// 			Expression = "{*/* : LspExamensExternes/PHANTOM=\"False\"}",
        /// 			StudyId = "1234567890",
        /// 			NotePatientId = "123456"
        /// 		}; 
        /// 
        /// 	Var result = Eval(pData) // yield "{"robot_FP_Exam_N° 123":<many-list />,"N° 123":<many-list />}"
        /// 
        /// Result is {"robot_FP_Exam_N° 123":[...],"N° 123":[...]}
        /// 
        /// </summary>
        System.Threading.Tasks.Task<MString> EvaluateExpressionAsync(MDCObjectExpressionEvaluationData pData);


        /// <summary>
        /// Returns the content significant about the object
        /// </summary>
        MViewerScriptResult CallViewerScript(MDCObjectInfo pObjectInfo);
        /// <summary>
        /// Returns the content significant about the object
        /// </summary>
        System.Threading.Tasks.Task<MViewerScriptResult> CallViewerScriptAsync(MDCObjectInfo pObjectInfo);


        /// <summary>
        /// Resets specific type of timer based on TS Reservation (GetRetentionDate, ...)
        /// </summary>
        void Reserve(MCode pInstance);
        /// <summary>
        /// Resets specific type of timer based on TS Reservation (GetRetentionDate, ...)
        /// </summary>
        System.Threading.Tasks.Task ReserveAsync(MCode pInstance);


        /// <summary>
        /// Un-reserve a specific type of timer (GetRetentionDate, ...).
        /// </summary>
        void Unreserve(MCode pInstance);
        /// <summary>
        /// Un-reserve a specific type of timer (GetRetentionDate, ...).
        /// </summary>
        System.Threading.Tasks.Task UnreserveAsync(MCode pInstance);


        /// <summary>
        /// Copy an object (and its children) which means to create a new object (based on original name with a '- Copy' suffix) and copy all
        /// datas except LTA state. The association is the same.
        ///
        /// Returns new object ID.
        /// </summary>
        MCode Copy(MCode pInstance, MDCObjectPosition pPosition);
        /// <summary>
        /// Copy an object (and its children) which means to create a new object (based on original name with a '- Copy' suffix) and copy all
        /// datas except LTA state. The association is the same.
        ///
        /// Returns new object ID.
        /// </summary>
        System.Threading.Tasks.Task<MCode> CopyAsync(MCode pInstance, MDCObjectPosition pPosition);


        /// <summary>
        /// Move an object (and its children) which means to set a new parent (pParent) and calculates the new path and position.
        /// </summary>
        void Move(MCode pInstance, MDCObjectPosition pPosition);
        /// <summary>
        /// Move an object (and its children) which means to set a new parent (pParent) and calculates the new path and position.
        /// </summary>
        System.Threading.Tasks.Task MoveAsync(MCode pInstance, MDCObjectPosition pPosition);


        /// <summary>
        /// Logically delete an object (and its children) which means to set the ATTRIBUTE_IS_DELETED to TRUE for this object and all its children.
        /// 
        /// Complementary datas needed to V3.0: Reason, Reply.It also generates tasks to revalidation by informations makers through note in the 
        /// case of deletion a data in a V2.0 form.It will write the DELETION_DATE property, so a user who would restore the document can know 
        /// when the document has been deleted.
        /// </summary>
        void LogicalDelete(MCode pInstance);
        /// <summary>
        /// Logically delete an object (and its children) which means to set the ATTRIBUTE_IS_DELETED to TRUE for this object and all its children.
        /// 
        /// Complementary datas needed to V3.0: Reason, Reply.It also generates tasks to revalidation by informations makers through note in the 
        /// case of deletion a data in a V2.0 form.It will write the DELETION_DATE property, so a user who would restore the document can know 
        /// when the document has been deleted.
        /// </summary>
        System.Threading.Tasks.Task LogicalDeleteAsync(MCode pInstance);


        /// <summary>
        /// Logically undelete (restore) an object (and its children) which means to set the ATTRIBUTE_IS_DELETED to FALSE for this object and all its children.
        /// </summary>
        void LogicalUndelete(MCode pInstance);
        /// <summary>
        /// Logically undelete (restore) an object (and its children) which means to set the ATTRIBUTE_IS_DELETED to FALSE for this object and all its children.
        /// </summary>
        System.Threading.Tasks.Task LogicalUndeleteAsync(MCode pInstance);


        /// <summary>
        /// Physically delete an object (and its children and related objects like note files, LTA files or else) :
        /// - Delete object and all children
        /// - Delete all link references
        /// - Delete all notes and their note files (pin those files if links)
        /// - Delete all versions and their content files (pin those files if links)
        /// - Delete all renditions and their content files (pin those files if links)
        /// - LTA: Delete LTA(
        /// - LTA: Delete notes related to this object
        /// - LTA: Delete Actions related to this object
        /// - LTA: Delete final reports linked to this object (in RCB mode)
        /// - LTA: Delete final reports associated to actions related to this object (in RCB mode)
        /// </summary>
        void Delete(MCode pInstance);
        /// <summary>
        /// Physically delete an object (and its children and related objects like note files, LTA files or else) :
        /// - Delete object and all children
        /// - Delete all link references
        /// - Delete all notes and their note files (pin those files if links)
        /// - Delete all versions and their content files (pin those files if links)
        /// - Delete all renditions and their content files (pin those files if links)
        /// - LTA: Delete LTA(
        /// - LTA: Delete notes related to this object
        /// - LTA: Delete Actions related to this object
        /// - LTA: Delete final reports linked to this object (in RCB mode)
        /// - LTA: Delete final reports associated to actions related to this object (in RCB mode)
        /// </summary>
        System.Threading.Tasks.Task DeleteAsync(MCode pInstance);


        /// <summary>
        /// Delete specific objects/behaviors for GDPR :
        /// - LTA: Delete LTA 
        /// - LTA: Delete notes related to this object
        /// - LTA: Delete Actions related to this object
        /// - LTA: Delete final reports associated to objects or actions related to this object (in RCB mode)
        /// - Average priority: delete all notes on the object and children recursively
        /// - High priority: delete all index card datas except "DELETION_DATE", "DELETION_REASON" et "DELETION_TYPE" on the object and children recursively
        /// - Very high priority: delete all datas on the object and children recursively:
        /// 	- Delete all notes
        /// 	- Delete all versions and content files
        /// 	- Delete all renditions and content files
        /// 
        /// </summary>
        void PrivilegeDelete(MCode pInstance, MDCObjectPrivilegeDeleteData pReason);
        /// <summary>
        /// Delete specific objects/behaviors for GDPR :
        /// - LTA: Delete LTA 
        /// - LTA: Delete notes related to this object
        /// - LTA: Delete Actions related to this object
        /// - LTA: Delete final reports associated to objects or actions related to this object (in RCB mode)
        /// - Average priority: delete all notes on the object and children recursively
        /// - High priority: delete all index card datas except "DELETION_DATE", "DELETION_REASON" et "DELETION_TYPE" on the object and children recursively
        /// - Very high priority: delete all datas on the object and children recursively:
        /// 	- Delete all notes
        /// 	- Delete all versions and content files
        /// 	- Delete all renditions and content files
        /// 
        /// </summary>
        System.Threading.Tasks.Task PrivilegeDeleteAsync(MCode pInstance, MDCObjectPrivilegeDeleteData pReason);


        /// <summary>
        /// Apply an event (a state transition) on an object (example: ENABLE). pEventInstance could give additional datas that will be used to perform business logic functions (Reason, Reply, etc)
        /// </summary>
        void ApplyEvent(MCode pInstance, MFSMEventInstance pEventInstance);
        /// <summary>
        /// Apply an event (a state transition) on an object (example: ENABLE). pEventInstance could give additional datas that will be used to perform business logic functions (Reason, Reply, etc)
        /// </summary>
        System.Threading.Tasks.Task ApplyEventAsync(MCode pInstance, MFSMEventInstance pEventInstance);


        /// <summary>
        /// Returns the list of available events for the current user on this object instance
        /// </summary>
        System.Collections.Generic.IList<MCode> ListAvailableEvents(MCode pInstance);
        /// <summary>
        /// Returns the list of available events for the current user on this object instance
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MCode>> ListAvailableEventsAsync(MCode pInstance);


        /// <summary>
        /// Use case of GED Workspace. Call this method on a process to set the order of cases.
        /// </summary>
        void ReorderChildren(MCode pInstance, MCodeList pIds);
        /// <summary>
        /// Use case of GED Workspace. Call this method on a process to set the order of cases.
        /// </summary>
        System.Threading.Tasks.Task ReorderChildrenAsync(MCode pInstance, MCodeList pIds);


        /// <summary>
        /// Update all or partial properties of this object (no UpdateCollections available): reason and reply must be different.
        /// </summary>
        void Update(MCode pInstance, MDCObjectUpdateData pUpdateData);
        /// <summary>
        /// Update all or partial properties of this object (no UpdateCollections available): reason and reply must be different.
        /// </summary>
        System.Threading.Tasks.Task UpdateAsync(MCode pInstance, MDCObjectUpdateData pUpdateData);


        /// <summary>
        /// Transform an object to a specific subtype (useful in the case of IndexCard attribute have changed).
        /// - Datas are converted automatically.
        /// - New attributes that doesnt exist yet on new subtype must be build without other changes in DCClient, DCMainEngine, LTAService, IMIndexCard or else. 
        /// 
        /// ! CAUTION: the conversion regarding attribute type have to be defined before several applications
        /// that access the Indexcard attribute (example: account which uses a company and nothing else, others application which acesses an account but doesnt except
        /// a company or else)
        /// </summary>
        void Transform(MCode pInstance, MDCObjectTransformationData pDefinition);
        /// <summary>
        /// Transform an object to a specific subtype (useful in the case of IndexCard attribute have changed).
        /// - Datas are converted automatically.
        /// - New attributes that doesnt exist yet on new subtype must be build without other changes in DCClient, DCMainEngine, LTAService, IMIndexCard or else. 
        /// 
        /// ! CAUTION: the conversion regarding attribute type have to be defined before several applications
        /// that access the Indexcard attribute (example: account which uses a company and nothing else, others application which acesses an account but doesnt except
        /// a company or else)
        /// </summary>
        System.Threading.Tasks.Task TransformAsync(MCode pInstance, MDCObjectTransformationData pDefinition);


        /// <summary>
        /// Update the base properties of an object (including name). This update doesnt have a reason or
        /// a reply and could be used to rebuild the MRIsisPulse caption for example
        /// </summary>
        void UpdateBaseProperties(MCode pInstance, MDCObjectBaseProperties pProps);
        /// <summary>
        /// Update the base properties of an object (including name). This update doesnt have a reason or
        /// a reply and could be used to rebuild the MRIsisPulse caption for example
        /// </summary>
        System.Threading.Tasks.Task UpdateBasePropertiesAsync(MCode pInstance, MDCObjectBaseProperties pProps);


        /// <summary>
        /// Update the default LTA behavior of this object
        /// </summary>
        void UpdateRetention(MCode pInstance, MDCObjectRetentionDataUpdate pRetentionData);
        /// <summary>
        /// Update the default LTA behavior of this object
        /// </summary>
        System.Threading.Tasks.Task UpdateRetentionAsync(MCode pInstance, MDCObjectRetentionDataUpdate pRetentionData);


        /// <summary>
        /// Update all index card values of this object (alias of Update).
        /// </summary>
        void UpdateIndexCard(MCode pInstance, MIndexCard pCard);
        /// <summary>
        /// Update all index card values of this object (alias of Update).
        /// </summary>
        System.Threading.Tasks.Task UpdateIndexCardAsync(MCode pInstance, MIndexCard pCard);

        /// <summary>
        /// Update partial index card values of this object (alias of Update) that allows you to send only values
        /// to update. Useful for modifying a part of the data without computing.
        /// </summary>
        void UpdateIndexCardPart(MCode pInstance, MIndexCard pCard);
        /// <summary>
        /// Update partial index card values of this object (alias of Update) that allows you to send only values
        /// to update. Useful for modifying a part of the data without computing.
        /// </summary>
        System.Threading.Tasks.Task UpdateIndexCardPartAsync(MCode pInstance, MIndexCard pCard);


        /// <summary>
        /// Update the security values of this object
        /// </summary>
        void UpdateSecurity(MCode pInstance, MDCObjectSecurityDataUpdate pSecurityUpdate);
        /// <summary>
        /// Update the security values of this object
        /// </summary>
        System.Threading.Tasks.Task UpdateSecurityAsync(MCode pInstance, MDCObjectSecurityDataUpdate pSecurityUpdate);


        /// <summary>
        /// Use case : 
        /// 		Delete data with missing datas, then an information maker with the good form. 
        /// 		But the user linked with the new document must have access to the new document :
        /// 			- LTA: Delete references about LTA LOG and SHARING
        /// 			- LTA: Delete Actions, Notes, Final Report related to this object
        /// 			- Mandatory list to make agregation in search (DOCTYPE_xxx): DOCTYPE     TYPE     FORMCODE     VERSION
        /// 			- Will make a CheckSearch for backref (Ex; FP becoming Job)
        /// 		Result: inherit from the old ID to the new document + references to the old ID for history 
        /// </summary>
        void Replace(MCode pInstance, MCode pReplacement);
        /// <summary>
        /// Use case : 
        /// 		Delete data with missing datas, then an information maker with the good form. 
        /// 		But the user linked with the new document must have access to the new document :
        /// 			- LTA: Delete references about LTA LOG and SHARING
        /// 			- LTA: Delete Actions, Notes, Final Report related to this object
        /// 			- Mandatory list to make agregation in search (DOCTYPE_xxx): DOCTYPE     TYPE     FORMCODE     VERSION
        /// 			- Will make a CheckSearch for backref (Ex; FP becoming Job)
        /// 		Result: inherit from the old ID to the new document + references to the old ID for history 
        /// </summary>
        System.Threading.Tasks.Task ReplaceAsync(MCode pInstance, MCode pReplacement);


        /// <summary>
        /// Create a note for this object. pData and pData2 are mandatory only if the note is non valid.
        /// </summary>
        MDCObjectNoteInfo CreateNote(MCode pInstance, MDCObjectNoteCreateData pData);
        /// <summary>
        /// Create a note for this object. pData and pData2 are mandatory only if the note is non valid.
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectNoteInfo> CreateNoteAsync(MCode pInstance, MDCObjectNoteCreateData pData);


        /// <summary>
        /// Update a note for this object.
        /// </summary>
        MDCObjectNoteInfo UpdateNote(MCode pInstance, MCode pNoteId, MDCObjectNoteUpdateData pData);
        /// <summary>
        /// Update a note for this object.
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectNoteInfo> UpdateNoteAsync(MCode pInstance, MCode pNoteId, MDCObjectNoteUpdateData pData);


        /// <summary>
        /// Returns all note informations for this object.
        /// </summary>
        System.Collections.Generic.IList<MDCObjectNoteInfo> SearchNoteInfo(MCode pInstance);
        /// <summary>
        /// Returns all note informations for this object.
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MDCObjectNoteInfo>> SearchNoteInfoAsync(MCode pInstance);


        /// <summary>
        /// Returns note informations for this object and the note ID.
        /// </summary>
        MDCObjectNoteInfo LoadNoteInfo(MCode pInstance, MCode pNoteId);
        /// <summary>
        /// Returns note informations for this object and the note ID.
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectNoteInfo> LoadNoteInfoAsync(MCode pInstance, MCode pNoteId);


        /// <summary>
        /// Download a note (its file and informations about it) for this document.
        /// </summary>
        TorroVan.Types.BinaryData DownloadNote(MCode pInstance, MCode pNoteId);
        /// <summary>
        /// Download a note (its file and informations about it) for this document.
        /// </summary>
        System.Threading.Tasks.Task<TorroVan.Types.BinaryData> DownloadNoteAsync(MCode pInstance, MCode pNoteId);


        /// <summary>
        /// Download a note file only to the destination file.
        /// </summary>
        void DownloadNoteToFile(MCode pInstance, MCode pNoteId, string pDestinationFile);
        /// <summary>
        /// Download a note file only to the destination file.
        /// </summary>
        System.Threading.Tasks.Task DownloadNoteToFileAsync(MCode pInstance, MCode pNoteId, string pDestinationFile);


        /// <summary>
        /// Delete a note for this instance
        /// </summary>
        void DeleteNote(MCode pInstance, MCode pNoteId);
        /// <summary>
        /// Delete a note for this instance
        /// </summary>
        System.Threading.Tasks.Task DeleteNoteAsync(MCode pInstance, MCode pNoteId);


        /// <summary>
        /// Returns full links informations who reference this object (From or to)
        /// </summary>
        System.Collections.Generic.IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode pInstance);
        /// <summary>
        /// Returns full links informations who reference this object (From or to)
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MDCObjectFullLinkInfo>> GetFullLinkInfosAsync(MCode pInstance);


        /// <summary>
        /// Add a link from this object to another. 
        /// </summary>
        void AddLink(MCode pInstance, MDCObjectLinkCreateData pLinkData);
        /// <summary>
        /// Add a link from this object to another. 
        /// </summary>
        System.Threading.Tasks.Task AddLinkAsync(MCode pInstance, MDCObjectLinkCreateData pLinkData);


        /// <summary>
        /// Delete a link from this object to another.
        /// </summary>
        void DeleteLink(MCode pInstance, MDCObjectLinkCreateData pLinkData);
        /// <summary>
        /// Delete a link from this object to another.
        /// </summary>
        System.Threading.Tasks.Task DeleteLinkAsync(MCode pInstance, MDCObjectLinkCreateData pLinkData);


        /// <summary>
        /// Records a 'read document' concerning pInstance
        /// </summary>
        void MarkAsRead(MCode pInstance);
        /// <summary>
        /// Records a 'read document' concerning pInstance
        /// </summary>
        System.Threading.Tasks.Task MarkAsReadAsync(MCode pInstance);


        /// <summary>
        /// Ask DCMainEngine to recalculate all Fulltext index of this object (recursive)
        /// </summary>
        void AskFullTextReindexing(MCode pInstance);
        /// <summary>
        /// Ask DCMainEngine to recalculate all Fulltext index of this object (recursive)
        /// </summary>
        System.Threading.Tasks.Task AskFullTextReindexingAsync(MCode pInstance);


        /// <summary>
        /// Regenerate systematic renditions (PNG 256x256 and 128x128, XML, LTAXML)
        /// </summary>
        void AskRenditionRecomputation(MCode pInstance);
        /// <summary>
        /// Regenerate systematic renditions (PNG 256x256 and 128x128, XML, LTAXML)
        /// </summary>
        System.Threading.Tasks.Task AskRenditionRecomputationAsync(MCode pInstance);


        /// <summary>
        /// Creates a new version for this document/object.
        /// - Latest version (including content if it exists) is purge if the object is not referenced in LTA
        /// - LTA: Data are copied from the last version and the new version is added in the object history (and have the "Current version" state)
        /// - LTA: The lta_hash of the document is copied in the "Version" section of the document's XMLLTA to ensure no alteration of the versioned file
        /// </summary>
        MDCObjectVersionInfo CreateVersion(MCode pInstance, MDCObjectVersionCreateData pData);
        /// <summary>
        /// Creates a new version for this document/object.
        /// - Latest version (including content if it exists) is purge if the object is not referenced in LTA
        /// - LTA: Data are copied from the last version and the new version is added in the object history (and have the "Current version" state)
        /// - LTA: The lta_hash of the document is copied in the "Version" section of the document's XMLLTA to ensure no alteration of the versioned file
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectVersionInfo> CreateVersionAsync(MCode pInstance, MDCObjectVersionCreateData pData);


        /// <summary>
        /// Update a version for this document/object.
        /// 
        /// The semantic of certain data is complex, see full MDCObjectVersionUpdateData documentation
        /// </summary>
        MDCObjectVersionInfo UpdateVersion(MCode pInstance, MCode pVersion, MDCObjectVersionUpdateData pData);
        /// <summary>
        /// Update a version for this document/object.
        /// 
        /// The semantic of certain data is complex, see full MDCObjectVersionUpdateData documentation
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectVersionInfo> UpdateVersionAsync(MCode pInstance, MCode pVersion, MDCObjectVersionUpdateData pData);


        /// <summary>
        /// Using no arguments this method returns the last version for this object if it exists.
        /// 
        /// Setting specific arguments you can search all versions, or search the first/last version or else.
        /// </summary>
        MDCObjectVersionInfo SearchVersionInfo(MCode pInstance);
        /// <summary>
        /// Using no arguments this method returns the last version for this object if it exists.
        /// 
        /// Setting specific arguments you can search all versions, or search the first/last version or else.
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectVersionInfo> SearchVersionInfoAsync(MCode pInstance);


        /// <summary>
        /// Loads specific informations about this versionned document (ou null)
        /// </summary>
        MDCObjectVersionInfo LoadVersionInfo(MCode pInstance, MCode pVersion);
        /// <summary>
        /// Loads specific informations about this versionned document (ou null)
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectVersionInfo> LoadVersionInfoAsync(MCode pInstance, MCode pVersion);


        /// <summary>
        /// Downloads a version content (data + version informations).
        /// </summary>
        TorroVan.Types.BinaryData DownloadVersion(MCode pInstance, MCode pVersion);
        /// <summary>
        /// Downloads a version content (data + version informations).
        /// </summary>
        System.Threading.Tasks.Task<TorroVan.Types.BinaryData> DownloadVersionAsync(MCode pInstance, MCode pVersion);


        /// <summary>
        /// Downloads a version content to a file.
        /// </summary>
        void DownloadVersionToFile(MCode pInstance, MCode pVersion, string pDestinationFile);
        /// <summary>
        /// Downloads a version content to a file.
        /// </summary>
        System.Threading.Tasks.Task DownloadVersionToFileAsync(MCode pInstance, MCode pVersion, string pDestinationFile);


        /// <summary>
        /// Delete the version contents (not informations because MRIsisPulse:LTA needs informations for sharing)
        /// </summary>
        void DeleteVersion(MCode pInstance, MCode pVersion);
        /// <summary>
        /// Delete the version contents (not informations because MRIsisPulse:LTA needs informations for sharing)
        /// </summary>
        System.Threading.Tasks.Task DeleteVersionAsync(MCode pInstance, MCode pVersion);


        /// <summary>
        /// Creates a new rendition for this document/object.
        /// - Latest version of the same rendition type (if existing) is purge.
        /// - LTA: Datas are copied from the document last version and the new rendition is added in document history (and have the "" state)
        /// - LTA: The lta_hash of the document is copied in the "Version" section of the document's XMLLTA to ensure no alteration of the renditioned file
        /// </summary>
        MDCObjectRenditionInfo CreateRendition(MCode pInstance, MDCObjectRenditionCreateData pData);
        /// <summary>
        /// Creates a new rendition for this document/object.
        /// - Latest version of the same rendition type (if existing) is purge.
        /// - LTA: Datas are copied from the document last version and the new rendition is added in document history (and have the "" state)
        /// - LTA: The lta_hash of the document is copied in the "Version" section of the document's XMLLTA to ensure no alteration of the renditioned file
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectRenditionInfo> CreateRenditionAsync(MCode pInstance, MDCObjectRenditionCreateData pData);


        /// <summary>
        /// Update a rendition for this document/object.
        /// </summary>
        MDCObjectRenditionInfo UpdateRendition(MCode pInstance, MCode pRendition, MDCObjectRenditionUpdateData pData);
        /// <summary>
        /// Update a rendition for this document/object.
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectRenditionInfo> UpdateRenditionAsync(MCode pInstance, MCode pRendition, MDCObjectRenditionUpdateData pData);


        /// <summary>
        /// Returns all the renditions attached to this document/object.
        /// </summary>
        System.Collections.Generic.IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode pInstance);
        /// <summary>
        /// Returns all the renditions attached to this document/object.
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<MDCObjectRenditionInfo>> SearchRenditionInfoAsync(MCode pInstance);


        /// <summary>
        /// Loads specific informations about this rendition name (ou null)
        /// </summary>
        MDCObjectRenditionInfo LoadRenditionInfo(MCode pInstance, MCode pRendition);
        /// <summary>
        /// Loads specific informations about this rendition name (ou null)
        /// </summary>
        System.Threading.Tasks.Task<MDCObjectRenditionInfo> LoadRenditionInfoAsync(MCode pInstance, MCode pRendition);


        /// <summary>
        /// Downloads a rendition content (data + version informations).
        /// </summary>
        TorroVan.Types.BinaryData DownloadRendition(MCode pInstance, MCode pRendition);
        /// <summary>
        /// Downloads a rendition content (data + version informations).
        /// </summary>
        System.Threading.Tasks.Task<TorroVan.Types.BinaryData> DownloadRenditionAsync(MCode pInstance, MCode pRendition);


        /// <summary>
        /// Downloads a rendition content to a file.
        /// </summary>
        void DownloadRenditionToFile(MCode pInstance, MCode pRendition, string pDestinationFile);
        /// <summary>
        /// Downloads a rendition content to a file.
        /// </summary>
        System.Threading.Tasks.Task DownloadRenditionToFileAsync(MCode pInstance, MCode pRendition, string pDestinationFile);


        /// <summary>
        /// Delete the rendition contents (not informations)
        /// </summary>
        void DeleteRendition(MCode pInstance, MCode pRendition);
        /// <summary>
        /// Delete the rendition contents (not informations)
        /// </summary>
        System.Threading.Tasks.Task DeleteRenditionAsync(MCode pInstance, MCode pRendition);


        /// <summary>
        /// Subscribe a specific user to this instance (he will get messages for this instance but he needs
        /// specific rights
        /// </summary>
        void Subscribe(MCode pInstance, MCode pUser);
        /// <summary>
        /// Subscribe a specific user to this instance (he will get messages for this instance but he needs
        /// specific rights
        /// </summary>
        System.Threading.Tasks.Task SubscribeAsync(MCode pInstance, MCode pUser);


        /// <summary>
        /// Unsubscribe a specific user to this instance (he will not get messages for this instance).
        /// </summary>
        void Unsubscribe(MCode pInstance, MCode pUser);
        /// <summary>
        /// Unsubscribe a specific user to this instance (he will not get messages for this instance).
        /// </summary>
        System.Threading.Tasks.Task UnsubscribeAsync(MCode pInstance, MCode pUser);


        /// <summary>
        /// Returns a true/false value if a users have a subscriber role on this instance.
        /// </summary>
        MBool IsSubscriber(MCode pInstance, MCode pUser);
        /// <summary>
        /// Returns a true/false value if a users have a subscriber role on this instance.
        /// </summary>
        System.Threading.Tasks.Task<MBool> IsSubscriberAsync(MCode pInstance, MCode pUser);


        /// <summary>
        /// Ask LTA to transfer this instance immediatly
        /// </summary>
        void AskLTATransfer(MCode pInstance);
        /// <summary>
        /// Ask LTA to transfer this instance immediatly
        /// </summary>
        System.Threading.Tasks.Task AskLTATransferAsync(MCode pInstance);


        /// <summary>
        /// Ask LTA to recompute transfert date for this instance
        /// </summary>
        void AskLTACheck(MCode pInstance);
        /// <summary>
        /// Ask LTA to recompute transfert date for this instance
        /// </summary>
        System.Threading.Tasks.Task AskLTACheckAsync(MCode pInstance);

    }
}
