/*
 * Wraps a UI Automation TogglePattern and exposes the toggle state and the toggle action of an
 * element.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class TogglePatternPropertyObject
    {
        private TogglePattern m_Pattern = null;

        public TogglePatternPropertyObject(TogglePattern pattern)
        {
            m_Pattern = pattern;
        }

        public object Current
        {
            get
            {
                return m_Pattern.Current;
            }
        }

        public ToggleState ToggleState
        {
            get
            {
                return m_Pattern.Current.ToggleState;
            }
        }

        /// <summary>
        /// Each call moves the element one step through its toggle states; callers compare
        /// ToggleState before and after if they need a specific state.
        /// </summary>
        public void Toggle()
        {
            m_Pattern.Toggle();
        }
    }
}
