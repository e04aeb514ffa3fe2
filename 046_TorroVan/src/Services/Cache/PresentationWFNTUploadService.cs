/*
 * Exposes an injected upload service through both IWFNTUploadService and IService, so callers
 * expecting either interface reach the same implementation.
 */
namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Forwards every call to the wrapped service unchanged.
    /// </summary>
    public class PresentationWFNTUploadService : global::TorroVan.Services.IWFNTUploadService, global::TorroVan.Services.IService
    {
        /// <summary>
        /// Assigned only in the constructor, without a null check, so a null argument fails only
        /// when Upload is called.
        /// </summary>
        private global::TorroVan.Services.IWFNTUploadService wfntUploadService;

        public PresentationWFNTUploadService(global::TorroVan.Services.IWFNTUploadService wfntUploadService)
        {
            this.wfntUploadService = wfntUploadService;
        }

        public global::TorroVan.Messages.MWFEventLogDetailUpload Upload(global::TorroVan.Messages.MCode taskId_, global::TorroVan.Messages.MWFTaskUploadData data_)
        {
            // Arguments and result pass through as they are.
            return wfntUploadService.Upload(taskId_, data_);
        }
    }
}
