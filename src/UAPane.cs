namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;

    /// <summary>
    /// Represents Pane elements.
    /// </summary>
    /// <remarks>
    /// Category: container
    /// Predefined control patterns: Dock, Grid, MultipleView, Scroll, Transform, Window
    /// </remarks>
    class UAPane : ScrollableObject
    {
        /// <summary>
        /// Wraps a generic Pane container; scrolling behaviour comes from ScrollableObject.
        /// </summary>
        public UAPane(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Pane;
            }
        }
    }
}
