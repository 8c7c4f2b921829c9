// Stand-in for the installers and programs that the update server hands out (DotNet472.exe, Red5.exe):
// it writes a line with its name and arguments to launches.txt in its working folder and exits.
using System;
using System.IO;

namespace Installer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string Name = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
            File.AppendAllText("launches.txt", $"{Name} {string.Join(" ", args)}".TrimEnd() + Environment.NewLine);
        }
    }
}
