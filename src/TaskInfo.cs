using System;

namespace MiviVio
{
    /// <summary>
    /// A queued download: the Xl task handle with its last queried status, the song it fetches,
    /// where Xl saves it and the folder ChangeId3 moves it to.
    /// </summary>
    public class TaskInfo
    {
        public IntPtr TaskIntPtr { get; set; }
        public Xl.DownTaskParam TaskParam { get; set; }
        public Xl.DownTaskInfo DwDownTaskInfo { get; set; }
        public Music.SongResult SrResult { get; set; }
        public string OriginalFolder { get; set; }

        /// <summary>True while the user has paused the task, so timerDown_Tick does not start it.</summary>
        public bool UserPause { get; set; }
    }
}
