/*
 * Wraps a separator element as a plain node with no actions or text of its own; only its
 * description, a fixed localized separator label, differs from the base node.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents Separator elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// </remarks>
    class UASeparator : UANode
    {
        public UASeparator(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.Separator;
            }
        }
    }
}
