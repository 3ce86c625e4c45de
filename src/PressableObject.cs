using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A UANode that represents UI Automation patterns IInvoke and IProvider.
    /// </summary>
    internal abstract class PressableObject : UANode, IPressable
    {
        /// <summary>
        /// Creates a new PressableObject.  
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public PressableObject(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// Only the first pattern found is used, in the order Invoke, ExpandCollapse, Toggle; a
        /// node with none of them does nothing.
        /// </summary>
        public virtual void Press()
        {
            //this gets overridden by any interfaces that have different default press
            //behavior (like ISelectable)
            if (m_Patterns.ContainsKey(AAutomationPattern.Invoke))
                ((InvokePatternPropertyObject)m_Patterns[AAutomationPattern.Invoke]).InvokeMethod();
            else if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                var pattern = (ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse];
                // A state that cannot be read counts as Collapsed, so Press then expands; partly
                // expanded and leaf states expand as well.
                if (pattern.ExpandCollapseState != ExpandCollapseState.Expanded)
                    pattern.Expand();
                else
                    pattern.Collapse();
            }
            else if (m_Patterns.ContainsKey(AAutomationPattern.Toggle))
                ((TogglePatternPropertyObject)m_Patterns[AAutomationPattern.Toggle]).Toggle();
        }
    }
}
