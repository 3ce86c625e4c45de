/*
 * Wraps a UI Automation ScrollPattern for one element and exposes its scroll state and scroll
 * actions. Each property reads m_Pattern.Current again on every access, so two reads in a row can
 * see different values if the element scrolls in between. The scroll methods forward their
 * arguments unchanged to the pattern.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class ScrollPatternPropertyObject
    {
        private ScrollPattern m_Pattern = null;

        public ScrollPatternPropertyObject(ScrollPattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Typed as object, so callers must cast it to read the pattern information; the typed
        /// properties below avoid that cast.
        /// </summary>
        public object Current
        {
            get
            {
                return m_Pattern.Current;
            }
        }

        public bool HorizontallyScrollable
        {
            get
            {
                return m_Pattern.Current.HorizontallyScrollable;
            }
        }

        public bool VerticallyScrollable
        {
            get
            {
                return m_Pattern.Current.VerticallyScrollable;
            }
        }

        /// <summary>
        /// Percent values are on the UI Automation scale of 0 to 100, as also used by
        /// ScrollPercent.
        /// </summary>
        public double HorizontalScrollPercent
        {
            get
            {
                return m_Pattern.Current.HorizontalScrollPercent;
            }
        }

        public double VerticalScrollPercent
        {
            get
            {
                return m_Pattern.Current.VerticalScrollPercent;
            }
        }

        public double HorizontalViewSize
        {
            get
            {
                return m_Pattern.Current.HorizontalViewSize;
            }
        }

        public double VerticalViewSize
        {
            get
            {
                return m_Pattern.Current.VerticalViewSize;
            }
        }

        public void ScrollHorizontal(ScrollAmount amount)
        {
            m_Pattern.ScrollHorizontal(amount);
        }

        public void ScrollVertical(ScrollAmount amount)
        {
            m_Pattern.ScrollVertical(amount);
        }

        public void Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount)
        {
            m_Pattern.Scroll(horizontalAmount, verticalAmount);
        }

        /// <summary>
        /// Forwards to SetScrollPercent; passing ScrollPattern.NoScroll for one axis leaves that
        /// axis where it is. UACalendar calls this with 100, 100 to scroll to the far end on both
        /// axes.
        /// </summary>
        public void ScrollPercent(double horizontalPercentage, double verticalPercentage)
        {
            m_Pattern.SetScrollPercent(horizontalPercentage, verticalPercentage);
        }
    }
}
