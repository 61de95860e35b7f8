/*
 * Stand-in for the Xl download engine (a native library and its wrapper), which no package
 * registry serves. A task downloads its URL over HTTP on a background thread into
 * szSavePath\szFilename, through a ".td" temporary file that is renamed when complete, and reports
 * status, speed and percent through XL_QueryTaskInfoEx. Only the members that the player calls
 * are here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace MiviVio
{
    public static class Xl
    {
        public enum DownTaskStatus
        {
            Noitem = 0,
            TscError,
            TscPause,
            TscDownload,
            TscComplete,
            TscStartpending,
            TscStoppending
        }

        public class DownTaskParam
        {
            public string szTaskUrl;
            public string szFilename;
            public string szSavePath;
        }

        public class DownTaskInfo
        {
            public DownTaskStatus stat;
            public int fail_code;
            public float fPercent;
            public int nSpeed;
        }

        class Task
        {
            public DownTaskParam Param;
            // A task that has never been started is stopped, not paused: only a started task
            // that XL_StopTask stopped reports TscPause.
            public volatile DownTaskStatus Stat = DownTaskStatus.TscStoppending;
            public int FailCode;
            public long Total, Done;
            public readonly Stopwatch Clock = new Stopwatch();
            public volatile bool Cancel;
        }

        static readonly Dictionary<IntPtr, Task> Tasks = new Dictionary<IntPtr, Task>();
        static int _next;
        static bool _init;

        public static bool XL_Init()
        {
            // Nothing native is loaded here, so initialisation cannot fail; every later call works
            // only on this class's in-memory task table.
            _init = true;
            return true;
        }

        public static IntPtr XL_CreateTask(DownTaskParam param)
        {
            if (!_init)
                return IntPtr.Zero;
            lock (Tasks)
            {
                IntPtr handle = new IntPtr(++_next);
                // The task keeps its own copy, as the native engine does.
                Tasks[handle] = new Task { Param = new DownTaskParam { szTaskUrl = param.szTaskUrl, szFilename = param.szFilename, szSavePath = param.szSavePath } };
                return handle;
            }
        }

        static Task Find(IntPtr handle)
        {
            Task task;
            lock (Tasks)
                return Tasks.TryGetValue(handle, out task) ? task : null;
        }

        public static bool XL_StartTask(IntPtr handle)
        {
            Task task = Find(handle);
            if (task == null || task.Stat == DownTaskStatus.TscDownload || task.Stat == DownTaskStatus.TscStartpending || task.Stat == DownTaskStatus.TscComplete)
                return false;
            task.Cancel = false;
            task.Stat = DownTaskStatus.TscStartpending;
            new Thread(() => Run(task)) { IsBackground = true }.Start();
            return true;
        }

        static void Run(Task task)
        {
            string file = Path.Combine(task.Param.szSavePath, task.Param.szFilename);
            try
            {
                Directory.CreateDirectory(task.Param.szSavePath);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(task.Param.szTaskUrl);
                long have = File.Exists(file + ".td") ? new FileInfo(file + ".td").Length : 0;
                if (have > 0)
                    request.AddRange(have);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.PartialContent)
                        have = 0;
                    task.Done = have;
                    task.Total = response.ContentLength < 0 ? -1 : have + response.ContentLength;
                    task.Clock.Restart();
                    task.Stat = DownTaskStatus.TscDownload;
                    using (Stream input = response.GetResponseStream())
                    using (FileStream output = new FileStream(file + ".td", have > 0 ? FileMode.Append : FileMode.Create))
                    {
                        byte[] buffer = new byte[16384];
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            if (task.Cancel)
                            {
                                task.Stat = DownTaskStatus.TscPause;
                                return;
                            }
                            output.Write(buffer, 0, read);
                            task.Done += read;
                        }
                    }
                }
                if (File.Exists(file))
                    File.Delete(file);
                File.Move(file + ".td", file);
                task.Stat = DownTaskStatus.TscComplete;
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                task.FailCode = response != null ? (int)response.StatusCode : (int)ex.Status;
                task.Stat = task.Cancel ? DownTaskStatus.TscPause : DownTaskStatus.TscError;
            }
            catch (Exception)
            {
                task.FailCode = -1;
                task.Stat = task.Cancel ? DownTaskStatus.TscPause : DownTaskStatus.TscError;
            }
        }

        public static bool XL_StopTask(IntPtr handle)
        {
            Task task = Find(handle);
            if (task == null)
                return false;
            task.Cancel = true;
            if (task.Stat == DownTaskStatus.TscDownload || task.Stat == DownTaskStatus.TscStartpending)
                task.Stat = DownTaskStatus.TscStoppending;
            return true;
        }

        public static bool XL_DeleteTask(IntPtr handle)
        {
            Task task = Find(handle);
            if (task == null)
                return false;
            task.Cancel = true;
            lock (Tasks)
                Tasks.Remove(handle);
            return true;
        }

        /// <summary>Removes the task's unfinished temporary file.</summary>
        public static bool XL_DelTempFile(DownTaskParam param)
        {
            string temp = Path.Combine(param.szSavePath, param.szFilename) + ".td";
            try
            {
                File.Delete(temp);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool XL_QueryTaskInfoEx(IntPtr handle, DownTaskInfo info)
        {
            Task task = Find(handle);
            if (task == null)
            {
                info.stat = DownTaskStatus.Noitem;
                return false;
            }
            info.stat = task.Stat;
            info.fail_code = task.FailCode;
            info.fPercent = task.Total > 0 ? (float)task.Done / task.Total : 0;
            double seconds = task.Clock.Elapsed.TotalSeconds;
            info.nSpeed = task.Stat == DownTaskStatus.TscDownload && seconds > 0 ? (int)(task.Done / seconds) : 0;
            return true;
        }
    }
}
