/*
 * Stand-in for the default web browser, which this machine has none of. The player finds it
 * through the registered http open command (CommonHelper.GetDefaultWebBrowserFilePath) and starts
 * it with a link. It opens nothing: it appends the link it was given, as one line, to Browser.log
 * beside itself, so a run can see what the player asked to open.
 */
using System;
using System.IO;

namespace Browser
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            File.AppendAllText(Path.ChangeExtension(typeof(Program).Assembly.Location, ".log"), string.Join(" ", args) + Environment.NewLine);
        }
    }
}
