using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Wrapper around the IDock pattern.
    /// </summary>
    public class DockPatternPropertyObject
    {
        private DockPattern m_Pattern;

        /// <summary>
        /// Constructor for a new DockPatternPropertyObject.
        /// </summary>
        /// <param name="dockPattern">The .Net Dock Pattern to wrap.</param>
        public DockPatternPropertyObject(DockPattern dockPattern)
        {
            m_Pattern = dockPattern;
        }

        /// <summary>
        /// Gets the current state (DockPosition) of the DockPattern.
        /// </summary>
        public object Current
        {
            get
            {
                // Same value as DockPosition, typed as object.
                return (m_Pattern.Current.DockPosition);
            }
        }

        /// <summary>
        /// Gets or sets the DockPosition of the DockPattern.
        /// </summary>
        public DockPosition DockPosition
        {
            get
            {
                return (m_Pattern.Current.DockPosition);
            }
            set
            {
                // Setting the position goes to the provider at once, and it may reject it with an
                // exception.
                m_Pattern.SetDockPosition(value);
            }
        }
    }
}
