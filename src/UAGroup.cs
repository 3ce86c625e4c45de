/*
 * Models a group element as a pressable, checkable container whose checked state is its
 * expand/collapse state. Reading Items first expands the group once through InitializeItems, so
 * that children hidden while collapsed can be reached, then returns the selectable children. When
 * child groups exist, it recurses into each group and returns only their items. Press toggles the
 * ExpandCollapse pattern, and IsChecked calls Press only when the requested state differs from the
 * current one.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using System.Collections.Generic;
    using global::System.Linq;
    using global::System.Windows.Automation;
    /// <summary>
    /// Represents Group elements.
    /// </summary>
    /// <remarks>
    /// Category: Container control
    /// Display Text: Group's text
    /// Predefined control patterns: ExpandCollapse
    /// </remarks>
    class UAGroup : PressableObject, ICheckable, ISelectableContainer, IReadOnlyText
    {
        /// <summary>
        /// Starts true and is cleared by the first InitializeItems call, so a group that is
        /// collapsed again later is not re-expanded by Items.
        /// </summary>
        bool m_ChildrenNeedExpanded = true;
        public UAGroup(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Group;
            }
        }
        #region IReadOnlyText Members

        public string Text
        {
            get { return GetValue(); }
        }
        #endregion

        #region ISelectable Members

        public bool IsChecked
        {
            get
            {
                return IsExpanded();
            }
            set
            {
                // Press toggles, so it is called only on a mismatch; setting true while expanded
                // does nothing, while setting true when collapsed expands the group.
                if (IsExpanded() != value) Press();
            }
        }

        #endregion

        #region ISelectableContainer Members

        /// <summary>
        /// Search for all items.
        /// </summary>
        public IEnumerable<ISelectable> Items
        {
            get
            {
                // expand items
                InitializeItems();

                // get all groups
                List<UAGroup> groups = Children.Where(n => n is UAGroup).Cast<UAGroup>().ToList();

                // Nested groups are walked recursively through their own Items, and each of those
                // calls expands that subgroup once; selectable children that sit beside subgroups
                // are not returned in this branch.
                if (groups.Count > 0) { // if there are group children, they will not include selectables.
                    List<ISelectable> items = new List<ISelectable>();
                    foreach (UAGroup group in groups)
                    {
                        items.AddRange(group.Items);
                    }
                    return items;
                }
                else
                {
                    // The filter is deferred, so it runs when the caller enumerates the result.
                    return Children.Where(n => n is ISelectable).Cast<ISelectable>();
                }
            }
        }

        /// <summary>
        /// Expand the group once, so that all children are available.
        /// </summary>
        public void InitializeItems()
        {
            if (m_ChildrenNeedExpanded)
            {
                // Going through IsChecked presses the group only if it is not already expanded;
                // the flag is cleared even when the element has no ExpandCollapse pattern and
                // nothing happened.
                IsChecked = true;
                m_ChildrenNeedExpanded = false;
            }
        }

        #endregion

        public override void Press()
        {
            // if current state of group is expanded, click it will collapse it
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                // Any state other than Expanded, including Collapsed and PartiallyExpanded, leads
                // to Expand; without the pattern, Press does nothing.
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
        }

        protected bool IsExpanded()
        {

            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                return ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).Current.ExpandCollapseState
                        == System.Windows.Automation.ExpandCollapseState.Expanded;
            }
            // Elements without an ExpandCollapse pattern read as collapsed, so IsChecked is false
            // for them.
            return false;
        }
    }
}
