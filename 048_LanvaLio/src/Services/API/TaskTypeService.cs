/*
 * Wraps the task type endpoints of the same database API. Every route sits under
 * /database/code({database})/tasktype, and routes for a single type fill {tasktype} with the type
 * code passed in. Each blocking method has an Async twin that sends the same request through the
 * injected connection. The HTTP verb and a trailing path segment, not separate classes,
 * distinguish the operations. Only the connection is kept as state.
 */
namespace LanvaLio.Services.API;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanvaLio.Messages;

internal sealed class TaskTypeService : ITaskTypeService, IService
{
    /// <summary>
    /// The connection is stored without a null check; a null argument only fails once a method uses
    /// Connection.
    /// </summary>
    public TaskTypeService(LanvaLio.Connection.IConnection pConnection)
    {
        Connection = pConnection;
    }

    public LanvaLio.Connection.IConnection Connection { get; }

    public MCode Create(MTaskTypeCreateData pDefinition)
    {
        return Connection.SendPost<MCode>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, pDefinition);
    }

    public Task<MCode> CreateAsync(MTaskTypeCreateData pDefinition)
    {
        return Connection.SendPostAsync<MCode>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, pDefinition);
    }

    /// <summary>
    /// Count, SearchCode and SearchInfo send identical criteria to the same path; the format value
    /// "count", "code" or "info" must match the generic return type, MInteger or a list of MCode or
    /// MTaskTypeInfo.
    /// </summary>
    public MInteger Count(MTaskTypeSearchCriteria pCriteria)
    {
        // "format" pairs with the new MCode and "criteria" with pCriteria by array index, so both
        // arrays must keep the same order.
        return Connection.SendGet<MInteger>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
    }

    public Task<MInteger> CountAsync(MTaskTypeSearchCriteria pCriteria)
    {
        return Connection.SendGetAsync<MInteger>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
    }

    public IList<MCode> SearchCode(MTaskTypeSearchCriteria pCriteria)
    {
        return Connection.SendGet<IList<MCode>>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
    }

    public Task<IList<MCode>> SearchCodeAsync(MTaskTypeSearchCriteria pCriteria)
    {
        return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
    }

    public IList<MTaskTypeInfo> SearchInfo(MTaskTypeSearchCriteria pCriteria)
    {
        return Connection.SendGet<IList<MTaskTypeInfo>>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
    }

    public Task<IList<MTaskTypeInfo>> SearchInfoAsync(MTaskTypeSearchCriteria pCriteria)
    {
        return Connection.SendGetAsync<IList<MTaskTypeInfo>>("/database/code({database})/tasktype", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
    }

    /// <summary>
    /// Load, Update and Delete share the path /tasktype/code({tasktype}); only the verb differs,
    /// with Update sending its data as a POST body.
    /// </summary>
    public MTaskTypeInfo Load(MCode pTasktype)
    {
        return Connection.SendGet<MTaskTypeInfo>("/database/code({database})/tasktype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype }, new string[] { }, new IMessage[] { });
    }

    public Task<MTaskTypeInfo> LoadAsync(MCode pTasktype)
    {
        return Connection.SendGetAsync<MTaskTypeInfo>("/database/code({database})/tasktype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype }, new string[] { }, new IMessage[] { });
    }

    /// <summary>
    /// The object result is discarded, so the only confirmation a caller gets is the call
    /// returning.
    /// </summary>
    public void Update(MCode pTasktype, MTaskTypeData pData)
    {
        Connection.SendPost<object>("/database/code({database})/tasktype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype }, pData);
    }

    public Task UpdateAsync(MCode pTasktype, MTaskTypeData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/tasktype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype }, pData);
    }

    /// <summary>
    /// Desactivate and Reactivate post a null body, so the type code in the path is the whole
    /// payload; they differ only in the desactivate and reactivate segments.
    /// </summary>
    public void Desactivate(MCode pTasktype)
    {
        Connection.SendPost<object>("/database/code({database})/tasktype/code({tasktype})/desactivate", new[] { "tasktype" }, new IMessage[] { pTasktype }, null);
    }

    public Task DesactivateAsync(MCode pTasktype)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/tasktype/code({tasktype})/desactivate", new[] { "tasktype" }, new IMessage[] { pTasktype }, null);
    }

    public void Reactivate(MCode pTasktype)
    {
        Connection.SendPost<object>("/database/code({database})/tasktype/code({tasktype})/reactivate", new[] { "tasktype" }, new IMessage[] { pTasktype }, null);
    }

    public Task ReactivateAsync(MCode pTasktype)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/tasktype/code({tasktype})/reactivate", new[] { "tasktype" }, new IMessage[] { pTasktype }, null);
    }

    public void Delete(MCode pTasktype)
    {
        Connection.SendDelete<object>("/database/code({database})/tasktype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype });
    }

    public Task DeleteAsync(MCode pTasktype)
    {
        return Connection.SendDeleteAsync<object>("/database/code({database})/tasktype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype });
    }
}
