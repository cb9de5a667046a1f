using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace brilaRio
{
    /// <summary>
    /// Saves what the screen shows of a window.
    /// </summary>
    public class ScreenCapture
    {
        /// <summary>
        /// Saves the window's area of the screen to filename in the given format. The window is
        /// painted first, so that nothing a closed dialog left behind is saved.
        /// </summary>
        public void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Control window = Control.FromHandle(handle);
            window.Refresh();
            Rectangle r = window.RectangleToScreen(window.ClientRectangle);
            using (Bitmap bmp = new Bitmap(r.Width, r.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                }
                bmp.Save(filename, format);
            }
        }
    }
}
