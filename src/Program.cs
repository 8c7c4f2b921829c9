/*
 * Runs UpdateService under the Windows service control manager until the service stops.
 */
using System.ServiceProcess;

namespace UpdateService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new UpdateService());
        }
    }
}
