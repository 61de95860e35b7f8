namespace MiviVio.Music
{
    /// <summary>
    /// One song, album track or video returned by a search. Type is the source code that found it;
    /// the Url fields hold one address per quality and are empty when the source has none.
    /// </summary>
    public class SongResult
    {
        public string Type { get; set; }
        public string SongId { get; set; }
        public string SongName { get; set; }
        public string SubTitle { get; set; }
        public string Artist { get; set; }
        public string AlbumArtist { get; set; }
        public string AlbumId { get; set; }
        public string Album { get; set; }
        public string CollectName { get; set; }
        public string TrackNum { get; set; }
        public string Disc { get; set; }
        public string Year { get; set; }
        public string Company { get; set; }
        public string Language { get; set; }
        public string Length { get; set; }
        public string Size { get; set; }
        public string BitRate { get; set; }
        public string FlacUrl { get; set; }
        public string AacUrl { get; set; }
        public string SqUrl { get; set; }
        public string HqUrl { get; set; }
        public string LqUrl { get; set; }
        public string CopyUrl { get; set; }
        public string PicUrl { get; set; }
        public string LrcUrl { get; set; }
        public string MvUrl { get; set; }
        public string VideoUrl { get; set; }
    }
}
