/*
 * Each member takes an MString first, and that string selects which counter it works on.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IIdGenerationService : IService
    {
        MLong GetNextId(MString tmpthisinstance, MLong increment_);
        void Reset(MString tmpthisinstance, MLong initialValue_);
        void Delete(MString tmpthisinstance);
    }
}
