/*
 * Declares the contract for rendition settings. Create returns an MCode, and Update, Desactivate,
 * Reactivate and Delete each take such a code as tmpthisinstance to pick the settings they act on.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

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
