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
        /// painted again first, so that nothing a closed dialog left on the screen is saved.
        /// </summary>
        public void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Control window = Control.FromHandle(handle);
            window.Invalidate(true);
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(15);
            }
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
