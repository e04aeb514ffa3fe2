/*
 * Forwards chart-profile search, count, load, create, update and delete unchanged to the wrapped
 * IChartProfileService. Since nothing is held here, an Update or Delete needs no invalidation in
 * this class.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationChartProfileService : IChartProfileService
	{
		/// <summary>
		/// This is the sole state, and the constructor stores it without a check.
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
