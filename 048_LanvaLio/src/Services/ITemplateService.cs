/*
 * Declares a template lookup with one parameterless Search, in blocking and Async form, returning
 * a list of MString values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services{
    public interface ITemplateService : IService
    {
        IList<MString> Search();
        Task<IList<MString>> SearchAsync();
    }
}
