using System.Net;

namespace IPSxManager
{
    /// <summary>The update window's download client.</summary>
    public class MyWebClient : WebClient
    {
    }
}
