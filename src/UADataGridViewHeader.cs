using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// DataGridViewHeaders are supposed to be ControlType.DataGrid, but they're actually
    /// ControlType.DataItem.  We fudged it by making this class inherit UAHeader,
    /// forcing it to be a Header type.  Drat.
    /// </summary>
    internal class UADataGridViewHeader : UAHeader, IPressable
    {
        /// <summary>
        /// Create a new UADataGridViewHeader.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public UADataGridViewHeader(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// Invokes the UIA Invoke pattern, if supported.
        /// </summary>
        public void Press()
        {
            // Does nothing when Invoke is absent, unlike PressableObject, which also tries
            // ExpandCollapse and Toggle.
            if (m_Patterns.ContainsKey(AAutomationPattern.Invoke))
                ((InvokePatternPropertyObject)m_Patterns[AAutomationPattern.Invoke]).InvokeMethod();
        }
    }
}
