/*
 * Stand-in for the Un4seen BASS audio library (Bass.Net), which no package registry serves.
 * It needs no sound device: a stream created from a URL is fetched over HTTP, its length is the
 * fetched byte count, and while output runs its position moves with the clock at the stream's
 * byte rate (read from a WAV header, otherwise 128 kbit/s) until it reaches the end and stops.
 * Only the members that the player calls are here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;

namespace Un4seen.Bass
{
    public enum BASSInit { BASS_DEVICE_DEFAULT = 0 }

    public enum BASSFlag { BASS_DEFAULT = 0 }

    public enum BASSAttribute { BASS_ATTRIB_VOL = 2 }

    public enum BASSActive { BASS_ACTIVE_STOPPED = 0, BASS_ACTIVE_PLAYING = 1, BASS_ACTIVE_PAUSED = 3 }

    public enum BASSError { BASS_OK = 0, BASS_ERROR_FILEOPEN = 2, BASS_ERROR_HANDLE = 5, BASS_ERROR_INIT = 8 }

    public delegate void DOWNLOADPROC(IntPtr buffer, int length, IntPtr user);

    public class BASS_INFO
    {
    }

    public static class BassNet
    {
        /// <summary>Accepts any registration and does nothing.</summary>
        public static void Registration(string email, string key)
        {
        }
    }

    /// <summary>A window timer, so Tick runs on the thread that owns the form.</summary>
    public class BASSTimer : System.Windows.Forms.Timer
    {
        public BASSTimer(int interval)
        {
            Interval = interval;
        }
    }

    public static class Utils
    {
        /// <summary>Formats seconds; "MMSS" gives minutes and seconds, such as 125.4 as "02:05".</summary>
        public static string FixTimespan(double seconds, string format)
        {
            TimeSpan span = TimeSpan.FromSeconds(seconds < 0 ? 0 : seconds);
            if (format == "MMSS")
                return string.Format("{0:00}:{1:00}", (int)span.TotalMinutes, span.Seconds);
            return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
        }
    }

    public static class Bass
    {
        class Channel
        {
            public long Length;
            public double BytesPerSecond;
            public float Volume = 1;
            public bool Playing;
            public double Seconds; // position when the clock was last read into it
            public readonly Stopwatch Clock = new Stopwatch();
        }

        static readonly Dictionary<int, Channel> Channels = new Dictionary<int, Channel>();
        static int _nextHandle = 1;
        static bool _init;
        static bool _outputPaused;
        static BASSError _error;

        static Channel Get(int handle)
        {
            Channel channel;
            _error = Channels.TryGetValue(handle, out channel) ? BASSError.BASS_OK : BASSError.BASS_ERROR_HANDLE;
            return channel;
        }

        static double Elapsed(Channel channel)
        {
            double seconds = channel.Seconds + channel.Clock.Elapsed.TotalSeconds;
            double total = channel.Length / channel.BytesPerSecond;
            if (seconds >= total)
            {
                channel.Clock.Reset();
                channel.Seconds = total;
                channel.Playing = false;
                return total;
            }
            return seconds;
        }

        /// <summary>
        /// BASS checks the device and fails a second call with an already-initialized error. This
        /// stub ignores every argument and always succeeds.
        /// </summary>
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            _init = true;
            return true;
        }

        /// <summary>
        /// BASS fills info with device details, but this stub leaves it empty; the result only
        /// tells whether BASS_Init has run.
        /// </summary>
        public static bool BASS_GetInfo(BASS_INFO info)
        {
            return _init;
        }

        public static BASSError BASS_ErrorGetCode()
        {
            return _error;
        }

        /// <summary>
        /// BASS starts playing after buffering the start of the file and passes downloaded data to
        /// proc. This stub fetches the whole file before returning and ignores flags, proc and
        /// user.
        /// </summary>
        public static int BASS_StreamCreateURL(string url, int offset, BASSFlag flags, DOWNLOADPROC proc, IntPtr user)
        {
            if (!_init)
            {
                _error = BASSError.BASS_ERROR_INIT;
                return 0;
            }
            byte[] data;
            try
            {
                using (WebClient client = new WebClient())
                    data = client.DownloadData(url);
            }
            catch (Exception)
            {
                _error = BASSError.BASS_ERROR_FILEOPEN;
                return 0;
            }
            Channel channel = new Channel { Length = Math.Max(data.Length - offset, 1), BytesPerSecond = 16000 };
            // A WAV header holds the byte rate at offset 28.
            if (data.Length > 44 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F')
                channel.BytesPerSecond = Math.Max(BitConverter.ToInt32(data, 28), 1);
            lock (Channels)
            {
                Channels[_nextHandle] = channel;
                _error = BASSError.BASS_OK;
                return _nextHandle++;
            }
        }

        /// <summary>
        /// For an unknown handle this stub returns false without setting the error code, whereas
        /// BASS reports a handle error.
        /// </summary>
        public static bool BASS_StreamFree(int handle)
        {
            lock (Channels)
                return Channels.Remove(handle);
        }

        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return false;
            if (restart)
                channel.Seconds = 0;
            channel.Playing = true;
            channel.Clock.Reset();
            if (!_outputPaused)
                channel.Clock.Start();
            return true;
        }

        public static BASSActive BASS_ChannelIsActive(int handle)
        {
            Channel channel = Get(handle);
            if (channel == null || !channel.Playing)
                return BASSActive.BASS_ACTIVE_STOPPED;
            Elapsed(channel);
            if (!channel.Playing)
                return BASSActive.BASS_ACTIVE_STOPPED;
            return _outputPaused ? BASSActive.BASS_ACTIVE_PAUSED : BASSActive.BASS_ACTIVE_PLAYING;
        }

        public static long BASS_ChannelGetLength(int handle)
        {
            Channel channel = Get(handle);
            return channel == null ? -1 : channel.Length;
        }

        public static long BASS_ChannelGetPosition(int handle)
        {
            Channel channel = Get(handle);
            return channel == null ? -1 : (long)(Elapsed(channel) * channel.BytesPerSecond);
        }

        public static bool BASS_ChannelSetPosition(int handle, double seconds)
        {
            Channel channel = Get(handle);
            if (channel == null || seconds < 0 || seconds * channel.BytesPerSecond > channel.Length)
                return false;
            channel.Seconds = seconds;
            if (channel.Clock.IsRunning)
                channel.Clock.Restart();
            else
                channel.Clock.Reset();
            return true;
        }

        public static double BASS_ChannelBytes2Seconds(int handle, long pos)
        {
            Channel channel = Get(handle);
            return channel == null || pos < 0 ? -1 : pos / channel.BytesPerSecond;
        }

        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return false;
            // The volume is only stored and changes nothing here, whereas BASS applies it to the
            // channel's output.
            channel.Volume = value;
            return true;
        }

        /// <summary>Pauses the output, which holds every playing channel where it is.</summary>
        public static bool BASS_Pause()
        {
            _outputPaused = true;
            lock (Channels)
                foreach (Channel channel in Channels.Values)
                    if (channel.Clock.IsRunning)
                    {
                        channel.Seconds += channel.Clock.Elapsed.TotalSeconds;
                        channel.Clock.Reset();
                    }
            return true;
        }

        /// <summary>Starts or resumes the output.</summary>
        public static bool BASS_Start()
        {
            _outputPaused = false;
            lock (Channels)
                foreach (Channel channel in Channels.Values)
                    if (channel.Playing && !channel.Clock.IsRunning)
                        channel.Clock.Start();
            return true;
        }

        /// <summary>Stops the output and every channel on it.</summary>
        public static bool BASS_Stop()
        {
            lock (Channels)
                foreach (Channel channel in Channels.Values)
                {
                    channel.Playing = false;
                    channel.Clock.Reset();
                }
            return true;
        }
    }
}
