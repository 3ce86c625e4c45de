/*
 * Models a radio button whose checked state is the node's selected state; it is checked by
 * selecting it through the SelectionItem pattern.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    
    /// <summary>
    /// Represents RadioButton elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: control's label
    /// Predefined control patterns: SelectionItem
    /// </remarks>
    class UARadioButton : PressableObject, ICheckable
    {
        public UARadioButton(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.RadioButton;
            }
        }

        public override void Press()
        {
            // Without a SelectionItem pattern, pressing does nothing.
            if(m_Patterns.ContainsKey(AAutomationPattern.SelectionItem))
            {
                ((SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem]).Select();
            }
        }

        public bool IsChecked
        {
            get
            {
                return IsNodeSelected();
            }
            set
            {
                // Only checking is supported: setting false, or setting true on a button that is
                // already checked, does nothing.
                if (!IsChecked && value) Press();
            }
        }
    }
}
