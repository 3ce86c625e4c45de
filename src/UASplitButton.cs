/*
 * Models a split button as a pressable container whose drop-down items must be loaded before they
 * can be listed. The first read of Items runs InitializeItems, which expands the button, clears
 * the one-time flag and collapses it again, leaving the button closed while its children become
 * available. Show presses the button rather than opening the drop-down.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using global::System.Collections.Generic;
    using global::System.Linq;

    /// <summary>
    /// Represents SplitButton elements.
    /// </summary>
    /// <remarks>
    /// Category: Container control
    /// Predefined control patterns: ExpandCollapse, Invoke
    /// </remarks>
    class UASplitButton : PressableObject, IShowable, ISelectableContainer
    {
        /// <summary>
        /// True until the first expand-and-collapse pass; after that, Items returns the children
        /// without touching the button.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;
        public UASplitButton(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.SplitButton;
            }
        }
        #region ISelectableContainer Members

        /// <summary>
        /// Search for all items.
        /// </summary>
        public IEnumerable<ISelectable> Items
        {
            get
            {
                InitializeItems();
                return Children.Where(n => n is ISelectable).Cast<ISelectable>();
            }
        }

        /// <summary>
        /// Expand the button once and collapse it again, so that all children are available.
        /// </summary>
        public void InitializeItems()
        {
            if (m_ChildrenNeedExpanded)
            {
                Expand();
                m_ChildrenNeedExpanded = false;
                // Collapsing right after expanding returns the button to a closed state; a button
                // that was already expanded beforehand also ends up collapsed.
                Collapse(); // back up the same
            }
        }

        void Expand()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                var expandCollapse = ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]);
                // Any state other than Expanded, such as PartiallyExpanded, triggers Expand.
                if (expandCollapse.ExpandCollapseState
                    != System.Windows.Automation.ExpandCollapseState.Expanded)
                {
                    expandCollapse.Expand();
                }
            }
        }

        void Collapse()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                var expandCollapse = ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]);
                // Only a fully Expanded button is collapsed; a PartiallyExpanded one is left as it
                // is.
                if (expandCollapse.ExpandCollapseState
                    == System.Windows.Automation.ExpandCollapseState.Expanded)
                {
                    expandCollapse.Collapse();
                }
            }
        }

        #endregion

        #region IShowable Members

        public void Show()
        {
            // Uses the Press from the base class rather than the Expand helper above.
            Press();
        }

        #endregion
    }
}
