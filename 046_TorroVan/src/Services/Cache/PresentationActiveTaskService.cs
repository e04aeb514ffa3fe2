/*
 * Forwards every active task call unchanged to the wrapped IActiveTaskService. Nothing is cached,
 * so each result, count and summary comes straight from that service. The class gives the active
 * task service the same wrapper shape as the other services in this namespace, which fills the
 * IActiveTaskService and IService roles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services.Cache {
    public class PresentationActiveTaskService : IActiveTaskService, IService {

        /// <summary>
        /// Set once in the constructor and never null-checked, so a null service fails on the first
        /// call.
        /// </summary>
        private IActiveTaskService taskService;

        public PresentationActiveTaskService(IActiveTaskService taskService)
        {
            this.taskService = taskService;
        }

        public void AcceptTask(MCode tmpthisinstance)
        {
            taskService.AcceptTask(tmpthisinstance);
        }
        public void CompleteTask(MCode tmpthisinstance)
        {
            taskService.CompleteTask(tmpthisinstance);
        }
        /// <summary>
        /// The data objects passed here and to UpdateTaskData, CreateSubtask and
        /// UpdateSubtaskLockState reach the wrapped service as given.
        /// </summary>
        public void CompleteTaskWithData(MCode tmpthisinstance, MWFTask data_)
        {
            taskService.CompleteTaskWithData(tmpthisinstance, data_);
        }
        public IList<MActiveTaskSummaryInfo> ComputeActiveTasksSummary(MActiveTaskSearchCriteria criteria_)
        {
            return taskService.ComputeActiveTasksSummary(criteria_);
        }
        public MInteger Count(MActiveTaskSearchCriteria criteria_)
        {
            return taskService.Count(criteria_);
        }
        public MActiveTaskInfo Load(MCode activeTask_)
        {
            return taskService.Load(activeTask_);
        }
        public void ReassignTask(MCode tmpthisinstance, MCode newUser_)
        {
            taskService.ReassignTask(tmpthisinstance, newUser_);
        }
        public IList<MActiveTaskInfo> Search(MActiveTaskSearchCriteria criteria_)
        {
            return taskService.Search(criteria_);
        }
        public IList<MActiveTaskFullInfo> SearchFullInfo(MActiveTaskSearchCriteria criteria_)
        {
            return taskService.SearchFullInfo(criteria_);
        }
        public IList<MCode> SearchDistinctGraphNames(MActiveTaskSearchCriteria data_)
        {
            return taskService.SearchDistinctGraphNames(data_);
        }
        public IList<MWFGraphNodePair> SearchDistinctNodeNames(MActiveTaskSearchCriteria data_)
        {
            return taskService.SearchDistinctNodeNames(data_);
        }
        public void UnassignTask(MCode tmpthisinstance)
        {
            taskService.UnassignTask(tmpthisinstance);
        }

        public void UpdateTaskData(MCode instance, MWFTask data)
        {
            taskService.UpdateTaskData(instance, data);
        }

        public void CreateSubtask(MCode instance, MTaskCreateData data, MBool state)
        {
            taskService.CreateSubtask(instance, data, state);
        }

        public void UpdateSubtaskLockState(MCode instance, MCode data, MBool state)
        {
            taskService.UpdateSubtaskLockState(instance, data, state);
        }
    }
}
