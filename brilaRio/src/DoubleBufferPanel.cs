using System.Windows.Forms;

namespace brilaRio
{
    /// <summary>
    /// A Panel painted through a back buffer, so that pages and moving icons do not flicker.
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
    }
}
