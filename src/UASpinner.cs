namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents Spinner elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: spinner's title
    /// Predefined control patterns: Grid, Range Value
    /// </remarks>
    class UASpinner : EditableObject
    {
        /// <summary>
        /// A spinner is edited like a text box through EditableObject.
        /// </summary>
        public UASpinner(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Spinner;
            }
        }
    }
}
