/*
 * Represents a combo box whose text can be edited, reading and writing the value directly instead
 * of the selected item's text.
 */
using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UAComboBoxEditable : UAComboBox, IEditableText
    {
        #region Constructor
        public UAComboBoxEditable(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region IEditableText Members

        /// <summary>
        /// Declared without override, so code holding this object as UAComboBox still gets the
        /// selected-item text; only access through this type or IEditableText goes through GetValue
        /// and SetValue.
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
