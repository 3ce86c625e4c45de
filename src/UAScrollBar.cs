namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents ScrollBar elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Predefined control patterns: Transform, ValueRange
    /// </remarks>
    class UAScrollBar : ScrollableObject
    {
        /// <summary>
        /// Wraps a scroll bar element itself as scrollable, using the shared ScrollableObject
        /// behaviour.
        /// </summary>
        public UAScrollBar(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.ScrollBar;
            }
        }
    }
}
