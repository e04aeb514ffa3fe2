/*
 * Forwards user personalization key operations to the connection. Unlike the other services here,
 * every call is a POST, including search, load and delete, and the last route segment names the
 * action. Search sends its criteria as the request body instead of as query values, and there is
 * no count call. Calls on one key fill the {userpersonalization} placeholder with its code.
 */
using System;

using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class UserPersonalizationProprietaryService : IUserPersonalizationService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public UserPersonalizationProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IUserPersonalizationService Members

    /// <see cref="IUserPersonalizationService.Create(MUserPersonalizationKeyCreateData)"/>
    public MCode Create(MUserPersonalizationKeyCreateData pPersonalizationKey)
    {
      // The key data is posted to the create segment, and the reply is read as the new key's code.
      return Connection.SendPost<MCode>("/database/code({database})/userpersonalization/create", new String[0], new LowLevel.IMessage[0], pPersonalizationKey);
    }

    /// <see cref="IUserPersonalizationService.Search"/>
    public System.Collections.Generic.IList<MUserPersonalizationKeyInfo> Search(MUserPersonalizationKeySearchCriteria pCriteria)
    {
      return Connection.SendPost<System.Collections.Generic.IList<MUserPersonalizationKeyInfo>>("/database/code({database})/userpersonalization/search", new String[0], new LowLevel.IMessage[0], pCriteria);
    }

    /// <see cref="IUserPersonalizationService.Load"/>
    public MUserPersonalizationKeyInfo Load(MCode pUserpersonalization)
    {
      // Load posts a null body, so the key's code reaches the server only through the
      // {userpersonalization} placeholder.
      return Connection.SendPost<MUserPersonalizationKeyInfo>("/database/code({database})/userpersonalization/code({userpersonalization})/load", new String[] { "userpersonalization" }
            , new LowLevel.IMessage[] { pUserpersonalization }, null);
    }

    /// <see cref="IUserPersonalizationService.Update"/>
    public void Update(MCode pUserpersonalization, MUserPersonalizationKeyInfo pData)
    {
      // Update posts to the bare item route with no action segment, and its data is a full
      // MUserPersonalizationKeyInfo, the same type Load returns.
      Connection.SendPost<Object>("/database/code({database})/userpersonalization/code({userpersonalization})", new String[] { "userpersonalization" }
            , new LowLevel.IMessage[] { pUserpersonalization }, pData);
    }

    /// <see cref="IUserPersonalizationService.Delete"/>
    public void Delete(MCode pUserpersonalization)
    {
      // Deletion is a POST with a null body to the delete segment, not an HTTP DELETE call.
      Connection.SendPost<Object>("/database/code({database})/userpersonalization/code({userpersonalization})/delete", new String[] { "userpersonalization" }
            , new LowLevel.IMessage[] { pUserpersonalization }, null);
    }
    #endregion

  }
  #endregion
}
