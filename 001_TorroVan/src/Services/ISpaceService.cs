/*
 * Declares the contract for spaces, described by MChunk data types. A check report comes two ways:
 * GenerateCheckReportDirectly returns the bytes, and GenerateCheckReport returns an MCode. Both
 * take the same advanced flag.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface ISpaceService : IService
    {
        void Create(MChunkCreateData chunkData_);
        IList<MChunkInfo> Search(MChunkSearchCriteria criteria_);
        MChunkInfo Load(MCode space_);
        void Update(MCode tmpthisinstance, MChunkData chunkData_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        BinaryData GenerateCheckReportDirectly(MCode tmpthisinstance, MBool advanced_);
        MCode GenerateCheckReport(MCode tmpthisinstance, MBool advanced_);
        void Delete(MCode tmpthisinstance);
    }
}
