/*
 * Create adds an MCode to the list. The four searches take no criteria and return codes, or short,
 * normal or full object info.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IRecentDocumentsService : IService
    {
        void Create(MCode recentDocument_);
        IList<MCode> SearchId();
        IList<MDCObjectShortInfo> SearchShortInfo();
        IList<MDCObjectInfo> Search();
        IList<MDCObjectFullInfo> SearchFullInfo();
        MInteger Count();
    }
}
