/*
 * Passes each user group operation to the connection given to the constructor as one HTTP call,
 * with no state beyond that connection. Every query on the group collection uses the same
 * usergroup route and the same criteria object. Only the "format" query value changes what comes
 * back. Calls on one group insert its code into the route through the {usergroup} placeholder.
 * Update, Desactivate, Reactivate and Delete return nothing to the caller.
 */
using System;

using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class UserGroupProprietaryService:IUserGroupService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public UserGroupProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IUserGroupService Members
    /// <see cref="IUserGroupService.Create"/>
    public MCode Create(MUserGroupCreateData pDefinition)
    {
      // Only {database} appears in the route here. The definition is posted as the body, and the
      // reply is read as the code of the new group.
      return Connection.SendPost<MCode>("/database/code({database})/usergroup", new String[0], new LowLevel.IMessage[0], pDefinition);
    }

    /// <see cref="IUserGroupService.Count"/>
    public MInteger Count(MUserGroupSearchCriteria pCriteria)
    {
      // The "format" and "criteria" names pair with the values at the same index. "count" returns
      // an MInteger, "code" a list of codes, "shortinfo" a list of MUserGroupShortInfo, and "info"
      // a list of MUserGroupInfo.
      return Connection.SendGet<MInteger>("/database/code({database})/usergroup", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("count"), pCriteria });
    }

    /// <see cref="IUserGroupService.SearchCode"/>
    public System.Collections.Generic.IList<MCode> SearchCode(MUserGroupSearchCriteria pCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MCode>>("/database/code({database})/usergroup", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("code"), pCriteria });
    }

    /// <see cref="IUserGroupService.SearchShortInfo"/>
    public System.Collections.Generic.IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria pCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MUserGroupShortInfo>>("/database/code({database})/usergroup", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("shortinfo"), pCriteria });
    }

    /// <see cref="IUserGroupService.SearchInfo"/>
    public System.Collections.Generic.IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria pCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MUserGroupInfo>>("/database/code({database})/usergroup", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("info"), pCriteria });
    }

    /// <see cref="IUserGroupService.Load"/>
    public MUserGroupInfo Load(MCode pUsergroup)
    {
      // The group code fills the {usergroup} placeholder, and this GET sends no query values.
      return Connection.SendGet<MUserGroupInfo>("/database/code({database})/usergroup/code({usergroup})", new String[] { "usergroup" }
            , new LowLevel.IMessage[] { pUsergroup }, new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IUserGroupService.Update"/>
    public void Update(MCode pUsergroup, MUserGroupUpdateData pData)
    {
      // Update POSTs to the same route that Load reads with GET and Delete removes with DELETE, so
      // the HTTP verb alone selects the operation.
      Connection.SendPost<Object>("/database/code({database})/usergroup/code({usergroup})", new String[] { "usergroup" }
            , new LowLevel.IMessage[] { pUsergroup }, pData);
    }

    /// <see cref="IUserGroupService.Desactivate"/>
    public void Desactivate(MCode pUsergroup)
    {
      // Desactivate and Reactivate post a null body; the trailing route segment is the only
      // difference between them.
      Connection.SendPost<Object>("/database/code({database})/usergroup/code({usergroup})/desactivate", new String[] { "usergroup" }
            , new LowLevel.IMessage[] { pUsergroup }, null);
    }

    /// <see cref="IUserGroupService.Reactivate"/>
    public void Reactivate(MCode pUsergroup)
    {
      Connection.SendPost<Object>("/database/code({database})/usergroup/code({usergroup})/reactivate", new String[] { "usergroup" }
            , new LowLevel.IMessage[] { pUsergroup }, null);
    }

    /// <see cref="IUserGroupService.Delete"/>
    public void Delete(MCode pUsergroup)
    {
      Connection.SendDelete<Object>("/database/code({database})/usergroup/code({usergroup})", new String[] { "usergroup" }
            , new LowLevel.IMessage[] { pUsergroup });
    }
    #endregion

  }
  #endregion
}
