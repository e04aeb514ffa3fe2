/*
 * Turns each thumbnail settings operation into a single HTTP call on the connection passed to the
 * constructor; the class keeps no other state. Calls on the whole collection use the
 * thumbnailsettings route under the database. Calls on one item add a code segment that names it.
 * Count and Search use the same route and differ only in the format query value. Each call returns
 * what the connection reads from the reply, or nothing for updates and activation changes.
 */
using System;

using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class ThumbnailSettingsProprietaryService:IThumbnailSettingsService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public ThumbnailSettingsProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    /// <see cref="IThumbnailSettingsService.Create"/>
    public MCode Create(MThumbnailSettingsCreateData pThumbnail)
    {
      // The empty name and value arrays mean only {database} appears in the route. The settings go
      // as the POST body, and the reply is read as the new item's code.
      return Connection.SendPost<MCode>("/database/code({database})/thumbnailsettings", new String[0], new LowLevel.IMessage[0], pThumbnail);
    }

    /// <see cref="IThumbnailSettingsService.Count"/>
    public MInteger Count(MThumbnailSettingsSearchCriteria pSearchCriteria)
    {
      // Each query name is paired with the value at the same index. Sending "count" here returns a
      // number instead of the matching items; Search below sends "info" on the same route.
      return Connection.SendGet<MInteger>("/database/code({database})/thumbnailsettings", new String[0], new LowLevel.IMessage[0], new String[] { "format", "searchCriteria" }
            , new LowLevel.IMessage[] { new MCode("count"), pSearchCriteria });
    }

    /// <see cref="IThumbnailSettingsService.Search(MThumbnailSettingsSearchCriteria)"/>
    public System.Collections.Generic.IList<MThumbnailSettingsInfo> Search(MThumbnailSettingsSearchCriteria pSearchCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MThumbnailSettingsInfo>>("/database/code({database})/thumbnailsettings", new String[0], new LowLevel.IMessage[0], new String[] { "format", "searchCriteria" }
            , new LowLevel.IMessage[] { new MCode("info"), pSearchCriteria });
    }

    /// <see cref="IThumbnailSettingsService.Load"/>
    public MThumbnailSettingsInfo Load(MCode pThumbnailsettings)
    {
      // The {thumbnailsettings} placeholder is filled from pThumbnailsettings, and the GET carries
      // no query values.
      return Connection.SendGet<MThumbnailSettingsInfo>("/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new String[] { "thumbnailsettings" }
            , new LowLevel.IMessage[] { pThumbnailsettings }, new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IThumbnailSettingsService.Update"/>
    public void Update(MCode pThumbnailsettings, MThumbnailSettingsData pThumbnail)
    {
      // Update POSTs to the same item route that Load reads with GET and Delete removes with
      // DELETE, so the verb alone selects the operation.
      Connection.SendPost<Object>("/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new String[] { "thumbnailsettings" }
            , new LowLevel.IMessage[] { pThumbnailsettings }, pThumbnail);
    }

    /// <see cref="IThumbnailSettingsService.Desactivate"/>
    public void Desactivate(MCode pThumbnailsettings)
    {
      // Desactivate and Reactivate post a null body, because the last route segment carries the
      // whole action.
      Connection.SendPost<Object>("/database/code({database})/thumbnailsettings/code({thumbnailsettings})/desactivate", new String[] { "thumbnailsettings" }
            , new LowLevel.IMessage[] { pThumbnailsettings }, null);
    }

    /// <see cref="IThumbnailSettingsService.Reactivate"/>
    public void Reactivate(MCode pThumbnailsettings)
    {
      Connection.SendPost<Object>("/database/code({database})/thumbnailsettings/code({thumbnailsettings})/reactivate", new String[] { "thumbnailsettings" }
            , new LowLevel.IMessage[] { pThumbnailsettings }, null);
    }

    /// <see cref="IThumbnailSettingsService.Delete"/>
    public void Delete(MCode pThumbnailsettings)
    {
      Connection.SendDelete<Object>("/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new String[] { "thumbnailsettings" }
            , new LowLevel.IMessage[] { pThumbnailsettings });
    }
  }
  #endregion
}
