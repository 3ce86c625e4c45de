namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents ProgressBar elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Predefined control patterns: ValueRangeValue
    /// </remarks>
    class UAProgressBar : ReadOnlyObject
    {
        /// <summary>
        /// Exposes a progress bar as a read-only node; it offers no way to change the value.
        /// </summary>
        public UAProgressBar(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.ProgressBar;
            }
        }
    }
}
