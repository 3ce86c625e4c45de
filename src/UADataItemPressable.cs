using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Represents an accessible list item that supports IInvoke.
    /// </summary>
    internal class UADataItemPressable : UADataItem, IPressable
    {
        /// <summary>
        /// Create a new UADataItemPressable.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public UADataItemPressable(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// The word used to describe this type of UAElement.
        /// </summary>
        public override string Description
        {
            // Reported as a data item, the same word as the base item type.
            get { return (R.DataItem); }
        }

        /// <summary>
        /// Pressing selects the item rather than invoking it, so this behaves the same as Select.
        /// </summary>
        public virtual void Press()
        {
            Select();
        }
    }
}
