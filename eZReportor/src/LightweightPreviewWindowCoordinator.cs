using System.Windows.Forms;

namespace eZReportor
{
    /// <summary>
    /// Determines how the lightweight preview window should be opened.
    /// Prevents multiple preview windows from being created.
    /// </summary>
    public static class LightweightPreviewWindowCoordinator
    {
        /// <summary>
        /// A disposed window cannot be shown again, so it counts the same as no window at all. The
        /// existing flag is checked first.
        /// </summary>
        public static PreviewWindowAction GetAction(bool hasExistingWindow, bool existingWindowDisposed)
        {
            // If no window exists or it was disposed, create a new one
            if (!hasExistingWindow || existingWindowDisposed)
            {
                return PreviewWindowAction.CreateNew;
            }
            
            // Otherwise, refresh the existing window
            return PreviewWindowAction.RefreshExisting;
        }
    }
}
