/*
 * Implements IWorkflowEventLogService by forwarding Count, Search and Load to the like-named
 * static methods of TorroVan.Services.API.WorkflowEventLog, appending the Connection stored at
 * construction. Count and Search take the same criteria type, so one criteria object serves both.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WorkflowEventLogProprietaryService : IWorkflowEventLogService, IService
    {
        private Connection dcc;

        public WorkflowEventLogProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MInteger Count(MWFEventLogSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowEventLog.Count(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MWFEventLogInfo> Search(MWFEventLogSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowEventLog.Search(criteria_, dcc);
        }

        public MWFEventLogInfo Load(MCode wfEventLog_)
        {
            return TorroVan.Services.API.WorkflowEventLog.Load(wfEventLog_, dcc);
        }
    }
}
