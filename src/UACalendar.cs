/*
 * Represents a calendar as a grid node. Before its items are used, it scrolls once to 100 percent
 * on both axes and then never does so again.
 */
using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UACalendar : GridObject
    {
        #region Constructor

        public UACalendar(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region Node

        public override string Description
        {
            get
            {
                return R.Calendar;
            }
        }

        #endregion

        #region ISelectableContainer Members

        public override void InitializeItems()
        {
            // m_ChildrenNeedExpanded comes from the base type; clearing it after the scroll makes
            // later calls do nothing.
            if (m_ChildrenNeedExpanded)
            {
                // Scrolls to the far end on both axes using the 0 to 100 percent scale of
                // ScrollPatternPropertyObject.ScrollPercent.
                ScrollPercent(100, 100);
                m_ChildrenNeedExpanded = false;
            }
        }
        #endregion
    }
}
