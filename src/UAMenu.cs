/*
 * Models a menu as a pressable container whose items appear once it is expanded. Items calls
 * InitializeItems, which sets IsExpanded to true a single time, and then returns the selectable
 * children. IsExpanded reads the ExpandCollapse pattern state, and on a change
 * ToggleExpandCollapse expands or collapses after checking the current state again. Exceptions
 * from expanding are swallowed, while errors from collapsing propagate.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    /// <summary>
    /// Represents Menu elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: Menu's label
    /// Predefined control patterns: ExpandCollapse, InvokePattern
    /// </remarks>
    class UAMenu : PressableObject, IMenu, ISelectableContainer
    {
        /// <summary>
        /// True until the first Items read; the menu is not collapsed afterwards, so it stays open
        /// unless something else closes it.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;
        public UAMenu(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Menu;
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
                // Runs after the one-time expansion, so the children returned are those present
                // once the menu is open.
                return Children.Where(node => node is ISelectable).Cast<ISelectable>();
            }
        }

        /// <summary>
        /// Expand the menu once, so that all children are available.
        /// </summary>
        public void InitializeItems()
        {
            if (m_ChildrenNeedExpanded)
            {
                // Expanding through the property leaves an already open menu alone.
                IsExpanded = true;
                m_ChildrenNeedExpanded = false;
            }
        }

        #endregion

        #region IMenu Members

        public bool IsExpanded
        {
            get
            {
                return IsNodeExpanded();
            }
            set
            {
                // The getter reports only Expanded, so a PartiallyExpanded menu reads false;
                // setting true then reaches ToggleExpandCollapse, which expands it.
                if (IsExpanded != value)
                {
                    ToggleExpandCollapse(value);
                }
            }
        }

        bool IsNodeExpanded()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                return ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Current.ExpandCollapseState
                        == System.Windows.Automation.ExpandCollapseState.Expanded;
            }
            // Without the pattern, the menu always reads collapsed and setting IsExpanded does
            // nothing.
            return false;
        }

        void ToggleExpandCollapse(bool isExpand)
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                // The state is read once here, and both branches test this snapshot.
                System.Windows.Automation.ExpandCollapsePattern.ExpandCollapsePatternInformation expandCollapse = ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Current;

                // Expanding applies only from Collapsed or PartiallyExpanded, and collapsing only
                // from Expanded or PartiallyExpanded; LeafNode matches neither and is left
                // unchanged.
                if (isExpand
                  && (expandCollapse.ExpandCollapseState == System.Windows.Automation.ExpandCollapseState.Collapsed
                  || expandCollapse.ExpandCollapseState == System.Windows.Automation.ExpandCollapseState.PartiallyExpanded))
                {
                    var pattern = ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]);
                    try
                    {
                        // Any exception is dropped, so a failed expansion leaves IsExpanded false
                        // but still lets InitializeItems clear its one-time flag.
                        pattern.Expand();
                    }
                    catch (Exception)
                    {
                        // some applications throw when their menus are expanded.
                    }
                }
                else if (!isExpand
                  && (expandCollapse.ExpandCollapseState == System.Windows.Automation.ExpandCollapseState.Expanded
                  || expandCollapse.ExpandCollapseState == System.Windows.Automation.ExpandCollapseState.PartiallyExpanded))
                {
                    ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Collapse();
                }
            }
        }
        #endregion
    }
}
