/*
 * Declares thumbnail settings records with create, count, search, load, update, deactivate,
 * reactivate and delete, each paired with an Async method returning a Task. After creation,
 * records are addressed by MCode.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface IThumbnailSettingsService : IService
    {
        MCode Create(MThumbnailSettingsCreateData pThumbnail);
        Task<MCode> CreateAsync(MThumbnailSettingsCreateData pThumbnail);
        /// <summary>
        /// Count and Search share MThumbnailSettingsSearchCriteria, so a count can be taken for the
        /// same filter used in a search.
        /// </summary>
        MInteger Count(MThumbnailSettingsSearchCriteria pSearchCriteria);
        Task<MInteger> CountAsync(MThumbnailSettingsSearchCriteria pSearchCriteria);
        IList<MThumbnailSettingsInfo> Search(MThumbnailSettingsSearchCriteria pSearchCriteria);
        Task<IList<MThumbnailSettingsInfo>> SearchAsync(MThumbnailSettingsSearchCriteria pSearchCriteria);
        MThumbnailSettingsInfo Load(MCode pThumbnailsettings);
        Task<MThumbnailSettingsInfo> LoadAsync(MCode pThumbnailsettings);
        /// <summary>
        /// Update takes MThumbnailSettingsData, not the create type.
        /// </summary>
        void Update(MCode pInstance, MThumbnailSettingsData pThumbnail);
        Task UpdateAsync(MCode pInstance, MThumbnailSettingsData pThumbnail);
        void Desactivate(MCode pInstance);
        Task DesactivateAsync(MCode pInstance);
        void Reactivate(MCode pInstance);
        Task ReactivateAsync(MCode pInstance);
        void Delete(MCode pInstance);
        Task DeleteAsync(MCode pInstance);
    }
}
