/*
 * Saves the field values for one workflow task. The task's code fills the {taskId} placeholder and
 * the MWFFillFieldsSaveData is posted as a plain body to the fillfields segment. The reply is read
 * back as the event log detail recording that step.
 */
using System;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WFNTFillFieldsProprietaryService:IWFNTFillFieldsService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WFNTFillFieldsProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IWFNTFillFieldsService Members
    /// <see cref="IWFNTFillFieldsService.FillFields"/>
    public Messages.MWFEventLogDetailFillFields FillFields(Messages.MCode pTaskId,Messages.MWFFillFieldsSaveData pData)
    {
      return Connection.SendPost<Messages.MWFEventLogDetailFillFields>("/database/code({database})/wfntfillfields/code({taskId})/fillfields", new String[] { "taskId" }
            , new LowLevel.IMessage[] { pTaskId }, pData);
    }
    #endregion
  }
  #endregion
}
