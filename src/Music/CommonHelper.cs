using System;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.Win32;

namespace MiviVio.Music
{
    /// <summary>
    /// Web access shared by the player: page downloads through the optional proxy that the
    /// settings page fills in, and the path of the default web browser.
    /// </summary>
    public static class CommonHelper
    {
        public static bool UseProxy;
        public static string ProxyIp;
        public static string ProxyPort;
        public static string ProxyName;
        public static string ProxyPwd;

        /// <summary>
        /// Returns the body of url decoded with encoding, or null when the request fails. While
        /// UseProxy is set the request goes through ProxyIp:ProxyPort, with ProxyName and
        /// ProxyPwd as credentials when a name is given.
        /// </summary>
        public static string GetHtmlContent(string url, Encoding encoding, string method)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = 15000;
                if (UseProxy)
                {
                    WebProxy proxy = new WebProxy(ProxyIp, Convert.ToInt32(ProxyPort));
                    if (!string.IsNullOrEmpty(ProxyName))
                    {
                        proxy.Credentials = new NetworkCredential(ProxyName, ProxyPwd);
                    }
                    request.Proxy = proxy;
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the program registered to open http links, for example "C:\B\browser.exe" from
        /// the command "\"C:\B\browser.exe\" -- \"%1\"". Throws when no browser is registered,
        /// and callers then fall back to another browser.
        /// </summary>
        public static string GetDefaultWebBrowserFilePath()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command"))
            {
                string command = key.GetValue("").ToString().Trim();
                if (command.StartsWith("\"", StringComparison.Ordinal))
                {
                    return command.Substring(1, command.IndexOf('"', 1) - 1);
                }
                int space = command.IndexOf(' ');
                return space < 0 ? command : command.Substring(0, space);
            }
        }
    }
}
