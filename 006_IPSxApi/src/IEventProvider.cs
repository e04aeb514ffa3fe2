/*
 * Contract through which IPSxNode loads its child nodes and saves itself.
 */
using System.Collections.Generic;

namespace IPSx.Api
{
    public interface IEventProvider
    {
        List<IPSxNode> GetChildren(IPSxNode node);

        void Update(IPSxNode node);
    }
}
