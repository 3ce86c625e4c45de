using System;

namespace AutoMate.Accessibility.Toolkits
{
    /// <summary>
    /// An accessibility engine's entry point.
    /// </summary>
    internal abstract class Toolkit
    {
        public bool IsAvailable { get; protected set; }

        /// <summary>
        /// Whether this toolkit can read the window with the given handle.
        /// </summary>
        public abstract bool IsValidWindow(IntPtr hwnd);
    }
}
