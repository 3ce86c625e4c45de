/*
 * Wraps a UI Automation WindowPattern and exposes a window's state flags, its visual state,
 * waiting for input idle, and closing. Each property reads Current again on every access.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class WindowPatternPropertyObject
    {
        private WindowPattern m_Pattern = null;

        public WindowPatternPropertyObject(WindowPattern pattern)
        {
            m_Pattern = pattern;
        }

        public object Current
        {
            get
            {
                return m_Pattern.Current;
            }
        }

        public WindowVisualState WindowVisualStateProperty
        {
            get
            {
                return m_Pattern.Current.WindowVisualState;
            }
            // Writes through SetWindowVisualState, so assigning Maximized, Minimized or Normal
            // changes the window rather than a stored field.
            set
            {
                m_Pattern.SetWindowVisualState(value);
            }
        }

        public bool IsModal
        {
            get
            {
                return m_Pattern.Current.IsModal;
            }
        }

        public bool IsTopmost
        {
            get
            {
                return m_Pattern.Current.IsTopmost;
            }
        }

        public bool CanMaximize
        {
            get
            {
                return m_Pattern.Current.CanMaximize;
            }
        }

        public bool CanMinimize
        {
            get
            {
                return m_Pattern.Current.CanMinimize;
            }
        }

        public WindowInteractionState WindowInteractionState
        {
            get
            {
                return m_Pattern.Current.WindowInteractionState;
            }
        }

        /// <summary>
        /// Waits up to the given number of milliseconds for the window to become ready for input.
        /// </summary>
        public void WaitForInputIdle(int milliseconds)
        {
            m_Pattern.WaitForInputIdle(milliseconds);
        }

        public void Close()
        {
            m_Pattern.Close();
        }
    }
}
