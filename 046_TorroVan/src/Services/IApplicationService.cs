using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for importing and exporting applications (zda archives) and listing their items.
    /// </summary>
    public interface IApplicationService : IService
    {
        void ImportZda(MApplicationImport pOptions);
        BinaryData ExportZda(MApplicationExportOptions pOptions);
        IList<MInstanceShortInfo> ListItems();
    }
}

