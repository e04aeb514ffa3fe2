/*
 * Declares one operation that takes a task code and an object code and returns an
 * MWFEventLogDetailCreateObject.
 */
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IWFNTCreateObjectService : IService
	{
		MWFEventLogDetailCreateObject Report(MCode taskId_, MCode objectId_);
	}
}
