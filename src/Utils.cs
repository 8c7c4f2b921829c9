/*
 * Pings a server once and reports whether it replied within the timeout, given in milliseconds.
 */
using System.Net.NetworkInformation;

namespace UpdateService
{
    public class Utils
    {
        public static bool CheckServer(string Server, int timeout)
        {
            try
            {
                return new Ping().Send(Server, timeout).Status == IPStatus.Success;
            }
            catch
            {
                // Any exception, such as an unknown host, counts as unreachable.
                return false;
            }
        }
    }
}
