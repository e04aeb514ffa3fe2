/*
 * A single call lists script entries as strings, with no criteria.
 */
using System.Collections.Generic;

using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IScriptService : IService
    {
        IList<MString> Search();
    }
}
