/*
 * Implements IThumbnailSettingsService by delegating each method to the method of the same name on
 * TorroVan.Services.API.ThumbnailSettings. The Connection kept from construction is added as the
 * trailing argument. Return values pass through unchanged, and no caching, validation or other
 * state lives in this class.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class ThumbnailSettingsProprietaryService : IThumbnailSettingsService, IService
    {
        /// <summary>
        /// Assigned once in the constructor without checks and reused for every call, so all calls
        /// through one instance go over the same connection.
        /// </summary>
        private Connection dcc;

        public ThumbnailSettingsProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MCode Create(MThumbnailSettingsCreateData thumbnail_)
        {
            return TorroVan.Services.API.ThumbnailSettings.Create(thumbnail_, dcc);
        }

        /// <summary>
        /// Count and Search take the same criteria type, so one criteria object can be sent to
        /// both.
        /// </summary>
        public MInteger Count(MThumbnailSettingsSearchCriteria searchCriteria_)
        {
            return TorroVan.Services.API.ThumbnailSettings.Count(searchCriteria_, dcc);
        }

        public System.Collections.Generic.IList<MThumbnailSettingsInfo> Search(MThumbnailSettingsSearchCriteria searchCriteria_)
        {
            return TorroVan.Services.API.ThumbnailSettings.Search(searchCriteria_, dcc);
        }

        public MThumbnailSettingsInfo Load(MCode thumbnailsettings_)
        {
            return TorroVan.Services.API.ThumbnailSettings.Load(thumbnailsettings_, dcc);
        }

        public void Update(MCode tmpthisinstance, MThumbnailSettingsData thumbnail_)
        {
            TorroVan.Services.API.ThumbnailSettings.Update(tmpthisinstance, thumbnail_, dcc);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.ThumbnailSettings.Desactivate(tmpthisinstance, dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.ThumbnailSettings.Reactivate(tmpthisinstance, dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            TorroVan.Services.API.ThumbnailSettings.Delete(tmpthisinstance, dcc);
        }
    }
}
