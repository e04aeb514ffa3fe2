/*
 * Passes import, export and item listing calls straight to the wrapped application service.
 * Nothing is cached, so each ExportZda call asks the wrapped service again and returns its
 * BinaryData unchanged.
 */
using System.Collections.Generic;

using TorroVan.Messages;
using TorroVan.Tools;
using TorroVan.Types;

namespace TorroVan.Services.Cache {
    public class PresentationApplicationService : IApplicationService, IService {

        private IApplicationService applicationService;

        public PresentationApplicationService(IApplicationService applicationService)
        {
            this.applicationService = applicationService;
        }

        public void ImportZda(MApplicationImport options)
        {
            applicationService.ImportZda(options);
        }

        public BinaryData ExportZda(MApplicationExportOptions tmpparamoptions)
        {
            return applicationService.ExportZda(tmpparamoptions);
        }

        public IList<MInstanceShortInfo> ListItems()
        {
            return applicationService.ListItems();
        }
    }
}
