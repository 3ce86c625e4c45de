namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R= Resources.Accessibility.R;
    /// <summary>
    /// Represents StatusBar elements.
    /// </summary>
    /// <remarks>
    /// Category: Item container
    /// Predefined control patterns: Grid
    /// </remarks>
    class UAStatusBar : UANode
    {
        /// <summary>
        /// A status bar has no actions; it only reports a description.
        /// </summary>
        public UAStatusBar(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
    : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.StatusBar;
            }
        }
    }
}
