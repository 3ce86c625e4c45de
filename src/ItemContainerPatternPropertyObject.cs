/*
 * Wraps a UI Automation ItemContainerPattern so callers can search a container's items through
 * this object rather than through the pattern itself.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class ItemContainerPatternPropertyObject
    {
        private ItemContainerPattern m_Pattern = null;

        public ItemContainerPatternPropertyObject(ItemContainerPattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Passes all three arguments unchanged to the pattern and returns the element it finds.
        /// </summary>
        public AutomationElement FindItemByProperty(AutomationElement startAfter, AutomationProperty property, object value)
        {
            return m_Pattern.FindItemByProperty(startAfter, property, value);
        }
    }
}
