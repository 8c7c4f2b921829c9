// Stand-in for the Service Control Manager's view of a service (System.ServiceProcess.ServiceController,
// which Mono does not implement). Compiled into the service only off Windows. A service's state is a
// file named after it in the working folder, holding a ServiceControllerStatus name (no file: Stopped),
// so that a person or a test can set it. As on Windows, Stop() returns at once and leaves the service
// StopPending for a few seconds, and Start() on a service that isn't Stopped throws.
using System.ComponentModel;
using System.IO;

namespace System.ServiceProcess
{
    internal class ServiceController : Component
    {
        private static readonly TimeSpan StopTime = TimeSpan.FromSeconds(3);

        private readonly string StateFile;

        public ServiceController(string name)
        {
            StateFile = Path.Combine(Environment.CurrentDirectory, name);
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (!File.Exists(StateFile))
                {
                    return ServiceControllerStatus.Stopped;
                }
                ServiceControllerStatus State = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(StateFile).Trim());
                if (State == ServiceControllerStatus.StopPending && DateTime.UtcNow - File.GetLastWriteTimeUtc(StateFile) > StopTime)
                {
                    return ServiceControllerStatus.Stopped;
                }
                return State;
            }
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException($"Cannot start service {Path.GetFileName(StateFile)}: it is {Status}.");
            }
            File.WriteAllText(StateFile, ServiceControllerStatus.Running.ToString());
        }

        public void Stop()
        {
            if (Status != ServiceControllerStatus.Running)
            {
                throw new InvalidOperationException($"Cannot stop service {Path.GetFileName(StateFile)}: it is {Status}.");
            }
            File.WriteAllText(StateFile, ServiceControllerStatus.StopPending.ToString());
        }

        public void Close() { }
    }
}
