/*
 * Declares Vote, in blocking and Task form, which takes an active task code and vote data and
 * returns no result.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWFNTVoteService : IService
    {
        void Vote(MCode pActiveTaskId, MWFNTVoteData pData);

        Task VoteAsync(MCode pActiveTaskId, MWFNTVoteData pData);    
    }
}
