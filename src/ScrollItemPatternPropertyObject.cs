using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A wrapper around IScrollItem.
    /// </summary>
    public class ScrollItemPatternPropertyObject
    {
        private ScrollItemPattern m_Pattern;

        /// <summary>
        /// Constructor for a new ScrollItemPatternPropertyObject.
        /// </summary>
        /// <param name="pattern">The .Net ScrollItem pattern to be wrapped.</param>
        public ScrollItemPatternPropertyObject(ScrollItemPattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Scrolls content within a scrolling container until this UI element is visible.
        /// </summary>
        public void ScrollIntoView()
        {
            // Leaves the scrolling to the provider; this wrapper does not check the result.
            m_Pattern.ScrollIntoView();
        }
    }
}
