namespace UpdateService
{
    public class Utils
    {
        public static bool CheckServer(string Server, int timeout)
        {
            // Neither parameter is read, so every server and timeout gets true.
            return true;
        }
    }
}
