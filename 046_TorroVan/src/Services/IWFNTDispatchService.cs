/*
 * Declares one operation that takes a node token code and dispatch data and returns an
 * MWFEventLogDetailDispatch.
 */
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IWFNTDispatchService : IService
	{
		MWFEventLogDetailDispatch Report(MCode nodeTokenId_, MWFTaskDispatch data_);
	}
}
