/*
 * Declares one IService member that takes an active task code and MWFNTVoteData and returns
 * nothing.
 */
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWFNTVoteService : IService
    {
        void Vote(MCode activeTaskId_, MWFNTVoteData data_);
    }
}
