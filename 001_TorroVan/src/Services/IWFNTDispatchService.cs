/*
 * Declares one IService member that turns a node token code and an MWFTaskDispatch message into an
 * MWFEventLogDetailDispatch record.
 */
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IWFNTDispatchService : IService
    {
        MWFEventLogDetailDispatch Report(MCode nodeTokenId_, MWFTaskDispatch data_);
    }
}
