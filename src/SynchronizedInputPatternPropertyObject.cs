/*
 * Wraps a UI Automation SynchronizedInputPattern so callers can start and stop listening for one
 * kind of input on an element.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class SynchronizedInputPatternPropertyObject
    {
        private SynchronizedInputPattern m_Pattern = null;

        public SynchronizedInputPatternPropertyObject(SynchronizedInputPattern pattern)
        {
            m_Pattern = pattern;
        }

        public void StartListening(SynchronizedInputType input)
        {
            m_Pattern.StartListening(input);
        }

        public void CancelListening()
        {
            // The pattern's method is called Cancel; this wrapper exposes it as CancelListening.
            m_Pattern.Cancel();
        }
    }
}
