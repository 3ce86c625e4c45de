using System.Windows.Automation;
using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Represents an editable UIA Document element.
    /// </summary>
    internal class UADocumentEditable : UADocument, IEditableText
    {
        /// <summary>
        /// Create a new UADocumentEditable.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public UADocumentEditable(UAWindow window,
            AutomationElement ae,
            INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// The word used to describe this type of UAElement.
        /// </summary>
        public override string Description
        {
            get { return (R.Document); }
        }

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

        /// <summary>
        /// Reads the whole document through TextPattern; int.MaxValue removes the length cap.
        /// Returns null when there is no Text pattern, and the setter still goes through SetValue.
        /// </summary>
        protected override string GetValue()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.Text))
                return ((TextPatternPropertyObject)m_Patterns[AAutomationPattern.Text]).DocumentRange.GetText(int.MaxValue);
            else
                return null;
        }
    }
}
