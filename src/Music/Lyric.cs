using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace MiviVio.Music
{
    /// <summary>
    /// LRC lyrics parsed into lines ordered by start time. A line with several time tags, such as
    /// "[00:12.00][01:05.50]text", appears once per tag; lines without a time tag ([ti:], [ar:] and
    /// the like) are left out.
    /// </summary>
    public class Lyric
    {
        static readonly Regex TimeTag = new Regex(@"\[(\d+):(\d+(?:\.\d+)?)\]");

        public string[] LyricTextLine { get; private set; }

        /// <summary>Start time in seconds of each line of LyricTextLine.</summary>
        public double[] LyricTimeLine { get; private set; }

        public Lyric(string lrc)
        {
            var lines = new List<KeyValuePair<double, string>>();
            foreach (string line in lrc.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                MatchCollection tags = TimeTag.Matches(line);
                if (tags.Count == 0)
                {
                    continue;
                }
                string text = line.Substring(line.LastIndexOf(']') + 1).Trim();
                foreach (Match tag in tags)
                {
                    double time = int.Parse(tag.Groups[1].Value) * 60 + double.Parse(tag.Groups[2].Value, CultureInfo.InvariantCulture);
                    lines.Add(new KeyValuePair<double, string>(time, text));
                }
            }
            var ordered = lines.OrderBy(l => l.Key).ToList();
            LyricTimeLine = ordered.Select(l => l.Key).ToArray();
            LyricTextLine = ordered.Select(l => l.Value).ToArray();
        }
    }
}
