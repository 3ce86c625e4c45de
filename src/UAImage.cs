/*
 * Wraps an image element as a plain node with no behaviour of its own beyond reporting a fixed
 * localized picture label as its description.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents Image elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// </remarks>
    class UAImage : UANode
    {
        public UAImage(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Picture;
            }
        }
    }
}
