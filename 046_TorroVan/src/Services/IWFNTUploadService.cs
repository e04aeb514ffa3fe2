/*
 * Declares one upload operation on a task code that returns an MWFEventLogDetailUpload.
 */
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IWFNTUploadService : IService
	{
		MWFEventLogDetailUpload Upload(MCode taskId_, MWFTaskUploadData data_);
	}
}
