/*
 * Declares read-only access to workflow event logs: counting and searching with one criteria type,
 * and loading a single entry by its MCode.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
    public interface IWorkflowEventLogService : IService
    {
        MInteger Count(MWFEventLogSearchCriteria criteria_);
        IList<MWFEventLogInfo> Search(MWFEventLogSearchCriteria criteria_);
        MWFEventLogInfo Load(MCode wfEventLog_);
    }
}
