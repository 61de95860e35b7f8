/*
 * Stand-in for the DSkin skin library, which no package registry serves. Each skinned control is
 * the plain Windows Forms control beneath it, with only the members that the player calls; no
 * skin is drawn. BitmapHelper computes for real the average colour and the crop of an image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DSkin.Forms
{
    public class SystemButtonMouseClickEventArgs : EventArgs
    {
        public SystemButtonMouseClickEventArgs(Button button)
        {
            Button = button;
        }

        public Button Button { get; private set; }
    }

    public class DSkinForm : Form
    {
        public event EventHandler<SystemButtonMouseClickEventArgs> SystemButtonMouseClick;

        /// <summary>Puts a caption button on the form; clicking it raises SystemButtonMouseClick.</summary>
        public void AddSystemButton(Button button)
        {
            Controls.Add(button);
            button.BringToFront();
            button.MouseClick += delegate
            {
                if (SystemButtonMouseClick != null)
                    SystemButtonMouseClick(this, new SystemButtonMouseClickEventArgs(button));
            };
        }
    }
}

namespace DSkin.DirectUI
{
    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }
    }

    public delegate void DuiMouseEventHandler(object sender, DuiMouseEventArgs e);

    /// <summary>An image button that shows NormalImage, HoverImage under the mouse and PressedImage while held.</summary>
    public class DuiButton : Button
    {
        Image _normalImage;

        public new event DuiMouseEventHandler MouseClick;

        public Image NormalImage
        {
            get { return _normalImage; }
            set { Image = _normalImage = value; }
        }

        public Image HoverImage { get; set; }

        public Image PressedImage { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Image = HoverImage ?? NormalImage;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Image = NormalImage;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Image = PressedImage ?? NormalImage;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Image = NormalImage;
            if (MouseClick != null)
                MouseClick(this, new DuiMouseEventArgs(e));
        }
    }

    public class DuiLabel : Label
    {
        public new event DuiMouseEventHandler MouseClick;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (MouseClick != null)
                MouseClick(this, new DuiMouseEventArgs(e));
        }
    }
}

namespace DSkin.Controls
{
    /// <summary>Holds the DirectUI buttons and labels; its back colour may be translucent.</summary>
    public class DSkinBaseControl : Panel
    {
        public DSkinBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }

    public class DSkinDragBar : DSkinBaseControl
    {
    }

    public class DSkinTrackBar : TrackBar
    {
        public DSkinTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }

    public class DSkinTabControl : TabControl
    {
    }

    public class DSkinTabPage : TabPage
    {
    }

    public class DSkinTabItem : Button
    {
        public Color HoverColor { get; set; }

        public Color PressColor { get; set; }
    }

    /// <summary>
    /// A row of tab items; clicking the n-th enabled item selects the n-th page of TabControl.
    /// Disabled items are headings between groups of items.
    /// </summary>
    public class DSkinTabBar : DSkinBaseControl
    {
        public TabControl TabControl { get; set; }

        public ControlCollection Items
        {
            get { return Controls; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Control item = e.Control;
            item.Click += delegate
            {
                int index = 0;
                for (int i = 0; i < Controls.GetChildIndex(item); i++)
                    if (Controls[i].Enabled)
                        index++;
                if (TabControl != null && index < TabControl.TabPages.Count)
                    TabControl.SelectedIndex = index;
            };
        }
    }

    public class DSkinButton : Button
    {
    }

    public class DSkinLabel : Label
    {
    }

    public class DSkinPanel : Panel
    {
    }

    /// <summary>Hosts an ordinary control, such as a grid, inside a skinned form.</summary>
    public class ControlHost : Panel
    {
    }

    public class DSkinTextBox : TextBox
    {
    }

    public class DSkinCheckBox : CheckBox
    {
    }

    public class DSkinRadioButton : RadioButton
    {
    }

    public class DSkinNumericUpDown : NumericUpDown
    {
    }

    public class DSkinDataGridView : DataGridView
    {
    }

    public class DSkinContextMenuStrip : ContextMenuStrip
    {
    }
}

namespace DSkin.Common
{
    public static class BitmapHelper
    {
        /// <summary>The mean of the red, green and blue values of every pixel.</summary>
        public static Color GetImageAverageColor(Image image)
        {
            using (Bitmap bitmap = new Bitmap(image))
            {
                Rectangle all = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                BitmapData data = bitmap.LockBits(all, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] pixels = new int[bitmap.Width * bitmap.Height];
                for (int y = 0; y < bitmap.Height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * bitmap.Width, bitmap.Width);
                bitmap.UnlockBits(data);
                long r = 0, g = 0, b = 0;
                foreach (int pixel in pixels)
                {
                    r += (pixel >> 16) & 0xff;
                    g += (pixel >> 8) & 0xff;
                    b += pixel & 0xff;
                }
                int count = Math.Max(pixels.Length, 1);
                return Color.FromArgb((int)(r / count), (int)(g / count), (int)(b / count));
            }
        }

        /// <summary>A copy of the part of the image inside the rectangle.</summary>
        public static Bitmap CutImage(Image image, Rectangle rectangle)
        {
            Bitmap cut = new Bitmap(rectangle.Width, rectangle.Height);
            using (Graphics graphics = Graphics.FromImage(cut))
                graphics.DrawImage(image, new Rectangle(0, 0, rectangle.Width, rectangle.Height), rectangle, GraphicsUnit.Pixel);
            return cut;
        }
    }
}
