/*
 * Models a menu item whose press action depends on which automation pattern the element supports;
 * its container and showable behaviour come from UADataItemPressable and the interfaces it
 * declares. Select and Show both route to Press.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents MenuItem elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: Menu item's label
    /// Predefined control patterns: ExpandCollapse, Invoke, SelectionItem, Toggle
    /// </remarks>
    class UAMenuItem : UADataItemPressable, IShowable, ISelectableContainer
    {
        public UAMenuItem(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.MenuItem;
            }
        }

        /// <summary>
        /// Selecting a menu item is treated as pressing it, so selecting an invokable item invokes
        /// it.
        /// </summary>
        protected override void Select()
        {
            Press();
        }

        public override void Press()
        {
            // Patterns are tried in a fixed order, Invoke, then ExpandCollapse, then Toggle, and
            // only the first one present is used; an item with none of them ignores Press.
            if (m_Patterns.ContainsKey(AAutomationPattern.Invoke))
            {
                ((InvokePatternPropertyObject)m_Patterns[AAutomationPattern.Invoke]).InvokeMethod();
            }
            else if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                // Items without Invoke toggle: any state other than Expanded expands, and Expanded
                // collapses.
                if (((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Current.ExpandCollapseState
                    != System.Windows.Automation.ExpandCollapseState.Expanded)
                {
                    ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Expand();
                }
                else
                {
                    ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Collapse();
                }
            }
            else if(m_Patterns.ContainsKey(AAutomationPattern.Toggle))
            {
                ((TogglePatternPropertyObject)m_Patterns[AAutomationPattern.Toggle]).Toggle();
            }
        }

        #region IShowable Members

        /// <summary>
        /// Showing uses the same pattern-driven Press as selecting.
        /// </summary>
        public void Show()
        {
            Press();
        }

        #endregion
    }
}
