/*
 * Models a menu bar as a plain node that acts as a container of selectable menus. Reading Items
 * expands the bar once through IsExpanded and then filters the children down to ISelectable nodes.
 * Expansion state comes from the ExpandCollapse pattern, and changes go through
 * ToggleExpandCollapse, which acts only from states where the requested change applies. Errors
 * from expanding are ignored, while errors from collapsing are let through.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    /// <summary>
    /// Represents MenuBar elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Predefined control patterns: ExpandCollapse
    /// </remarks>
    class UAMenuBar : UANode, ISelectableContainer
    {
        /// <summary>
        /// Cleared by the first InitializeItems call; later Items reads neither expand nor collapse
        /// the bar.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;
        public UAMenuBar(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.MenuBar;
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
                // The filter is deferred, so the children are filtered when the caller enumerates
                // them.
                return Children.Where(node => node is ISelectable).Cast<ISelectable>();
            }
        }

        /// <summary>
        /// Expand the menu bar once, so that all children are available.
        /// </summary>
        public void InitializeItems()
        {
            if (m_ChildrenNeedExpanded)
            {
                // The setter compares against the current state first, so a bar that is already
                // expanded is not touched.
                IsExpanded = true;
                m_ChildrenNeedExpanded = false;
            }
        }

        #endregion

        #region Expand and collapse

        public bool IsExpanded
        {
            get
            {
                return IsNodeExpanded();
            }
            set
            {
                // A PartiallyExpanded bar reads as not expanded, so asking for true still reaches
                // ToggleExpandCollapse.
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
            // A bar without the pattern always reports collapsed, and setting IsExpanded on it has
            // no effect.
            return false;
        }

        void ToggleExpandCollapse(bool isExpand)
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                // Both branches below test this single snapshot of the state rather than reading
                // it again.
                System.Windows.Automation.ExpandCollapsePattern.ExpandCollapsePatternInformation expandCollapse = ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Current;

                // Expand is attempted only from Collapsed or PartiallyExpanded, and Collapse only
                // from Expanded or PartiallyExpanded; a LeafNode state is left unchanged either
                // way.
                if (isExpand
                  && (expandCollapse.ExpandCollapseState == System.Windows.Automation.ExpandCollapseState.Collapsed
                  || expandCollapse.ExpandCollapseState == System.Windows.Automation.ExpandCollapseState.PartiallyExpanded))
                {
                    var pattern = ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]);
                    try
                    {
                        // A thrown exception is discarded, so InitializeItems still marks the
                        // children as expanded even if the bar did not open.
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
