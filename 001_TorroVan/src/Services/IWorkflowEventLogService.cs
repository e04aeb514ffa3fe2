/*
 * Declares read access to workflow event log entries behind IService: a count and a search over
 * the same criteria, and loading one entry by code, with no member that creates or changes an
 * entry.
 */
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWorkflowEventLogService : IService
    {
        MInteger Count(MWFEventLogSearchCriteria criteria_);
        IList<MWFEventLogInfo> Search(MWFEventLogSearchCriteria criteria_);
        MWFEventLogInfo Load(MCode wfEventLog_);
    }
}
