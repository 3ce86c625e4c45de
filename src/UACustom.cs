/*
 * Wraps a UI Automation element of the custom control type as a read-only node whose description
 * is the element's class name, or a localized fallback label when the element reports none.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    
    /// <summary>
    /// Represents Custom elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// </remarks>
    class UACustom : ReadOnlyObject
    {
        public UACustom(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                // A class name that is null, empty or only whitespace gives no usable label, so
                // the generic resource text is shown instead.
                if (string.IsNullOrWhiteSpace(AE.Current.ClassName))
                {
                    return R.Custom;
                }
                else
                {
                    return AE.Current.ClassName;
                }
            }
        }
    }
}
