using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Represents a pressable UIA DataItem element whose text can be edited.
    /// </summary>
    internal class UADataItemPressableEditable : UADataItemPressable, IEditableText
    {
        /// <summary>
        /// Create a new UADataItemPressableEditable.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public UADataItemPressableEditable(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// Routes through GetValue and SetValue; this class itself adds no text logic of its own.
        /// </summary>
        public string Text
        {
            get
            {
                return (GetValue());
            }
            set
            {
                SetValue(value);
            }
        }
    }
}
