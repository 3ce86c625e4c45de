namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using global::System.Collections.Generic;
    using global::System.Linq;
    /// <summary>
    /// Represents Tab elements.
    /// </summary>
    /// <remarks>
    /// Category: Container control
    /// Predefined control patterns: Grid, Selection, Selection Item, Table, Transform
    /// </remarks>
    class UATab : ScrollableObject, ISelectableContainer
    {
        /// <summary>
        /// Starts true so the first Items call scrolls once to load all tab items; later calls skip
        /// the scroll.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;
        public UATab(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Tab;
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
                // check whether all tab's children have been fetched.
                InitializeItems();

                return Children.Where(node => node is ISelectable).Cast<ISelectable>();
            }
        }

        /// <summary>
        /// Scroll to the end of the container and back up the same amount, so that all children are expanded.
        /// </summary>
        public void InitializeItems()
        {
            if (m_ChildrenNeedExpanded)
            {
                // The argument 50 is passed where UAList passes 1.
                ScrollToEndAndback(50);
                // Cleared after the scroll, so a throwing scroll is retried on the next call.
                m_ChildrenNeedExpanded = false;
            }
        }
        #endregion
    }
}
