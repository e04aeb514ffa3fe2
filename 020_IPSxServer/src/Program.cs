using System.ServiceProcess;

namespace IPSxServer
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ProjectServer());
        }
    }
}
