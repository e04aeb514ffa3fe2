/*
 * Adapts IAccessControlListService onto the static API.AccessControlList layer. Each method
 * forwards its arguments unchanged and adds the Connection received at construction as the final
 * argument. No validation, caching or exception handling happens here, so results and failures
 * come straight from the API calls. The connection is the only state the class holds.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary;

class AccessControlListProprietaryService : IAccessControlListService
{
  /// <summary>
  /// Set once by the constructor and passed to every API call; nothing in this class replaces it.
  /// </summary>
  Connection dcc;

  public AccessControlListProprietaryService(Connection dcc)
  {
    this.dcc = dcc;
  }

  public
  MCode
  Create(MAccessControlListCreateData accesControlList_)
  {
    return API.AccessControlList.Create(accesControlList_, dcc);
  }

  public
  MInteger
  Count(MAccessControlListSearchCriteria criteria_)
  {
    return API.AccessControlList.Count(criteria_, dcc);
  }

  public
  IList<MAccessControlListInfo>
  Search(MAccessControlListSearchCriteria criteria_)
  {
    return API.AccessControlList.Search(criteria_, dcc);
  }

  public
  MAccessControlListInfo
  Load(MCode accesscontrollist_)
  {
    return API.AccessControlList.Load(accesscontrollist_, dcc);
  }

  public
  MAccessControlListInstanceInfo
  LoadInstance(MCode instance_)
  {
    return API.AccessControlList.LoadInstance(instance_, dcc);
  }

  public
  void
  Update(MCode tmpthisinstance, MAccessControlListData data_)
  {
    API.AccessControlList.Update(tmpthisinstance, data_, dcc);
  }

  public
  void
  Desactivate(MCode tmpthisinstance)
  {
    API.AccessControlList.Desactivate(tmpthisinstance, dcc);
  }

  public
  void
  Reactivate(MCode tmpthisinstance)
  {
    API.AccessControlList.Reactivate(tmpthisinstance, dcc);
  }

  public
  void
  Delete(MCode tmpthisinstance)
  {
    API.AccessControlList.Delete(tmpthisinstance, dcc);
  }
}
