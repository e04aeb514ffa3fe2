/*
 * A single call lists template entries as strings, without criteria.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ITemplateService : IService
    {
        IList<MString> Search();
    }
}
