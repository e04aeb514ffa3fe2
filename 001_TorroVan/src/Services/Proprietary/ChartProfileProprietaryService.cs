/*
 * Passes IChartProfileService operations straight to API.ChartProfile with the Connection stored
 * by the constructor. Profiles are created from MChartProfileCreateData, which returns an MCode.
 * They are found by criteria, loaded, updated with MChartProfileUpdateData and deleted by code.
 * Nothing is validated or cached in this class.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary;

class ChartProfileProprietaryService : IChartProfileService
{
  Connection dcc;

  public ChartProfileProprietaryService(Connection dcc)
  {
    this.dcc = dcc;
  }

  public
  MCode
  Create(MChartProfileCreateData ChartProfile_)
  {
    return API.ChartProfile.Create(ChartProfile_, dcc);
  }

  public
  IList<MChartProfileInfo>
  Search(MChartProfileSearchCriteria criteria_)
  {
    return API.ChartProfile.Search(criteria_, dcc);
  }

  public
  MInteger
  Count(MChartProfileSearchCriteria criteria_)
  {
    return API.ChartProfile.Count(criteria_, dcc);
  }

  public
  MChartProfileInfo
  Load(MCode chartprofile_)
  {
    return API.ChartProfile.Load(chartprofile_, dcc);
  }

  public
  void
  Update(MCode tmpthisinstance, MChartProfileUpdateData ChartProfileData_)
  {
    API.ChartProfile.Update(tmpthisinstance, ChartProfileData_, dcc);
  }

  public
  void
  Delete(MCode tmpthisinstance)
  {
    API.ChartProfile.Delete(tmpthisinstance, dcc);
  }
}
