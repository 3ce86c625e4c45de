namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents HeaderItem elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: Column's label
    /// Predefined control patterns: Invoke, Transform
    /// </remarks>
    class UAHeaderItem : PressableObject, IReadOnlyText
    {
        public UAHeaderItem(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        #region IReadOnlyText Members

        /// <summary>
        /// The column title is the element's Name, not GetValue, so it can be empty and is then
        /// numbered by UAList.
        /// </summary>
        public string Text
        {
            get { return Name; }
        }

        #endregion

        public override string Description
        {
            get
            {
                return R.HeaderItem;
            }
        }
    }
}
