/*
 * Uploads data for one workflow task, with the task's code filling the {taskId} placeholder.
 * Unlike the other workflow node services here, the data goes as a multipart POST. The reply is
 * read as the upload's event log detail.
 */
using System;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WFNTUploadProprietaryService:IWFNTUploadService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WFNTUploadProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IWFNTUploadService Members
    /// <see cref="IWFNTUploadService.Upload"/>
    public Messages.MWFEventLogDetailUpload Upload(Messages.MCode pTaskId, Messages.MWFTaskUploadData pData)
    {
      return Connection.SendPostMultipart<Messages.MWFEventLogDetailUpload>("/database/code({database})/wfntupload/code({taskId})/upload", new String[] { "taskId" }
            , new LowLevel.IMessage[] { pTaskId }, pData);
    }
    #endregion
  }
  #endregion
}
