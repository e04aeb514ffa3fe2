/*
 * Declares a WCF contract that needs a session, for moving data. Upload sends UploadData, and
 * Download takes DownloadParameters and returns DownloadData; each is offered both synchronously
 * and as an asynchronous Begin/End pair.
 */
using System;
using System.ServiceModel;

namespace CyvaTixApi
{
    [ServiceContract(Namespace = "http://IPS12Server", Name = "IProjectServiceMtom", SessionMode = SessionMode.Required)]
    public interface IProjectServiceMtom
    {
        [OperationContract]
        void MtomPing();

        [OperationContract]
        void Upload(UploadData data);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginUpload(UploadData data, AsyncCallback callback, object state);
        /// <summary>
        /// It has no OperationContract of its own because WCF pairs it with BeginUpload by name,
        /// and the pair maps to the same Upload operation as the synchronous method.
        /// </summary>
        void EndUpload(IAsyncResult result);

        [OperationContract]
        DownloadData Download(DownloadParameters parameters);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginDownload(DownloadParameters parameters, AsyncCallback callback, object state);
        DownloadData EndDownload(IAsyncResult result);
    }
}
