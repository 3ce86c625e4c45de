namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents Slider elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Predefined control patterns: RangeValue
    /// </remarks>
    class UASlider : ReadOnlyObject
    {
        /// <summary>
        /// A slider is exposed read-only here; its value cannot be set through this class.
        /// </summary>
        public UASlider(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Slider;
            }
        }
    }
}
