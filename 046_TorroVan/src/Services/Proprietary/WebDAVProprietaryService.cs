/*
 * Reads, saves and checks the database's WebDAV options through the connection passed to the
 * constructor. Configuration is fetched with GET and saved with PUT on the same route. The
 * compatibility check posts a null body and returns an MBool.
 */
using System;

using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WebDAVProprietaryService:IWebDAVService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WebDAVProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IWebDAVService Members
    /// <see cref="IWebDAVService.LoadConfiguration"/>
    public MDatabaseWebDAVOptions LoadConfiguration()
    {
      return Connection.SendGet<MDatabaseWebDAVOptions>("/database/code({database})/webdav/configuration", new String[0], new LowLevel.IMessage[0], new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IWebDAVService.SaveConfiguration"/>
    public void SaveConfiguration(MDatabaseWebDAVOptions pWebdavConfiguration)
    { 
      Connection.SendPut<Object>("/database/code({database})/webdav/configuration", new String[0], new LowLevel.IMessage[0], pWebdavConfiguration);
    }

    /// <see cref="IWebDAVService.ValidateWebDAVCompatibility"/>
    public MBool ValidateWebDAVCompatibility()
    {
      // No parameter besides {database} is sent, and the whole answer comes back as the returned
      // MBool.
      return Connection.SendPost<MBool>("/database/code({database})/webdav/compatibility", new String[0], new LowLevel.IMessage[0], null);
    }
    #endregion
  }
  #endregion
}
