// Stand-in for Windows Script Host's shortcuts (COM, not on this machine). Compiled into the
// service only off Windows. Save() writes the shortcut to its path as a small text file of its values.
using System.IO;

namespace IWshRuntimeLibrary
{
    internal class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal class WshShortcut
    {
        public WshShortcut(string PathLink)
        {
            FullName = PathLink;
        }

        public string FullName { get; }

        public string TargetPath { get; set; }

        public string IconLocation { get; set; }

        public string WorkingDirectory { get; set; }

        public string Arguments { get; set; }

        public int WindowStyle { get; set; }

        public void Save()
        {
            File.WriteAllLines(FullName, new[] {
                $"TargetPath={TargetPath}",
                $"Arguments={Arguments}",
                $"WorkingDirectory={WorkingDirectory}",
                $"IconLocation={IconLocation}",
                $"WindowStyle={WindowStyle}"
            });
        }
    }
}
