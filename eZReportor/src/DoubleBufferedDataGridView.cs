using System;
using System.Windows.Forms;

namespace eZReportor
{
    /// <summary>
    /// Double buffered DataGridView that reduces flicker during redraw.
    /// </summary>
    public sealed class DoubleBufferedDataGridView : DataGridView
    {
        /// <summary>
        /// Turning on both flags makes painting go through an off-screen buffer, so redraws do not
        /// flicker.
        /// </summary>
        public DoubleBufferedDataGridView()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
