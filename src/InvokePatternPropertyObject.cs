using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Wrapper around IInvoke.
    /// </summary>
    public class InvokePatternPropertyObject
    {
        private InvokePattern m_Pattern;

        /// <summary>
        /// Constructor for a new InvokePatternPropertyObject.
        /// </summary>
        /// <param name="pattern">The .Net Invoke Pattern to wrap.</param>
        public InvokePatternPropertyObject(InvokePattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Invokes the InvokePattern Method
        /// </summary>
        public void InvokeMethod()
        {
            // Any exception from Invoke, such as an element that is not enabled, is not caught
            // here.
            m_Pattern.Invoke();
        }
    }
}
