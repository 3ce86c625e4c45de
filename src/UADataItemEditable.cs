/*
 * Represents a data item whose text can be both read and written through its value.
 */
using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UADataItemEditable : UADataItem, IEditableText
    {
        #region Constructor

        public UADataItemEditable(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region IEditableText Members

        /// <summary>
        /// Declared without override, so code holding the object as UADataItem reaches the
        /// read-only virtual Text; writing requires this type or IEditableText.
        /// </summary>
        public string Text
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        #endregion
    }
}
