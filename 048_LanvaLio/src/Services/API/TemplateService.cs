/*
 * Lists the database's templates as MString values through the injected connection, in a blocking
 * form and an Async form that send the same request.
 */
namespace LanvaLio.Services.API;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanvaLio.Messages;

internal sealed class TemplateService : ITemplateService, IService
{
    public TemplateService(LanvaLio.Connection.IConnection pConnection)
    {
        Connection = pConnection;
    }

    public LanvaLio.Connection.IConnection Connection { get; }

    /// <summary>
    /// No route or query values are supplied, so the request carries only the path with its
    /// {database} placeholder.
    /// </summary>
    public IList<MString> Search()
    {
        return Connection.SendGet<IList<MString>>("/database/code({database})/template", new string[] { }, new IMessage[] { }, new string[] { }, new IMessage[] { });
    }

    public Task<IList<MString>> SearchAsync()
    {
        return Connection.SendGetAsync<IList<MString>>("/database/code({database})/template", new string[] { }, new IMessage[] { }, new string[] { }, new IMessage[] { });
    }
}
