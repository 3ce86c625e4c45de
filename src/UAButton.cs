/*
 * Represents a button node that is pressed through its base class, whose readable text is its
 * value and whose description is the R.Button resource string.
 */
using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UAButton : PressableObject, IReadOnlyText
    {
        #region Constructor

        public UAButton(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }

        #endregion

        #region IReadOnlyText Members

        /// <summary>
        /// Reads through GetValue on each access rather than storing a copy, and derived types may
        /// override it.
        /// </summary>
        public virtual string Text
        {
            get
            {
                return GetValue();
            }
        }
        #endregion

        #region Node

        public override string Description
        {
            get
            {
                return R.Button;
            }
        }

        #endregion
    }
}
