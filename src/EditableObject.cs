using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A UANode that represents UI Automation patterns IValue and IProvider.
    /// </summary>
    internal abstract class EditableObject : UANode, IEditableText
    {
        /// <summary>
        /// Creates a new EditableObject.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public EditableObject(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// Both directions go through GetValue and SetValue, so subclass overrides of those change
        /// this property.
        /// </summary>
        public virtual string Text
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
