namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents Edit elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: Edit's content
    /// Predefined control patterns: Value
    /// </remarks>
    class UAEdit : EditableObject
    {
        /// <summary>
        /// Plain edit field; reading and writing its text come from EditableObject.
        /// </summary>
        public UAEdit(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.EditableText;
            }
        }
    }
}
