/*
 * Wraps a UI Automation VirtualizedItemPattern so a virtualized item can be realized, making it
 * fully available in the automation tree.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class VirtualizedItemPatternPropertyObject
    {
        private VirtualizedItemPattern m_Pattern = null;

        public VirtualizedItemPatternPropertyObject(VirtualizedItemPattern pattern)
        {
            m_Pattern = pattern;
        }

        public void Realize()
        {
            m_Pattern.Realize();
        }
    }
}
