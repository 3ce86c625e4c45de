namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using global::System.Collections.Generic;
    using global::System.Linq;
    /// <summary>
    /// Represents Header elements.
    /// </summary>
    /// <remarks>
    /// Category: Container control.
    /// Predefined control patterns: Grid, MultipleView, Scroll, Transform
    /// </remarks>
    class UAHeader : ReadOnlyObject
    {
        /// <summary>
        /// Header of a list view; UAList reads its item texts to build column titles.
        /// </summary>
        public UAHeader(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        #region Header items
        /// <summary>
        /// Search for all items.
        /// </summary>
        public IEnumerable<IReadOnlyText> Items
        {
            get
            {
                // Only children with readable text count as columns; other children are skipped,
                // which shifts column positions.
                return Children.Where(n => n is IReadOnlyText).Cast<IReadOnlyText>();
            }
        }
        #endregion
        public override string Description
        {
            get
            {
                return R.Header;
            }
        }
    }
}
