/*
 * Exposes a hyperlink element as a pressable node whose text comes from the inherited GetValue and
 * whose description is the localized link label.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;

    /// <summary>
    /// Represents Hyperlink elements.
    /// </summary>
    class UAHyperlink : PressableObject, IReadOnlyText
    {
        public UAHyperlink(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        #region IReadOnlyText Members

        public string Text
        {
            // This type does not override GetValue, so the base class decides what the text is.
            get { return GetValue(); }
        }

        #endregion

        public override string Description
        {
            get
            {
                return R.Link;
            }
        }
    }
}
