/*
 * Implements IWFNTVerifyService with two methods. Each passes a single MCode and the Connection
 * stored at construction to the same-named static method of TorroVan.Services.API.WFNTVerify and
 * returns its MBool.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WFNTVerifyProprietaryService : IWFNTVerifyService, IService
    {
        private Connection dcc;

        public WFNTVerifyProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MBool TryToCompleteTask(MCode taskId_)
        {
            return TorroVan.Services.API.WFNTVerify.TryToCompleteTask(taskId_, dcc);
        }

        public MBool CreateVerifyTask(MCode task_)
        {
            return TorroVan.Services.API.WFNTVerify.CreateVerifyTask(task_, dcc);
        }
    }
}
