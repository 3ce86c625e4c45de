using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Represents a Microsoft.Windows.DataGridView (DataGridView)
    /// </summary>
    internal class UADataGridView : GridObject
    {
        /// <summary>
        /// Create a new UADataGridView.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public UADataGridView(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }
    }
}
