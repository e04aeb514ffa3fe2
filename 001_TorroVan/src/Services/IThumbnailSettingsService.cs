/*
 * Declares thumbnail settings operations behind IService. Create and Update both take their
 * message in a parameter named thumbnail_, and Count and Search share one criteria type. The last
 * four members each take an MCode tmpthisinstance first.
 */
using System.Collections.Generic;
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
