/*
 * Create takes a document code, while Search and Count take no criteria at all.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IRecentDocumentsService : IService
    {
        void Create(MCode recentDocument_);
        IList<MCode> Search();
        MInteger Count();
    }
}
