/*
 * Declares Report, in blocking and Task form, which takes a node token code and MWFTaskDispatch
 * data and returns an MWFEventLogDetailDispatch.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWFNTDispatchService : IService
    {
        MWFEventLogDetailDispatch Report( MCode pNodeTokenId,  MWFTaskDispatch pData);
        
        Task<MWFEventLogDetailDispatch> ReportAsync( MCode pNodeTokenId,  MWFTaskDispatch pData);  
    }
}
