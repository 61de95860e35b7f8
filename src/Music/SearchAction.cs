using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace MiviVio.Music
{
    /// <summary>
    /// Searches the music source service named by the MusicServer setting. Each method returns
    /// the songs found, or null when the service cannot be reached or answers with something other than a list.
    /// </summary>
    public static class SearchAction
    {
        /// <summary>
        /// Keyword search on one source (a menu Tag such as "wy" or "qq"), one page at a time
        /// from page 1.
        /// </summary>
        public static List<SongResult> Search(string keyword, int page, string type)
        {
            return Get(string.Format("search?type={0}&key={1}&page={2}", HttpUtility.UrlEncode(type), HttpUtility.UrlEncode(keyword), page));
        }

        /// <summary>
        /// Lists an album, artist, collect or song (subTitle) by its id on one source. An id may
        /// end in "_page" to ask for a later page, as channel links do.
        /// </summary>
        public static List<SongResult> Search(string id, string type, string subTitle)
        {
            return Get(string.Format("get?type={0}&kind={1}&id={2}", HttpUtility.UrlEncode(type), HttpUtility.UrlEncode(subTitle), HttpUtility.UrlEncode(id)));
        }

        private static List<SongResult> Get(string query)
        {
            string json = CommonHelper.GetHtmlContent(new Uri(new Uri(Properties.Settings.Default.MusicServer), query).AbsoluteUri, Encoding.UTF8, "GET");
            try
            {
                return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<List<SongResult>>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
