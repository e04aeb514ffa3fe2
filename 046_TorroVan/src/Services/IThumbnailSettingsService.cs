/*
 * Create and Update use different data types, and Count and Search share one criteria type. The
 * tmpthisinstance calls update, Desactivate, Reactivate or Delete one entry by MCode.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IThumbnailSettingsService : IService
    {
        MCode Create(MThumbnailSettingsCreateData thumbnail_);
        MInteger Count(MThumbnailSettingsSearchCriteria searchCriteria_);
        IList<MThumbnailSettingsInfo> Search(MThumbnailSettingsSearchCriteria searchCriteria_);
        MThumbnailSettingsInfo Load(MCode thumbnailsettings_);

        void Update(MCode tmpthisinstance, MThumbnailSettingsData thumbnail_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
