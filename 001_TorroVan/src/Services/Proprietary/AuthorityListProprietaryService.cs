/*
 * Wraps API.AuthorityList behind IAuthorityListService, forwarding each argument unchanged
 * together with the Connection supplied at construction. Besides whole-list create, count, search,
 * load and delete, it exposes full and partial updates, deactivation and reactivation, and
 * entry-level changes inside a list. Calls acting on an existing list take that list's MCode
 * first. No checks, retries or caching are added here.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary;

class AuthorityListProprietaryService : IAuthorityListService
{
  Connection dcc;

  public AuthorityListProprietaryService(Connection dcc)
  {
    this.dcc = dcc;
  }

  public
  MCode
  Create(MAuthorityListCreateData authorityList_)
  {
    return API.AuthorityList.Create(authorityList_, dcc);
  }

  public
  MInteger
  Count(MAuthorityListSearchCriteria criteria_)
  {
    return API.AuthorityList.Count(criteria_, dcc);
  }

  public
  IList<MAuthorityListInfo>
  Search(MAuthorityListSearchCriteria criteria_)
  {
    return API.AuthorityList.Search(criteria_, dcc);
  }

  public
  MAuthorityListInfo
  Load(MCode authoritylist_)
  {
    return API.AuthorityList.Load(authoritylist_, dcc);
  }

  public
  void
  Update(MCode tmpthisinstance, MAuthorityListData data_)
  {
    API.AuthorityList.Update(tmpthisinstance, data_, dcc);
  }

  public
  void
  PartialUpdate(MCode tmpthisinstance, MAuthorityListPartialUpdateData partialData_)
  {
    API.AuthorityList.PartialUpdate(tmpthisinstance, partialData_, dcc);
  }

  /// <summary>
  /// Returns the MCode produced by API.AuthorityList.AddEntry. UpdateEntry and DeleteEntry address
  /// an entry by an MCode passed after the list's own code.
  /// </summary>
  public
  MCode
  AddEntry(MCode tmpthisinstance, MAuthorityListEntryData alentry_)
  {
    return API.AuthorityList.AddEntry(tmpthisinstance, alentry_, dcc);
  }

  public
  void
  UpdateEntry(MCode tmpthisinstance, MCode alentry_, MAuthorityListEntryData data_)
  {
    API.AuthorityList.UpdateEntry(tmpthisinstance, alentry_, data_, dcc);
  }

  public
  void
  DeleteEntry(MCode tmpthisinstance, MCode alentry_)
  {
    API.AuthorityList.DeleteEntry(tmpthisinstance, alentry_, dcc);
  }

  public
  void
  Desactivate(MCode tmpthisinstance)
  {
    API.AuthorityList.Desactivate(tmpthisinstance, dcc);
  }

  public
  void
  Reactivate(MCode tmpthisinstance)
  {
    API.AuthorityList.Reactivate(tmpthisinstance, dcc);
  }

  public
  void
  Delete(MCode tmpthisinstance)
  {
    API.AuthorityList.Delete(tmpthisinstance, dcc);
  }
}
