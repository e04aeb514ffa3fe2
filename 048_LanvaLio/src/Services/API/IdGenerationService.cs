using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;
using System.Threading.Tasks;
namespace LanvaLio.Services.API
{
    /// <summary>
    /// Exposes service around ID generation.
    /// </summary>
    /// <remarks>While id generation can be done through DML and
    /// <xref href="System.Data.Sql.SelectOrderItem" /> this adapter
    /// exposes additional features like resetting a counter or choosing a
    /// non 1 incrementor.
    /// </remarks>
    internal sealed class IdGenerationService :
        IIdGenerationService, IService
    {
        /// <summary>
        /// Constructor for internal use by Adapter
        /// </summary>
        public IdGenerationService(IConnection pConnection)
        {
            Connection = pConnection;
        }
        /// <summary> Private connection used for communication </summary>
        public IConnection Connection { get; }
    
        /// <summary>
        /// Increment an ID generation resource.
        /// </summary>
        /// <remarks>While id generation can be done through DML and
        /// SelectOrderItem this adapter exposed additional features like
        /// resetting a counter or choosing a non 1 incrementor.
        /// </remarks>
        public MLong GetNextId(MString pIdgeneration, MLong pIncrement)
        {
			// The increment is sent as the POST body, so a value of 5 advances the counter by 5 in
			// a single request and one value comes back.
			return Connection.SendPost<MLong>("/database/code({database})/idgeneration/code({idgeneration})", new string[]{"idgeneration"}, new IMessage[]{pIdgeneration}, pIncrement);
        }
        /// <summary>
        /// Increment an ID generation resource.
        /// </summary>
        /// <remarks>While id generation can be done through DML and
        /// SelectOrderItem this adapter exposed additional features like
        /// resetting a counter or choosing a non 1 incrementor.
        /// </remarks>
        public Task<MLong> GetNextIdAsync(MString pIdgeneration, MLong pIncrement) 
        {
			return Connection.SendPostAsync<MLong>("/database/code({database})/idgeneration/code({idgeneration})", new string[]{"idgeneration"}, new IMessage[]{pIdgeneration}, pIncrement);
        }
        /// <summary>
        /// Reset the internal counter to a given value
        /// </summary>
        /// <remarks> All subsequent increment with
        /// <xref href="LanvaLio.Services.API.IIdGenerationService.GetNextId(LanvaLio.Messages.MString,LanvaLio.Messages.MLong)" />
        /// or <xref href="LanvaLio.Services.API.IIdGenerationService.GetNextIdAsync(LanvaLio.Messages.MString,LanvaLio.Messages.MLong)"
        /// /> will start counting from that specific value.
        /// </remarks>
        public void Reset(MString pIdgeneration, MLong pInitialValue)
        {
			// The initial value is sent as the POST body; later GetNextId calls count from it.
			Connection.SendPost<object>("/database/code({database})/idgeneration/code({idgeneration})/reset", new string[]{"idgeneration"}, new IMessage[]{pIdgeneration}, pInitialValue);
        }
        /// <summary>
        /// Reset the internal counter to a given value
        /// </summary>
        /// <remarks> All subsequent increment with
        /// <xref href="LanvaLio.Services.API.IIdGenerationService.GetNextId(LanvaLio.Messages.MString,LanvaLio.Messages.MLong)" />
        /// or <xref href="LanvaLio.Services.API.IIdGenerationService.GetNextIdAsync(LanvaLio.Messages.MString,LanvaLio.Messages.MLong)"
        /// /> will start counting from that specific value.
        /// </remarks>
        public Task ResetAsync(MString pIdgeneration, MLong pInitialValue) 
        {
			return Connection.SendPostAsync<object>("/database/code({database})/idgeneration/code({idgeneration})/reset", new string[]{"idgeneration"}, new IMessage[]{pIdgeneration}, pInitialValue);
        }
        /// <summary>
        /// Permanently delete a given ID generation entry
        /// </summary>
        public void Delete(MString pIdgeneration)
        {
			// DELETE sends no body; only the generation code bound into the path identifies the
			// entry.
			Connection.SendDelete<object>("/database/code({database})/idgeneration/code({idgeneration})", new string[]{"idgeneration"}, new IMessage[]{pIdgeneration});
        }
        /// <summary>
        /// Permanently delete a given ID generation entry
        /// </summary>
        public Task DeleteAsync(MString pIdgeneration) 
        {
			return Connection.SendDeleteAsync<object>("/database/code({database})/idgeneration/code({idgeneration})", new string[]{"idgeneration"}, new IMessage[]{pIdgeneration});
        }
    }
}
