/*
 * Event handlers that persist window appearance, proxy and lyric settings, and that act on the
 * download and history grids. Colour and opacity changes are written to Properties.Settings, and
 * the background is repainted through ChangeBackColor only once _isInit is false, so loading saved
 * values at startup stores them without repainting. The pause, resume and delete handlers match
 * each selected grid row to _list by row index, so the grid and _list must keep the same order.
 * Grid updates from those handlers go through ControlThreadSafe.
 */
#region

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Forms;
using MiviVio.Music;

#endregion

namespace MiviVio
{
    public partial class MainFrm : DSkinForm
    {
        /// <summary>
        /// 窗体设置
        /// </summary>
        private void rdbColorUser_CheckedChanged(object sender, EventArgs e)
        {
            // DodgerBlue is the fallback colour. It is kept when there is no background image, no
            // saved colour, or the colour dialog is cancelled.
            var color = Color.DodgerBlue;
            // The mode numbers saved to MainColorMode are 0 for a user colour, 1 for the
            // whole-image average, 2 for the top strip and 3 for the bottom strip.
            int i = 0;
            if (rdbColorUser.Checked)
            {
                // At start and once the dialog has been shown, the saved colour is kept: the
                // other radio's CheckedChanged follows the dialog and must not overwrite it.
                if (_isInit || _isShowed)
                {
                    // UserColor is stored as "R,G,B", so a saved "12,34,56" becomes
                    // Color.FromArgb(12, 34, 56).
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.UserColor))
                    {
                        string[] rgb = Properties.Settings.Default.UserColor.Split(',');
                        color = Color.FromArgb(Convert.ToInt32(rgb[0]), Convert.ToInt32(rgb[1]), Convert.ToInt32(rgb[2]));
                    }
                }
                else
                {
                    var dialog = new ColorDialog();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        i = 0;
                        color = dialog.Color;
                    }
                    _isShowed = true;
                }
            }
            else if (rdbColorPic.Checked)
            {
                i = 1;
                if (BackgroundImage != null)
                {
                    color = BitmapHelper.GetImageAverageColor(BackgroundImage);
                }
            }
            else if (rdbColorPicBtm.Checked)
            {
                i = 3;
                if (BackgroundImage != null)
                {
                    // Averages the bottom 60-pixel band. For a 400-pixel-high image the band
                    // starts at y = 340.
                    color =
                        BitmapHelper.GetImageAverageColor(
                            BitmapHelper.CutImage(BackgroundImage, new Rectangle(0, BackgroundImage.Height - 60, BackgroundImage.Width, 60)));
                }
            }
            else
            {
                i = 2;
                if (BackgroundImage != null)
                {
                    color = BitmapHelper.GetImageAverageColor(
                        BitmapHelper.CutImage(BackgroundImage, new Rectangle(0, 0, BackgroundImage.Width, 60)));
                }
            }
            // This stays true only in user mode. Any other mode clears it so the dialog can appear
            // again later.
            _isShowed = i == 0;
            Properties.Settings.Default.MainColorMode = i;
            // The current colour is saved for every mode, not only the user mode, in the same
            // "R,G,B" format that the init branch parses.
            Properties.Settings.Default.UserColor = string.Format("{0},{1},{2}", color.R, color.G, color.B);
            Properties.Settings.Default.Save();
            if (!_isInit) {
                ChangeBackColor();
            }
        }

        private void trackColorOpacity_ValueChanged(object sender, EventArgs e)
        {
            // The value is saved immediately, and the background is repainted only when not
            // initialising.
            Properties.Settings.Default.ColorOpacity = trackColorOpacity.Value;
            Properties.Settings.Default.Save();
            if (!_isInit){
                ChangeBackColor();
            }
        }

        private void chbProxy_CheckedChanged(object sender, EventArgs e)
        {
            // The proxy fields are copied, trimmed, only when the checkbox toggles. Text edited
            // afterwards is not picked up until the box is toggled again.
            CommonHelper.UseProxy = chbProxy.Checked;
            CommonHelper.ProxyIp = txtIp.Text.Trim();
            CommonHelper.ProxyPort = txtPort.Text.Trim();
            CommonHelper.ProxyName = txtUserName.Text.Trim();
            CommonHelper.ProxyPwd = txtPwd.Text.Trim();
        }

        private void myDowngrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Opens the menu at the click point, using coordinates relative to the grid.
                downMenu.Show(myDowngrid, e.X, e.Y);
            }
        }

        private void pauseTaskMenu_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in myDowngrid.SelectedRows)
            {
                int index = row.Cells[0].RowIndex;
                // Guards against a grid row that has no matching entry in _list.
                if (index < _list.Count)
                {
                    var task = _list[index];
                    // Rows whose task pointer is IntPtr.Zero are skipped and their status text is
                    // left unchanged.
                    if (task.TaskIntPtr != IntPtr.Zero)
                    {
                        var info = task.DwDownTaskInfo;
                        Xl.XL_QueryTaskInfoEx(task.TaskIntPtr, info);
                        // Only a task whose queried stat is TscDownload reaches XL_StopTask, and
                        // only then is _downNum decremented. UserPause is set in either case.
                        if (info.stat == Xl.DownTaskStatus.TscDownload)
                        {
                            Xl.XL_StopTask(task.TaskIntPtr);
                            _downNum--;
                        }
                        task.UserPause = true;
                        ControlThreadSafe(myDowngrid, () =>
                        {
                            myDowngrid.Rows[index].Cells[2].Value = "用户暂停";
                        });
                    }
                }
            }
        }

        private void resumeTaskMenu_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in myDowngrid.SelectedRows)
            {
                int index = row.Cells[0].RowIndex;
                if (index < _list.Count)
                {
                    var task = _list[index];
                    if (task.TaskIntPtr != IntPtr.Zero)
                    {
                        var info = task.DwDownTaskInfo;
                        Xl.XL_QueryTaskInfoEx(task.TaskIntPtr, info);
                        // XL_StartTask is called only when the queried stat is TscPause, and a
                        // started task is counted in _downNum as timerDown_Tick counts its own, so
                        // the status pass reaches it. UserPause is cleared and the status cell is
                        // rewritten whatever the stat was.
                        if (info.stat == Xl.DownTaskStatus.TscPause)
                        {
                            if (Xl.XL_StartTask(task.TaskIntPtr))
                                _downNum++;
                        }
                        task.UserPause = false;
                        ControlThreadSafe(myDowngrid, () =>
                        {
                            myDowngrid.Rows[index].Cells[2].Value = "准备下载";
                        });
                    }
                }
            }
        }

        private void deleteTaskMenu_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in myDowngrid.SelectedRows)
            {
                int index = row.Cells[0].RowIndex;
                if (index < _list.Count)
                {
                    var task = _list[index];
                    if (task.TaskIntPtr != IntPtr.Zero)
                    {
                        // Calls XL_DeleteTask with the task pointer and XL_DelTempFile with
                        // TaskParam, then removes the task from _list and the grid row at the
                        // same index, so the two stay in step.
                        Xl.XL_DeleteTask(task.TaskIntPtr);
                        Xl.XL_DelTempFile(task.TaskParam);
                        ControlThreadSafe(myDowngrid, () =>
                        {
                            _list.Remove(task);
                            myDowngrid.Rows.RemoveAt(index);
                        });
                    }
                }
            }
        }

        private void myDownHistory_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative RowIndex comes from a header double-click and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column 3 holds the saved folder path. The path is quoted in the Explorer arguments
            // so spaces survive, and Explorer starts only if the folder exists.
            string path = myDownHistory.Rows[e.RowIndex].Cells[3].Value.ToString();
            if (Directory.Exists(path))
            {
                Process.Start(new ProcessStartInfo("Explorer.exe") { Arguments = "\"" + path + "\"" });
            }
        }

        private void cmbSelect_Click(object sender, EventArgs e)
        {
            // Places the menu 24 pixels below the button's top edge and 1 pixel to its left.
            musicMenu.Show(labSelect, new Point(-1, 24));
        }

        #region 歌词设置
        private void chbEnableLrc_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.EnableLrc = chbEnableLrc.Checked;
            // Toggling the checkbox also saves the current speed value. The cast truncates, so 2.7
            // is stored as 2.
            Properties.Settings.Default.LrcSpeed = (int)txtLrcNum.Value;
            Properties.Settings.Default.Save();
        }

        private void chbLrcAuto_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.LrcAuto = chbLrcAuto.Checked;
            // The lyric time is saved as a float together with the auto flag whenever that
            // checkbox changes.
            Properties.Settings.Default.LrcTime = (float)txtLrcTime.Value;
            Properties.Settings.Default.Save();
        }
        #endregion

        /// <summary>
        ///     清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and the base form is
            // disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
