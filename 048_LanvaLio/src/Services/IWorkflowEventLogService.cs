/*
 * Declares counting and searching workflow event log entries with one shared
 * MWFEventLogSearchCriteria, plus loading a single entry by its MCode. Each operation exists in
 * blocking and Task form.
 */
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWorkflowEventLogService : IService
    {
        MInteger Count( MWFEventLogSearchCriteria pCriteria);

        Task<MInteger> CountAsync( MWFEventLogSearchCriteria pCriteria);

        IList<MWFEventLogInfo> Search( MWFEventLogSearchCriteria pCriteria);

        Task<IList<MWFEventLogInfo>> SearchAsync( MWFEventLogSearchCriteria pCriteria);

        #region Instance methods

        MWFEventLogInfo Load( MCode pWfEventLog);

        Task<MWFEventLogInfo> LoadAsync( MCode pWfEventLog);

        #endregion
    }
}
