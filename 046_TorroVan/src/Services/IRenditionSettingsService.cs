/*
 * Rendition settings are created, searched and loaded here. Create returns an MCode, the type
 * Load, Update, Desactivate, Reactivate and Delete take, and Search and Count share one criteria
 * type.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IRenditionSettingsService : IService
    {
        MCode Create(MRenditionSettingsCreateData renditionSettings_);
        IList<MRenditionSettingsInfo> Search(MRenditionSettingsSearchCriteria criteria_);
        MInteger Count(MRenditionSettingsSearchCriteria criteria_);
        MRenditionSettingsInfo Load(MCode renditionsettings_);

        void Update(MCode tmpthisinstance, MRenditionSettingsData renditionSettingsData_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
