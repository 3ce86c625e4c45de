/*
 * Represents an editable grid cell. Its description comes from the element's class name, and
 * pressing it uses the Invoke pattern when the element has one.
 */
using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UADataGridViewCell : EditableObject, IPressable
    {
        #region Constructor
        public UADataGridViewCell(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }

        #endregion


        #region Node

        public override string Description
        {
            get
            {
                // A class name that is null, empty or only whitespace falls back to the R.Custom
                // string.
                if (string.IsNullOrWhiteSpace(AE.Current.ClassName))
                    return R.Custom;
                else
                    return AE.Current.ClassName;
            }
        }

        #endregion



        #region IPressable Members

        public void Press()
        {
            // Without an Invoke pattern, Press does nothing and raises no error.
            if (m_Patterns.ContainsKey(AAutomationPattern.Invoke))
            {
                ((InvokePatternPropertyObject)m_Patterns[AAutomationPattern.Invoke]).InvokeMethod();
            }
        }

        #endregion
    }
}
