/*
 * Forwards each of the six chart profile operations (count, create, delete, load, search, update)
 * to a wrapped chart profile service and returns its result unchanged. No cache is kept, so every
 * Load reaches the inner service.
 */
using System;
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Service for managing ChartProfile objects
    /// </summary>
    public class PresentationChartProfileService : IChartProfileService
    {
        /// <summary>
        /// The only state; set once by the constructor.
        /// </summary>
        private IChartProfileService chartProfileService;

        public PresentationChartProfileService(IChartProfileService chartProfileService)
        {
            this.chartProfileService = chartProfileService;
        }

        public MInteger Count(MChartProfileSearchCriteria criteria_)
        {
            return chartProfileService.Count(criteria_);
        }

        public MCode Create(MChartProfileCreateData ChartProfile_)
        {
            return chartProfileService.Create(ChartProfile_);
        }

        public void Delete(MCode tmpthisinstance)
        {
            chartProfileService.Delete(tmpthisinstance);
        }

        public MChartProfileInfo Load(MCode chartprofile_)
        {
            // Not cached, so two Loads of the same code make two inner calls.
            return chartProfileService.Load(chartprofile_);
        }

        public IList<MChartProfileInfo> Search(MChartProfileSearchCriteria criteria_)
        {
             return chartProfileService.Search(criteria_);
        }

        public void Update(MCode tmpthisinstance, MChartProfileUpdateData ChartProfileData_)
        {
            chartProfileService.Update(tmpthisinstance, ChartProfileData_);
        }
    }
}
