namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents Document elements.
    /// </summary>
    /// <remarks>
    /// Category: Container control
    /// Display text: the doc's content
    /// Predefined control patterns: Grid, Scroll, Selection, Table, Text, Transform, ValueRangeValue
    /// </remarks>
    class UADocument : ScrollableObject, IReadOnlyText
    {
        /// <summary>
        /// Wraps a UI Automation element whose control type is Document; all plumbing is in
        /// ScrollableObject.
        /// </summary>
        public UADocument(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Document;
            }
        }

        public string Text
        {
            get { return GetValue(); }
        }

        /// <summary>
        /// Reads the whole document through the Text pattern; int.MaxValue removes any length cap
        /// on GetText. An element without a Text pattern yields null rather than an empty string,
        /// so Text can be null.
        /// </summary>
        protected override string GetValue()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.Text))
            {
                return ((TextPatternPropertyObject)m_Patterns[AAutomationPattern.Text]).DocumentRange.GetText(int.MaxValue);
            }
            return null;
        }
    }
}
