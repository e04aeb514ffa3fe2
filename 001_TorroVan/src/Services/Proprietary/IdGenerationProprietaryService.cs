/*
 * Implements IIdGenerationService by forwarding each call, with the stored Connection appended, to
 * the static IdGeneration helper and returning its result unchanged.
 */
using TorroVan.Messages;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;

namespace TorroVan.Services.Proprietary
{
    internal class IdGenerationProprietaryService : IIdGenerationService
    {
        private Connection dcc;

        public IdGenerationProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        /// <summary>
        /// The MString in tmpthisinstance selects what to act on; Reset and Delete take it the same
        /// way.
        /// </summary>
        public MLong GetNextId(MString tmpthisinstance, MLong increment_)
        {
            return IdGeneration.GetNextId(tmpthisinstance, increment_, this.dcc);
        }

        public void Reset(MString tmpthisinstance, MLong initialValue_)
        {
            IdGeneration.Reset(tmpthisinstance, initialValue_, this.dcc);
        }

        public void Delete(MString tmpthisinstance)
        {
            IdGeneration.Delete(tmpthisinstance, this.dcc);
        }
    }
}
