/*
 * Stand-in for two programs the player starts and this machine has none of: the default web
 * browser, which the player finds through the registered http open command
 * (CommonHelper.GetDefaultWebBrowserFilePath) and starts with a link, and the Windows file manager,
 * Explorer.exe, which it starts with a folder and which Mono finds in the player's working folder.
 * Built as Browser.exe (stubs/browser) and as Explorer.exe (stubs/explorer), it opens nothing: it
 * appends what it was given, as one line, to Browser.log or Explorer.log beside itself, so a run
 * can see what the player asked to open.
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
