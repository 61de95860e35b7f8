/*
 * Stand-in for the music source web services that the player searches, which cannot be reached
 * here. A small HTTP server for this machine that holds a short song list and answers:
 *   /search?type=wy&key=word&page=1    songs whose name, artist or album contains the word
 *   /get?type=wy&kind=album&id=21      an album, artist, collect or song by id ("21_2": page 2)
 *   /audio/1001/sq.mp3                 the song as silent MPEG audio of its length
 *   /lrc/1001.lrc, /pic/21.jpg         its lyrics and a plain cover picture
 *   /ver.html                          the newest version for the update check
 * Answers are JSON lists of songs with the field names of MiviVio.Music.SongResult; a page holds
 * ten songs. Start it as "mono MusicSource.exe [prefix] [version]".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace MusicSource
{
    public static class Server
    {
        const int PageSize = 10;

        /// <summary>Version that ver.html offers; the player offers an update when it is newer than its own.</summary>
        public static string Version = "1.0";

        // id, name
        static readonly string[][] Artists =
        {
            new[] { "11", "Lin Yi" },
            new[] { "12", "AC/DC Tribute" },
            new[] { "13", "陈星" },
            new[] { "14", "Mira;Kai" },
        };

        // id, name, artist id, date, company, language, home source
        static readonly string[][] Albums =
        {
            new[] { "21", "Blue Road", "11", "2019-05-01", "Harbor Records", "英语", "wy" },
            new[] { "22", "Night Train", "12", "2020", "Iron Works", "英语", "qq" },
            new[] { "23", "星河", "13", "2018-11-20", "北辰唱片", "国语", "kg" },
            new[] { "24", "Two Voices", "14", "2021-02-14", "", "英语", "xm" },
        };

        // id, name, album id, track, seconds, qualities, has a video
        static readonly string[][] Songs =
        {
            new[] { "1001", "Blue Road", "21", "1", "4", "sq,hq,lq", "mv" },
            new[] { "1002", "Harbor Lights", "21", "2", "3", "sq,hq,lq", "" },
            new[] { "1003", "Slow River", "21", "3", "5", "hq,lq", "" },
            new[] { "1004", "Night Train", "22", "1", "3", "sq,hq,lq", "mv" },
            new[] { "1005", "Steel Rain", "22", "2", "4", "sq,lq", "" },
            new[] { "1006", "Thunder Road", "22", "3", "3", "lq", "" },
            new[] { "1007", "星河", "23", "1", "4", "sq,hq,lq", "" },
            new[] { "1008", "夜空", "23", "2", "3", "sq,hq,lq", "" },
            new[] { "1009", "Blue Sky 蓝天", "23", "3", "3", "hq,lq", "" },
            new[] { "1010", "Two Voices", "24", "1", "4", "sq,hq,lq", "mv" },
            new[] { "1011", "Echo Valley", "24", "2", "3", "lq", "" },
            new[] { "1012", "Road Home", "24", "3", "5", "sq,hq,lq", "" },
        };

        // id, name, song ids
        static readonly string[][] Collects =
        {
            new[] { "31", "Morning Mix", "1001,1007,1010,1004" },
            new[] { "32", "Quiet Hours", "1003,1008,1011" },
        };

        public static void Main(string[] args)
        {
            if (args.Length > 1)
            {
                Version = args[1];
            }
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8090/";
            Start(prefix);
            Console.WriteLine("Music source stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts answering on prefix (such as "http://localhost:8090/") on a background thread.</summary>
        public static HttpListener Start(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Answer(context));
                    }
                    catch (Exception)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                string baseUrl = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                var query = context.Request.QueryString;
                string name = Path.GetFileNameWithoutExtension(path);
                // The song an /audio/ID/... or /lrc/ID.lrc path names, if any.
                string[] song = Songs.FirstOrDefault(s => Path.GetDirectoryName(path) == "/audio/" + s[0] || Path.GetDirectoryName(path) == "/lrc" && s[0] == name);
                byte[] body;
                if (path == "/search")
                {
                    string key = query["key"] ?? "";
                    // Every source type searches this one song list, and the type only labels the
                    // results, whereas each real source searches its own catalogue.
                    var found = Songs.Where(s => Text(s).Any(t => t.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0));
                    body = Json(Page(found, query["page"]), query["type"], null, baseUrl);
                }
                else if (path == "/get")
                {
                    string[] id = (query["id"] ?? "").Split('_');
                    string page = id.Length > 1 ? id[1] : "1";
                    string[] collect = Collects.FirstOrDefault(c => c[0] == id[0]);
                    IEnumerable<string[]> found;
                    switch (query["kind"])
                    {
                        case "album":
                            found = Songs.Where(s => s[2] == id[0]);
                            break;
                        case "artist":
                            found = Songs.Where(s => Album(s)[2] == id[0]);
                            break;
                        case "collect":
                            found = collect == null ? new string[0][] : collect[2].Split(',').Select(i => Songs.First(s => s[0] == i));
                            break;
                        default:
                            found = Songs.Where(s => s[0] == id[0]);
                            break;
                    }
                    body = Json(Page(found, page), query["type"], query["kind"] == "collect" && collect != null ? collect[1] : null, baseUrl);
                }
                else if (path.StartsWith("/audio/", StringComparison.Ordinal) && song != null)
                {
                    body = Mpeg(Convert.ToInt32(song[4]));
                }
                else if (path.StartsWith("/lrc/", StringComparison.Ordinal) && song != null)
                {
                    string artist = Artist(Album(song));
                    body = Encoding.UTF8.GetBytes(string.Format(
                        "[ti:{0}]\r\n[ar:{1}]\r\n[00:00.00]{0} - {1}\r\n[00:01.00][00:03.00]{0} (chorus)\r\n[00:02.00]{2}\r\n",
                        song[1], artist, Album(song)[1]));
                }
                else if (path.StartsWith("/pic/", StringComparison.Ordinal) && Albums.Any(a => a[0] == name))
                {
                    using (Bitmap bitmap = new Bitmap(100, 100))
                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            graphics.Clear(Color.FromArgb(60 * (Convert.ToInt32(name) % 4), 90, 150));
                        }
                        bitmap.Save(stream, ImageFormat.Jpeg);
                        body = stream.ToArray();
                    }
                }
                else if (path == "/ver.html")
                {
                    body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(new Dictionary<string, string>
                    {
                        { "Verson", Version },
                        { "DownUrl", baseUrl + "download.html" },
                        { "Info", "Version " + Version }
                    }));
                }
                else
                {
                    response.StatusCode = 404;
                    body = Encoding.UTF8.GetBytes("not found");
                }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        static string[] Album(string[] song)
        {
            return Albums.First(a => a[0] == song[2]);
        }

        static string Artist(string[] album)
        {
            return Artists.First(a => a[0] == album[2])[1];
        }

        static IEnumerable<string> Text(string[] song)
        {
            return new[] { song[1], Album(song)[1], Artist(Album(song)) };
        }

        static IEnumerable<string[]> Page(IEnumerable<string[]> songs, string page)
        {
            int number;
            return songs.Skip(((int.TryParse(page, out number) ? Math.Max(number, 1) : 1) - 1) * PageSize).Take(PageSize);
        }

        /// <summary>
        /// Songs as JSON SongResults of source type; the aggregate source "ll" marks each song
        /// with its album's home source instead.
        /// </summary>
        static byte[] Json(IEnumerable<string[]> songs, string type, string collectName, string baseUrl)
        {
            var list = songs.Select(s =>
            {
                string[] album = Album(s);
                string audio = baseUrl + "audio/" + s[0] + "/";
                Func<string, string> url = q => s[5].Split(',').Contains(q) ? audio + q + ".mp3" : "";
                int seconds = Convert.ToInt32(s[4]);
                return new Dictionary<string, string>
                {
                    { "Type", type == "ll" ? album[6] : type },
                    { "SongId", s[0] },
                    { "SongName", s[1] },
                    { "SubTitle", "" },
                    { "Artist", Artist(album) },
                    { "AlbumArtist", Artist(album) },
                    { "AlbumId", album[0] },
                    { "Album", album[1] },
                    { "CollectName", collectName },
                    { "TrackNum", s[3] },
                    { "Disc", "1" },
                    { "Year", album[3] },
                    { "Company", album[4] },
                    { "Language", album[5] },
                    { "Length", (seconds * 1000).ToString() },
                    { "Size", Math.Round(MpegSize(seconds) / 1024.0, 1) + " KB" },
                    { "BitRate", url("sq") != "" ? "320K" : url("hq") != "" ? "192K" : "128K" },
                    { "FlacUrl", "" },
                    { "AacUrl", "" },
                    { "SqUrl", url("sq") },
                    { "HqUrl", url("hq") },
                    { "LqUrl", url("lq") },
                    { "CopyUrl", audio + s[5].Split(',')[0] + ".mp3" },
                    { "PicUrl", baseUrl + "pic/" + album[0] + ".jpg" },
                    { "LrcUrl", baseUrl + "lrc/" + s[0] + ".lrc" },
                    { "MvUrl", s[6] == "" ? "" : baseUrl + "mv/" + s[0] + ".flv" },
                    { "VideoUrl", s[6] == "" ? "" : baseUrl + "mv/" + s[0] + ".mp4" },
                };
            }).ToList();
            return Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(list));
        }

        /// <summary>
        /// Silent MPEG-1 Layer III audio at 128 kbit/s, 44.1 kHz mono: frames of 417 bytes with
        /// all-zero side information, 1152 samples each.
        /// </summary>
        static byte[] Mpeg(int seconds)
        {
            byte[] data = new byte[MpegSize(seconds)];
            for (int i = 0; i < data.Length; i += 417)
            {
                data[i] = 0xFF;
                data[i + 1] = 0xFB;
                data[i + 2] = 0x90;
                data[i + 3] = 0xC0;
            }
            return data;
        }

        static int MpegSize(int seconds)
        {
            return seconds * 44100 / 1152 * 417;
        }
    }
}
