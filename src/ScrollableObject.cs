using System;
using System.Windows;
using System.Windows.Automation;
using System.Linq;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A UANode that represents UI Automation pattern IScrollable.
    /// </summary>
    internal abstract class ScrollableObject : UANode, IScrollable
    {
        /// <summary>
        /// Create a new ScrollableObject.
        /// </summary>
        /// <param name="window">The window to which the UIA element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public ScrollableObject(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// Scroll one line
        /// </summary>
        /// <param name="amountHorizontal"></param>
        /// <param name="amountVertical"></param>
        public virtual void ScrollAmount(System.Windows.Automation.ScrollAmount amountHorizontal, System.Windows.Automation.ScrollAmount amountVertical)
        {
            // Chooses one call: a combined scroll only when both axes can scroll and both amounts
            // are real. Otherwise vertical is tried first, then horizontal.
            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];

                if (scrollPattern.HorizontallyScrollable && scrollPattern.VerticallyScrollable && amountHorizontal != System.Windows.Automation.ScrollAmount.NoAmount && amountVertical != System.Windows.Automation.ScrollAmount.NoAmount)
                {
                    scrollPattern.Scroll(amountHorizontal, amountVertical);
                }
                else if (scrollPattern.VerticallyScrollable && amountVertical != System.Windows.Automation.ScrollAmount.NoAmount)
                {
                    scrollPattern.ScrollVertical(amountVertical);
                }
                else if (scrollPattern.HorizontallyScrollable && amountHorizontal != System.Windows.Automation.ScrollAmount.NoAmount)
                {
                    scrollPattern.ScrollHorizontal(amountHorizontal);
                }
            }
        }

        /// <summary>
        /// Scroll to a percentage of 100 (0 to 100) Know that top left is aproximately 0,0 and bottom right is aproximantly 99,99.  
        /// This is becuase control rendering may not follow the sum of all of its children
        /// </summary>
        /// <param name="percentHorizontal">Value between 0 and 100 to scroll left to right</param>
        /// <param name="percentVertical">Value between 0 and 100 to scroll top to bottom</param>
        public virtual void ScrollPercent(double percentHorizontal = ScrollPattern.NoScroll, double percentVertical = ScrollPattern.NoScroll)
        {
            // NaN is mapped to NoScroll, the value passed for an axis that should not move.
            if (double.IsNaN(percentHorizontal)) percentHorizontal = ScrollPattern.NoScroll;
            if (double.IsNaN(percentVertical)) percentVertical = ScrollPattern.NoScroll;

            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];
                // An axis that cannot scroll is forced to NoScroll so the pattern is never asked to
                // move it, and the call is skipped if neither axis can scroll.
                if (!scrollPattern.VerticallyScrollable)
                    percentVertical = ScrollPattern.NoScroll;

                if (!scrollPattern.HorizontallyScrollable)
                    percentHorizontal = ScrollPattern.NoScroll;

                if ((scrollPattern.VerticallyScrollable) || (scrollPattern.HorizontallyScrollable))
                    scrollPattern.ScrollPercent(percentHorizontal, percentVertical);
            }
        }

        /// <summary>
        /// Scroll all the way to both ends and back to its origin
        /// </summary>
        /// <param name="n">The step size to take when travelling</param>
        public virtual void ScrollToEndAndback(int n = 1)
        {
            // A step of zero or less would stop the loop from ever ending, so it is raised to 1.
            if (n <= 0) n = 1;
            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];
                //start point
                double currentXPercent = Math.Max(0, scrollPattern.HorizontalScrollPercent);
                double currentYPercent = Math.Max(0, scrollPattern.VerticalScrollPercent);


                //  bug 4442 - Hyperlink  - UAGetProperties can't detect the "Consumer Reports" hyperlink
                // what was happening was that the Xvalue was outside of the boundaries of the element
                // since ScrollPercent() is relative to the current view area, it wasn't able to scroll 
                // to the required position.
                // The Hyperlink outRoundingRect is 1427,294,0.5161,0.1811, while the current view area is 
                // 1648,226, 0.1579, 0.08841
                // the proper percentages to use in this case are probably relative to the current view area?
                ScrollPercent(0, 100);
                // Both extremes of each axis are shown before the diagonal sweep from 0 to 100.
                ScrollPercent(100, 0);
                ScrollPercent(0, 0);

                //goes all the way to end,  while scrolling back to origin
                for (int i = 0; i != 100; )
                {
                    // Capped at 100 so the loop ends exactly there; with n = 30 the steps are 30,
                    // 60, 90, 100.
                    i = Math.Min(100, i + n);
                    ScrollPercent(i, i);
                }
                //scroll to current position
                ScrollPercent(currentXPercent, currentYPercent);
            }
        }

        /// <summary>
        /// Get the current scroll position as a System.Windows.Point
        /// </summary>
        /// <returns>Point contining the X and Y scroll coordinates</returns>
        public System.Windows.Point GetScrollPosition()
        {
            double x = 0;
            double y = 0;

            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];
                // Clamped at 0; a control without the Scroll pattern reports (0, 0).
                x = Math.Max(0, scrollPattern.HorizontalScrollPercent);
                y = Math.Max(0, scrollPattern.VerticalScrollPercent);
            }
            return new System.Windows.Point(x, y);
        }
    }
}
