/*
 * Implements IWFNTVoteService. Vote passes its active task code, vote data and the stored
 * Connection to TorroVan.Services.API.WFNTVote.Vote and returns nothing.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WFNTVoteProprietaryService : IWFNTVoteService, IService
    {
        private Connection dcc;

        public WFNTVoteProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public void Vote(MCode activeTaskId_, MWFNTVoteData data_)
        {
            TorroVan.Services.API.WFNTVote.Vote(activeTaskId_, data_, dcc);
        }
    }
}
