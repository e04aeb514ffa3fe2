/*
 * Declares one signing operation on a task code that returns an MWFEventLogDetailSign.
 */
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IWFNTSignService : IService
	{
		MWFEventLogDetailSign Sign(MCode taskId_, MWFTaskSign data_);
	}
}
