using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Core.Annotation;
using LanvaLio.Messages;
using LanvaLio.Messages.Faults;
using LanvaLio.Types;

namespace LanvaLio.Services{
    /// <summary>
    /// Template names come back as plain strings, and the search takes no criteria or paging.
    /// </summary>
    public interface ITemplateService : IService
    {
        IList<MString> Search();
        Task<IList<MString>> SearchAsync();
    }
}
