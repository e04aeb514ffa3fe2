/*
 * Implements IActiveTaskService as a thin pass-through to API.ActiveTask, adding the Connection
 * supplied at construction to every call. The search-style calls take an MActiveTaskSearchCriteria
 * and return a count, task lists, distinct graph or node names, or summaries. Load takes a task
 * MCode, and the task actions take the task's MCode first and return nothing. No argument checks
 * or error handling are added, so whatever the API layer returns or throws reaches the caller
 * directly.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary;

class ActiveTaskProprietaryService : IActiveTaskService
{
  /// <summary>
  /// The only state: set in the constructor and used by every forwarded call.
  /// </summary>
  Connection dcc;

  public ActiveTaskProprietaryService(Connection dcc)
  {
    this.dcc = dcc;
  }

  public
  MInteger
  Count(MActiveTaskSearchCriteria criteria_)
  {
    return API.ActiveTask.Count(criteria_, dcc);
  }

  public
  IList<MActiveTaskInfo>
  Search(MActiveTaskSearchCriteria criteria_)
  {
    return API.ActiveTask.Search(criteria_, dcc);
  }

  public
  IList<MActiveTaskFullInfo>
  SearchFullInfo(MActiveTaskSearchCriteria criteria_)
  {
    return API.ActiveTask.SearchFullInfo(criteria_, dcc);
  }

  public
  MActiveTaskInfo
  Load(MCode activeTask_)
  {
    return API.ActiveTask.Load(activeTask_, dcc);
  }

  public
  IList<MCode>
  SearchDistinctGraphNames(MActiveTaskSearchCriteria data_)
  {
    return API.ActiveTask.SearchDistinctGraphNames(data_, dcc);
  }

  public
  IList<MWFGraphNodePair>
  SearchDistinctNodeNames(MActiveTaskSearchCriteria data_)
  {
    return API.ActiveTask.SearchDistinctNodeNames(data_, dcc);
  }

  public
  IList<MActiveTaskSummaryInfo>
  ComputeActiveTasksSummary(MActiveTaskSearchCriteria criteria_)
  {
    return API.ActiveTask.ComputeActiveTasksSummary(criteria_, dcc);
  }

  public
  void
  AcceptTask(MCode tmpthisinstance)
  {
    API.ActiveTask.AcceptTask(tmpthisinstance, dcc);
  }

  public
  void
  CompleteTask(MCode tmpthisinstance)
  {
    API.ActiveTask.CompleteTask(tmpthisinstance, dcc);
  }

  public
  void
  CompleteTaskWithData(MCode tmpthisinstance, MWFTask data_)
  {
    API.ActiveTask.CompleteTaskWithData(tmpthisinstance, data_, dcc);
  }

  public
  void
  ReassignTask(MCode tmpthisinstance, MCode newUser_)
  {
    API.ActiveTask.ReassignTask(tmpthisinstance, newUser_, dcc);
  }

  public
  void
  UnassignTask(MCode tmpthisinstance)
  {
    API.ActiveTask.UnassignTask(tmpthisinstance, dcc);
  }

  public
  void
  UpdateTaskData(MCode tmpthisinstance, MWFTask data_)
  {
    API.ActiveTask.UpdateTaskData(tmpthisinstance, data_, dcc);
  }

  /// <summary>
  /// subtaskData_ and lockParent_ are forwarded exactly as given; any effect of the lock flag is
  /// decided inside API.ActiveTask, not here.
  /// </summary>
  public
  void
  CreateSubtask(MCode tmpthisinstance, MTaskCreateData subtaskData_, MBool lockParent_)
  {
    API.ActiveTask.CreateSubtask(tmpthisinstance, subtaskData_, lockParent_, dcc);
  }

  public
  void
  UpdateSubtaskLockState(MCode tmpthisinstance, MCode subtaskId_, MBool lockState_)
  {
    API.ActiveTask.UpdateSubtaskLockState(tmpthisinstance, subtaskId_, lockState_, dcc);
  }
}
