/*
 * Models a tab item that is selected through the SelectionItem pattern or, if that is missing, the
 * Invoke pattern, with its text taken from GetValue.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents TabItem elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: Tab item's label
    /// Predefined control patterns: Grid Item, Scroll Item, SelectionItem, Transform
    /// </remarks>
    class UATabItem : ScrollableObject, ISelectable
    {
        public UATabItem(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.TabItem;
            }
        }

        #region IReadOnlyText Members

        public string Text
        {
            get { return GetValue(); }
        }
        #endregion

        #region ISelectable Members

        public void Press()
        {
            // SelectionItem is preferred and Invoke is the fallback; an item with neither ignores
            // Press.
            if (m_Patterns.ContainsKey(AAutomationPattern.SelectionItem))
            {
                ((SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem]).Select();
            }
            else if (m_Patterns.ContainsKey(AAutomationPattern.Invoke))
            {
                ((InvokePatternPropertyObject)m_Patterns[AAutomationPattern.Invoke]).InvokeMethod();
            }
        }

        public bool IsSelected
        {
            get
            {
                return IsNodeSelected();
            }
            set
            {
                // The assigned value is not read: every assignment, true or false, calls Press, so
                // setting false on the current tab selects it again.
                Press();
            }
        }

        #endregion
    }
}
