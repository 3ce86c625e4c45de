/*
 * Represents a check box node whose checked state is read from the node and changed by pressing
 * it.
 */
using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UACheckBox : PressableObject, ICheckable
    {
        #region Constructor

        public UACheckBox(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region ICheckable Members

        public virtual bool IsChecked
        {
            get
            {
                return IsNodeChecked();
            }
            set
            {
                // Presses only when the requested state differs from the current one; setting true
                // on an already checked box does nothing, and each change costs exactly one Press.
                if (IsChecked != value)
                    Press();
            }
        }
        #endregion

        #region Node

        public override string Description
        {
            get
            {
                return R.CheckBox;
            }
        }
        #endregion
    }
}
