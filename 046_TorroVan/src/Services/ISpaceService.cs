/*
 * Spaces are expressed through chunk types. Create returns nothing, Search returns MChunkInfo
 * items, and the tmpthisinstance calls update, Desactivate, Reactivate or Delete one space.
 */
using System.Collections.Generic;

using System.ServiceModel;

using TorroVan.Messages;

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
        void Delete(MCode tmpthisinstance);
    }
}
