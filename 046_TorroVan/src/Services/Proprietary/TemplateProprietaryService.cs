/*
 * Lists the templates of the current database as strings with a single GET that has no path
 * bindings, named arguments or body.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    internal sealed class TemplateProprietaryService : ITemplateService, IService
    {
        public TemplateProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public IList<MString> Search()
        {
            return Connection.SendGet<IList<MString>>("/database/code({database})/template", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }
    }
}
