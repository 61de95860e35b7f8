/*
 * Stand-in for the Windows file manager, Explorer.exe, which the player starts with a folder to
 * show. It shows nothing: it appends the folder it was given, as one line, to Explorer.log beside
 * itself, so a run can see what the player asked to open. Under Mono the player finds it in its
 * working folder.
 */
using System;
using System.IO;

namespace Explorer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            File.AppendAllText(Path.ChangeExtension(typeof(Program).Assembly.Location, ".log"), string.Join(" ", args) + Environment.NewLine);
        }
    }
}
