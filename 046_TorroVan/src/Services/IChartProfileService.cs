using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for chart profiles; instance calls take the profile code first.
    /// </summary>
    public interface IChartProfileService : IService
    {
        MCode Create(MChartProfileCreateData pChartProfile);
        IList<MChartProfileInfo> Search(MChartProfileSearchCriteria pCriteria);
        MInteger Count(MChartProfileSearchCriteria pCriteria);
        MChartProfileInfo Load(MCode pChartprofile);
        void Update(MCode pChartprofile, MChartProfileUpdateData pChartProfileData);
        void Delete(MCode pChartprofile);
    }
}

