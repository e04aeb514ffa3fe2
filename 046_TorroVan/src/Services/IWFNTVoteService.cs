/*
 * Declares one voting operation on an active task's code, with no return value.
 */
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IWFNTVoteService : IService
	{
		void Vote(MCode activeTaskId_, MWFNTVoteData data_);
	}
}
