using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A UANode that represents UI Automation patterns IValue and IProvider.
    /// </summary>
    internal abstract class ReadOnlyObject : UANode, IReadOnlyText
    {
        /// <summary>
        /// Creates a new ReadOnlyObject.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public ReadOnlyObject(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// Returns whatever GetValue yields, so a subclass that overrides GetValue changes this
        /// text too; it may be null where GetValue returns null.
        /// </summary>
        public virtual string Text
        {
            get
            {
                return (GetValue());
            }
        }
    }
}
