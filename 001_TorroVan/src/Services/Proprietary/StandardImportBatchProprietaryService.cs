/*
 * Adapts a set of service interfaces to static calls on the API classes, with one wrapper class
 * per area: standard import batches, stats, the Azure, Centera, S3 and TSM storage engine
 * configurations, storage engines, task comments, tasks, task types and themes. Each class is
 * built with a Connection and keeps it in its dcc field. Every method passes its own arguments
 * through unchanged, in the same order, and appends dcc as the last argument to the like-named
 * method on the matching API class. Results come back as the API returns them, with no checks,
 * caching or conversion in between. Behavior on null, failing or unknown codes is therefore
 * whatever the API method does. No wrapper reassigns dcc after construction, so all calls through
 * one instance share one connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

using TorroVan.Messages;
using TorroVan.Types;
using TorroVan.APIUtils;
using TorroVan.LowLevel;
using TorroVan.Services.API;


namespace TorroVan.Services.Proprietary
{
    #region StandardImportBatch
    
    /// <summary>
    /// Implements IStandardImportBatchService over the connection given at construction. Methods
    /// that take several MCode values list them from the outermost item inward: tmpthisinstance
    /// first, then unit_, document_ and page_. Each forwards them by position to
    /// API.StandardImportBatch, with dcc last.
    /// </summary>
    internal class StandardImportBatchProprietaryService : IStandardImportBatchService
    {
        /// <summary>
        /// Connection shared by every call this instance makes. It is set once in the constructor
        /// and appended as the final argument to each forwarded API call, so one wrapper uses one
        /// connection for its whole life.
        /// </summary>
        Connection dcc;
        
        /// <summary>
        /// The argument is not checked here; a null is stored and then handed on by every later
        /// call.
        /// </summary>
        public StandardImportBatchProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        public Messages.MCode StartCreateBatch(Messages.MSIBatchCreateData batch_) { return API.StandardImportBatch.StartCreateBatch(batch_, dcc); }
        /// <summary>
        /// CountBatch and SearchBatchShortInfo take the same MSIBatchSearchCriteria type, so one
        /// criteria object can drive both a count and a search. The count comes back as MInteger,
        /// not as an int.
        /// </summary>
        public Messages.MInteger CountBatch(Messages.MSIBatchSearchCriteria criteria_) { return API.StandardImportBatch.CountBatch(criteria_, dcc); }
        public Messages.MSIContainerInfo LoadContainerInfo(Messages.MCode container_) { return API.StandardImportBatch.LoadContainerInfo(container_, dcc); }
        /// <summary>
        /// The IList from the API is returned as is. This wrapper neither copies nor wraps it.
        /// </summary>
        public IList<TorroVan.Messages.MSIBatchShortInfo> SearchBatchShortInfo(Messages.MSIBatchSearchCriteria criteria_) { return API.StandardImportBatch.SearchBatchShortInfo(criteria_, dcc); }
        public Messages.MState LoadBatchState(Messages.MCode batch_) { return API.StandardImportBatch.LoadBatchState(batch_, dcc); }
        public Messages.MSIBatchShortInfo LoadBatchShortInfo(Messages.MCode batch_) { return API.StandardImportBatch.LoadBatchShortInfo(batch_, dcc); }
        public Messages.MSIBatchInfo LoadBatchInfo(Messages.MCode batch_) { return API.StandardImportBatch.LoadBatchInfo(batch_, dcc); }
        /// <summary>
        /// These four Download methods take a single document or page code, with no chain of outer
        /// codes, unlike DownloadDocument and DownloadPage below. The output format (direct,
        /// bitonal TIFF, PDF or JPEG) is chosen by which API method is called, not by a parameter.
        /// </summary>
        public BinaryData DownloadDocumentDirectly(Messages.MCode document_) { return API.StandardImportBatch.DownloadDocumentDirectly(document_, dcc); }
        public BinaryData DownloadPageAsBitonalTiff(Messages.MCode page_) { return API.StandardImportBatch.DownloadPageAsBitonalTiff(page_, dcc); }
        public BinaryData DownloadPageAsPdf(Messages.MCode page_) { return API.StandardImportBatch.DownloadPageAsPdf(page_, dcc); }
        public BinaryData DownloadPageAsJpeg(Messages.MCode page_) { return API.StandardImportBatch.DownloadPageAsJpeg(page_, dcc); }
        /// <summary>
        /// From here on, tmpthisinstance is the first parameter. It is passed first, ahead of the
        /// other arguments, to the API method of the same name.
        /// </summary>
        public void UpdateBatch(Messages.MCode tmpthisinstance, Messages.MSIBatchUpdateData data_) { API.StandardImportBatch.UpdateBatch(tmpthisinstance, data_, dcc); }
        /// <summary>
        /// CommitBatch through DeleteBatch are void calls that differ only in which API method they
        /// invoke. None of them checks any state before forwarding.
        /// </summary>
        public void CommitBatch(Messages.MCode tmpthisinstance) { API.StandardImportBatch.CommitBatch(tmpthisinstance, dcc); }
        public void StartBatchProcessing(Messages.MCode tmpthisinstance) { API.StandardImportBatch.StartBatchProcessing(tmpthisinstance, dcc); }
        public void FinishBatchProcessing(Messages.MCode tmpthisinstance) { API.StandardImportBatch.FinishBatchProcessing(tmpthisinstance, dcc); }
        public void FailBatchProcessing(Messages.MCode tmpthisinstance) { API.StandardImportBatch.FailBatchProcessing(tmpthisinstance, dcc); }
        public void RollbackBatch(Messages.MCode tmpthisinstance) { API.StandardImportBatch.RollbackBatch(tmpthisinstance, dcc); }
        public void RetryBatch(Messages.MCode tmpthisinstance) { API.StandardImportBatch.RetryBatch(tmpthisinstance, dcc); }
        public void CancelBatch(Messages.MCode tmpthisinstance) { API.StandardImportBatch.CancelBatch(tmpthisinstance, dcc); }
        public void DeleteBatch(Messages.MCode tmpthisinstance) { API.StandardImportBatch.DeleteBatch(tmpthisinstance, dcc); }
        public Messages.MCode AddUnit(Messages.MCode tmpthisinstance, Messages.MSIUnitCreateData unit_) { return API.StandardImportBatch.AddUnit(tmpthisinstance, unit_, dcc); }
        public Messages.MSIUnitShortInfo LoadUnitShortInfo(Messages.MCode tmpthisinstance, Messages.MCode unit_) { return API.StandardImportBatch.LoadUnitShortInfo(tmpthisinstance, unit_, dcc); }
        public Messages.MSIUnitInfo LoadUnitInfo(Messages.MCode tmpthisinstance, Messages.MCode unit_) { return API.StandardImportBatch.LoadUnitInfo(tmpthisinstance, unit_, dcc); }
        public void UpdateUnit(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MSIUnitUpdateData data_) { API.StandardImportBatch.UpdateUnit(tmpthisinstance, unit_, data_, dcc); }
        public void DeleteUnit(Messages.MCode tmpthisinstance, Messages.MCode unit_) { API.StandardImportBatch.DeleteUnit(tmpthisinstance, unit_, dcc); }
        /// <summary>
        /// Document methods take tmpthisinstance, then unit_, then document_. Order matters because
        /// all three are MCode: swapping two still compiles but addresses a different item.
        /// </summary>
        public Messages.MCode AddDocument(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MSIDocumentCreateData document_) { return API.StandardImportBatch.AddDocument(tmpthisinstance, unit_, document_, dcc); }
        public Messages.MSIDocumentShortInfo LoadDocumentShortInfo(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_) { return API.StandardImportBatch.LoadDocumentShortInfo(tmpthisinstance, unit_, document_, dcc); }
        public Messages.MSIDocumentInfo LoadDocumentInfo(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_) { return API.StandardImportBatch.LoadDocumentInfo(tmpthisinstance, unit_, document_, dcc); }
        /// <summary>
        /// The BinaryData is handed to the API unchanged, placed after the three codes and before
        /// dcc.
        /// </summary>
        public void UploadDocument(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, BinaryData uploadedFile_) { API.StandardImportBatch.UploadDocument(tmpthisinstance, unit_, document_, uploadedFile_, dcc); }
        public BinaryData DownloadDocument(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_) { return API.StandardImportBatch.DownloadDocument(tmpthisinstance, unit_, document_, dcc); }
        public void UpdateDocument(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MSIDocumentUpdateData data_) { API.StandardImportBatch.UpdateDocument(tmpthisinstance, unit_, document_, data_, dcc); }
        public void DeleteDocument(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_) { API.StandardImportBatch.DeleteDocument(tmpthisinstance, unit_, document_, dcc); }
        /// <summary>
        /// Traced example: AddPage(b, u, d, p) becomes API.StandardImportBatch.AddPage(b, u, d, p,
        /// dcc), and the MCode it returns goes back to the caller untouched.
        /// </summary>
        public Messages.MCode AddPage(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MSIPageCreateData page_) { return API.StandardImportBatch.AddPage(tmpthisinstance, unit_, document_, page_, dcc); }
        public Messages.MSIPageShortInfo LoadPageShortInfo(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MCode page_) { return API.StandardImportBatch.LoadPageShortInfo(tmpthisinstance, unit_, document_, page_, dcc); }
        public Messages.MSIPageInfo LoadPageInfo(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MCode page_) { return API.StandardImportBatch.LoadPageInfo(tmpthisinstance, unit_, document_, page_, dcc); }
        /// <summary>
        /// UploadPage has the longest chain here: four MCode arguments (tmpthisinstance, unit_,
        /// document_, page_) and then the file, all forwarded in that order.
        /// </summary>
        public void UploadPage(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MCode page_, BinaryData uploadedFile_) { API.StandardImportBatch.UploadPage(tmpthisinstance, unit_, document_, page_, uploadedFile_, dcc); }
        public BinaryData DownloadPage(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MCode page_) { return API.StandardImportBatch.DownloadPage(tmpthisinstance, unit_, document_, page_, dcc); }
        public void UpdatePage(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MCode page_, Messages.MSIPageUpdateData data_) { API.StandardImportBatch.UpdatePage(tmpthisinstance, unit_, document_, page_, data_, dcc); }
        public void DeletePage(Messages.MCode tmpthisinstance, Messages.MCode unit_, Messages.MCode document_, Messages.MCode page_) { API.StandardImportBatch.DeletePage(tmpthisinstance, unit_, document_, page_, dcc); }
        
    }
    
    #endregion
    
    #region Stats
    
    /// <summary>
    /// Implements IStatsService. Each Compute method passes its report description to the
    /// like-named API.Stats method and returns an MCode, not the report data itself.
    /// </summary>
    internal class StatsProprietaryService : IStatsService
    {
        Connection dcc;
        
        public StatsProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        /// <summary>
        /// The method name matches API.Stats.ComputeAuthoryListUsageReport exactly. Renaming either
        /// side alone breaks this call or the interface implementation.
        /// </summary>
        public Messages.MCode ComputeAuthoryListUsageReport(Messages.MAuthorityListUsageReport reportDescription_) { return API.Stats.ComputeAuthoryListUsageReport(reportDescription_, dcc); }
        public Messages.MCode ComputeThesaurusConceptUsageReport(Messages.MThesaurusConceptUsageReport reportDescription_) { return API.Stats.ComputeThesaurusConceptUsageReport(reportDescription_, dcc); }
        /// <summary>
        /// This method takes MDCObjectProgressionUsageReport, while the monthly, yearly and both
        /// average variants below take MDCObjectUsageReport. One description object of that second
        /// type can therefore feed all four of those calls.
        /// </summary>
        public Messages.MCode ComputeDCObjectCreationReport(Messages.MDCObjectProgressionUsageReport reportDescription_) { return API.Stats.ComputeDCObjectCreationReport(reportDescription_, dcc); }
        public Messages.MCode ComputeDCObjectMonthlyCreationReport(Messages.MDCObjectUsageReport reportDescription_) { return API.Stats.ComputeDCObjectMonthlyCreationReport(reportDescription_, dcc); }
        public Messages.MCode ComputeDCObjectYearlyCreationReport(Messages.MDCObjectUsageReport reportDescription_) { return API.Stats.ComputeDCObjectYearlyCreationReport(reportDescription_, dcc); }
        public Messages.MCode ComputeDCObjectAverageDailyCreationReport(Messages.MDCObjectUsageReport reportDescription_) { return API.Stats.ComputeDCObjectAverageDailyCreationReport(reportDescription_, dcc); }
        public Messages.MCode ComputeDCObjectAverageMonthlyCreationReport(Messages.MDCObjectUsageReport reportDescription_) { return API.Stats.ComputeDCObjectAverageMonthlyCreationReport(reportDescription_, dcc); }
        public Messages.MCode ComputeTaskReport(Messages.MTaskReport reportDescription_) { return API.Stats.ComputeTaskReport(reportDescription_, dcc); }
        
    }
    
    #endregion
    
    #region StorageEngineAzure
    
    /// <summary>
    /// Implements IStorageEngineAzureService as a load and store pair for MAzureConfiguration. The
    /// Centera, S3 and TSM wrappers below start with the same pair for their own configuration
    /// types.
    /// </summary>
    internal class StorageEngineAzureProprietaryService : IStorageEngineAzureService
    {
        Connection dcc;
        
        public StorageEngineAzureProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        /// <summary>
        /// Takes no arguments of its own, so the connection is the only input this wrapper supplies
        /// to the API.
        /// </summary>
        public Messages.MAzureConfiguration LoadConfiguration() { return API.StorageEngineAzure.LoadConfiguration(dcc); }
        public void StoreConfiguration(Messages.MAzureConfiguration configuration_) { API.StorageEngineAzure.StoreConfiguration(configuration_, dcc); }
        
    }
    
    #endregion
    
    #region StorageEngineCentera
    
    internal class StorageEngineCenteraProprietaryService : IStorageEngineCenteraService
    {
        Connection dcc;
        
        public StorageEngineCenteraProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        public Messages.MCenteraConfiguration LoadConfiguration() { return API.StorageEngineCentera.LoadConfiguration(dcc); }
        public void StoreConfiguration(Messages.MCenteraConfiguration configuration_) { API.StorageEngineCentera.StoreConfiguration(configuration_, dcc); }
        
    }
    
    #endregion
    
    #region StorageEngineS3
    
    /// <summary>
    /// StoreConfiguration passes the MS3Configuration object to the API without validating it here.
    /// </summary>
    internal class StorageEngineS3ProprietaryService : IStorageEngineS3Service
    {
        Connection dcc;
        
        public StorageEngineS3ProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        public Messages.MS3Configuration LoadConfiguration() { return API.StorageEngineS3.LoadConfiguration(dcc); }
        public void StoreConfiguration(Messages.MS3Configuration configuration_) { API.StorageEngineS3.StoreConfiguration(configuration_, dcc); }
        
    }
    
    #endregion
    
    #region StorageEngines
    
    /// <summary>
    /// Implements IStorageEnginesService: counting, searching and loading by criteria or code, plus
    /// three void calls that take the engine's MCode as tmpthisinstance.
    /// </summary>
    internal class StorageEnginesProprietaryService : IStorageEnginesService
    {
        Connection dcc;
        
        public StorageEnginesProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        /// <summary>
        /// Count, SearchCode and SearchInfo share MStorageEngineSearchCriteria. SearchCode yields
        /// only codes, while SearchInfo yields MStorageEngineInfo items, the same type Load returns
        /// for a single code.
        /// </summary>
        public Messages.MInteger Count(Messages.MStorageEngineSearchCriteria criteria_) { return API.StorageEngines.Count(criteria_, dcc); }
        public IList<TorroVan.Messages.MCode> SearchCode(Messages.MStorageEngineSearchCriteria criteria_) { return API.StorageEngines.SearchCode(criteria_, dcc); }
        public IList<TorroVan.Messages.MStorageEngineInfo> SearchInfo(Messages.MStorageEngineSearchCriteria criteria_) { return API.StorageEngines.SearchInfo(criteria_, dcc); }
        public Messages.MStorageEngineInfo Load(Messages.MCode storageengines_) { return API.StorageEngines.Load(storageengines_, dcc); }
        /// <summary>
        /// ActivateReadOnly, Desactivate and Reactivate are separate API calls that take nothing
        /// besides the code. This wrapper checks no current state before forwarding.
        /// </summary>
        public void ActivateReadOnly(Messages.MCode tmpthisinstance) { API.StorageEngines.ActivateReadOnly(tmpthisinstance, dcc); }
        public void Desactivate(Messages.MCode tmpthisinstance) { API.StorageEngines.Desactivate(tmpthisinstance, dcc); }
        public void Reactivate(Messages.MCode tmpthisinstance) { API.StorageEngines.Reactivate(tmpthisinstance, dcc); }
        
    }
    
    #endregion
    
    #region StorageEngineTSM
    
    /// <summary>
    /// Implements IStorageEngineTSMService. Besides the configuration pair, it forwards a
    /// management class search, a code lookup from retdef_, and linking or unlinking a management
    /// class.
    /// </summary>
    internal class StorageEngineTSMProprietaryService : IStorageEngineTSMService
    {
        Connection dcc;
        
        public StorageEngineTSMProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        public Messages.MTSMConfiguration LoadConfiguration() { return API.StorageEngineTSM.LoadConfiguration(dcc); }
        public void StoreConfiguration(Messages.MTSMConfiguration configuration_) { API.StorageEngineTSM.StoreConfiguration(configuration_, dcc); }
        /// <summary>
        /// Search takes no criteria, so only dcc is passed, and the caller gets whatever list the
        /// API returns.
        /// </summary>
        public IList<TorroVan.Messages.MTSMManagementClass> Search() { return API.StorageEngineTSM.Search(dcc); }
        public Messages.MCode GetManagementClassCode(Messages.MCode retdef_) { return API.StorageEngineTSM.GetManagementClassCode(retdef_, dcc); }
        /// <summary>
        /// Link takes the management class code first and the retention definition code second.
        /// Both are MCode, so swapping them still compiles. Unlink needs only the management class
        /// code.
        /// </summary>
        public void Link(Messages.MCode mgmtclass_, Messages.MCode retentionDefinition_) { API.StorageEngineTSM.Link(mgmtclass_, retentionDefinition_, dcc); }
        public void Unlink(Messages.MCode mgmtclass_) { API.StorageEngineTSM.Unlink(mgmtclass_, dcc); }
        
    }
    
    #endregion
    
    #region TaskComment
    
    /// <summary>
    /// Implements ITaskCommentService: create, count, search, load, update and delete, each
    /// forwarded to API.TaskComment with dcc last.
    /// </summary>
    internal class TaskCommentProprietaryService : ITaskCommentService
    {
        Connection dcc;
        
        public TaskCommentProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        public Messages.MCode Create(Messages.MTaskCommentData comment_) { return API.TaskComment.Create(comment_, dcc); }
        public Messages.MInteger Count(Messages.MTaskCommentSearchCriteria criteria_) { return API.TaskComment.Count(criteria_, dcc); }
        public IList<TorroVan.Messages.MTaskCommentInfo> Search(Messages.MTaskCommentSearchCriteria criteria_) { return API.TaskComment.Search(criteria_, dcc); }
        public Messages.MTaskCommentInfo Load(Messages.MCode taskcomment_) { return API.TaskComment.Load(taskcomment_, dcc); }
        /// <summary>
        /// Update passes the comment code together with an MTaskCommentData, the same data type
        /// Create takes.
        /// </summary>
        public void Update(Messages.MCode tmpthisinstance, Messages.MTaskCommentData data_) { API.TaskComment.Update(tmpthisinstance, data_, dcc); }
        public void Delete(Messages.MCode tmpthisinstance) { API.TaskComment.Delete(tmpthisinstance, dcc); }
        
    }
    
    #endregion
    
    #region Task
    
    /// <summary>
    /// Implements ITaskService, the widest wrapper here. It covers task queries, task-type searches
    /// for the current user, and void calls that take the task code as tmpthisinstance, most of
    /// them along with a data object.
    /// </summary>
    internal class TaskProprietaryService : ITaskService
    {
        Connection dcc;
        
        public TaskProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        public Messages.MCode Create(Messages.MTaskCreateData definition_) { return API.Task.Create(definition_, dcc); }
        /// <summary>
        /// Returns MLong, whereas Count below returns MInteger. The value comes straight from the
        /// API call.
        /// </summary>
        public Messages.MLong CountTasksOfTypeWithOpportunityDate(Messages.MCode tasktype_) { return API.Task.CountTasksOfTypeWithOpportunityDate(tasktype_, dcc); }
        public Messages.MInteger Count(Messages.MTaskSearchCriteria criteria_) { return API.Task.Count(criteria_, dcc); }
        public IList<TorroVan.Messages.MTaskInfo> Search(Messages.MTaskSearchCriteria criteria_) { return API.Task.Search(criteria_, dcc); }
        public IList<TorroVan.Messages.MTaskFullInfo> SearchFullInfo(Messages.MTaskSearchCriteria criteria_) { return API.Task.SearchFullInfo(criteria_, dcc); }
        public Messages.MTaskInfo Load(Messages.MCode task_) { return API.Task.Load(task_, dcc); }
        /// <summary>
        /// Takes no arguments, so this wrapper supplies nothing but the connection.
        /// </summary>
        public void ActivateInopportuneTasks() { API.Task.ActivateInopportuneTasks(dcc); }
        /// <summary>
        /// Both SearchTypesOf methods take only MSearchPaging and return task type codes. No user
        /// is passed in, so the current user is not chosen here.
        /// </summary>
        public IList<TorroVan.Messages.MCode> SearchTypesOfTaskToDoForCurrentUser(Messages.MSearchPaging paging_) { return API.Task.SearchTypesOfTaskToDoForCurrentUser(paging_, dcc); }
        public IList<TorroVan.Messages.MCode> SearchTypesOfTaskToMonitorForCurrentUser(Messages.MSearchPaging paging_) { return API.Task.SearchTypesOfTaskToMonitorForCurrentUser(paging_, dcc); }
        public IList<TorroVan.Messages.MTaskSummaryInfo> ComputeTasksSummary(Messages.MTaskSummaryCriteria criteria_) { return API.Task.ComputeTasksSummary(criteria_, dcc); }
        /// <summary>
        /// GetTransferBasketForReject and GetTransferBasketForFinish each return an MCode for the
        /// task. Reject and Finish below take MTaskMoveData rather than MTaskData.
        /// </summary>
        public Messages.MCode GetTransferBasketForReject(Messages.MCode tmpthisinstance) { return API.Task.GetTransferBasketForReject(tmpthisinstance, dcc); }
        public Messages.MCode GetTransferBasketForFinish(Messages.MCode tmpthisinstance) { return API.Task.GetTransferBasketForFinish(tmpthisinstance, dcc); }
        public void MarkNotify(Messages.MCode tmpthisinstance, Messages.MTaskNotificationData notificationData_) { API.Task.MarkNotify(tmpthisinstance, notificationData_, dcc); }
        /// <summary>
        /// Accept, Progress, Unassign, Archive and Cancel share MTaskData. Reassign takes
        /// MTaskReassignData and MarkNotify takes MTaskNotificationData, so those two each need
        /// their own payload type.
        /// </summary>
        public void Accept(Messages.MCode tmpthisinstance, Messages.MTaskData data_) { API.Task.Accept(tmpthisinstance, data_, dcc); }
        public void Progress(Messages.MCode tmpthisinstance, Messages.MTaskData data_) { API.Task.Progress(tmpthisinstance, data_, dcc); }
        public void Reassign(Messages.MCode tmpthisinstance, Messages.MTaskReassignData reassignData_) { API.Task.Reassign(tmpthisinstance, reassignData_, dcc); }
        public void Unassign(Messages.MCode tmpthisinstance, Messages.MTaskData data_) { API.Task.Unassign(tmpthisinstance, data_, dcc); }
        public void Reject(Messages.MCode tmpthisinstance, Messages.MTaskMoveData data_) { API.Task.Reject(tmpthisinstance, data_, dcc); }
        /// <summary>
        /// Among the calls that take tmpthisinstance, Split and Diffuse are the only ones that
        /// return a list of codes, passed back as the API gives them.
        /// </summary>
        public IList<TorroVan.Messages.MCode> Split(Messages.MCode tmpthisinstance, Messages.MTaskSplitData splitData_) { return API.Task.Split(tmpthisinstance, splitData_, dcc); }
        public IList<TorroVan.Messages.MCode> Diffuse(Messages.MCode tmpthisinstance, Messages.MTaskDiffusionData diffusionData_) { return API.Task.Diffuse(tmpthisinstance, diffusionData_, dcc); }
        public void Finish(Messages.MCode tmpthisinstance, Messages.MTaskMoveData data_) { API.Task.Finish(tmpthisinstance, data_, dcc); }
        public void Archive(Messages.MCode tmpthisinstance, Messages.MTaskData data_) { API.Task.Archive(tmpthisinstance, data_, dcc); }
        public void Cancel(Messages.MCode tmpthisinstance, Messages.MTaskData data_) { API.Task.Cancel(tmpthisinstance, data_, dcc); }
        public void Transfer(Messages.MCode tmpthisinstance, Messages.MTaskMoveData data_) { API.Task.Transfer(tmpthisinstance, data_, dcc); }
        public void Delete(Messages.MCode tmpthisinstance) { API.Task.Delete(tmpthisinstance, dcc); }
        
    }
    
    #endregion
    
    #region TaskType
    
    /// <summary>
    /// Implements ITaskTypeService: Create, Count, SearchCode, SearchInfo, Load, Update,
    /// Desactivate, Reactivate and Delete, each forwarded to API.TaskType with dcc last.
    /// </summary>
    internal class TaskTypeProprietaryService : ITaskTypeService
    {
        Connection dcc;
        
        public TaskTypeProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        /// <summary>
        /// Create takes MTaskTypeCreateData, while Update takes MTaskTypeData, so the two calls do
        /// not accept the same payload type.
        /// </summary>
        public Messages.MCode Create(Messages.MTaskTypeCreateData definition_) { return API.TaskType.Create(definition_, dcc); }
        public Messages.MInteger Count(Messages.MTaskTypeSearchCriteria criteria_) { return API.TaskType.Count(criteria_, dcc); }
        public IList<TorroVan.Messages.MCode> SearchCode(Messages.MTaskTypeSearchCriteria criteria_) { return API.TaskType.SearchCode(criteria_, dcc); }
        public IList<TorroVan.Messages.MTaskTypeInfo> SearchInfo(Messages.MTaskTypeSearchCriteria criteria_) { return API.TaskType.SearchInfo(criteria_, dcc); }
        public Messages.MTaskTypeInfo Load(Messages.MCode tasktype_) { return API.TaskType.Load(tasktype_, dcc); }
        public void Update(Messages.MCode tmpthisinstance, Messages.MTaskTypeData data_) { API.TaskType.Update(tmpthisinstance, data_, dcc); }
        public void Desactivate(Messages.MCode tmpthisinstance) { API.TaskType.Desactivate(tmpthisinstance, dcc); }
        public void Reactivate(Messages.MCode tmpthisinstance) { API.TaskType.Reactivate(tmpthisinstance, dcc); }
        public void Delete(Messages.MCode tmpthisinstance) { API.TaskType.Delete(tmpthisinstance, dcc); }
        
    }
    
    #endregion
    
    #region Theme
    
    /// <summary>
    /// Implements IThemeService: theme configuration load and save, logo and image downloads as
    /// BinaryData, and lists of available themes, icon sets and images.
    /// </summary>
    internal class ThemeProprietaryService : IThemeService
    {
        Connection dcc;
        
        public ThemeProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        
        /// <summary>
        /// Load and save use the same MDatabaseThemeConfiguration type, so an object returned by
        /// load can be passed back to save.
        /// </summary>
        public Messages.MDatabaseThemeConfiguration LoadThemeConfiguration() { return API.Theme.LoadThemeConfiguration(dcc); }
        public void SaveThemeConfiguration(Messages.MDatabaseThemeConfiguration themeConfiguration_) { API.Theme.SaveThemeConfiguration(themeConfiguration_, dcc); }
        /// <summary>
        /// GetDefaultLogo takes no code, while GetDatabaseLogo takes an MCode. Both return
        /// BinaryData straight from API.Theme.
        /// </summary>
        public BinaryData GetDefaultLogo() { return API.Theme.GetDefaultLogo(dcc); }
        public BinaryData GetDatabaseLogo(Messages.MCode database_) { return API.Theme.GetDatabaseLogo(database_, dcc); }
        public IList<TorroVan.Messages.MString> ListAvailableThemes() { return API.Theme.ListAvailableThemes(dcc); }
        public IList<TorroVan.Messages.MString> ListAvailableIconSets() { return API.Theme.ListAvailableIconSets(dcc); }
        /// <summary>
        /// DownloadImage identifies the image by an MString rather than by an MCode like the logo
        /// lookup above. The value reaches API.Theme.DownloadImage unchanged.
        /// </summary>
        public BinaryData DownloadImage(Messages.MString image_) { return API.Theme.DownloadImage(image_, dcc); }
        public IList<TorroVan.Messages.MImage> SearchImages() { return API.Theme.SearchImages(dcc); }
        
    }
    
    #endregion
    
}
