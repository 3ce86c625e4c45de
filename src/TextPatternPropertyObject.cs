/*
 * Wraps a UI Automation TextPattern and exposes the text ranges of an element: the whole document,
 * the selection, the visible parts, and ranges found from a child element or a screen point. Every
 * member forwards straight to the pattern.
 */
using System.Windows.Automation;
using System.Windows.Automation.Text;
using System.Windows;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class TextPatternPropertyObject
    {
        private TextPattern m_Pattern = null;

        public TextPatternPropertyObject(TextPattern pattern)
        {
            m_Pattern = pattern;
        }

        public TextPatternRange DocumentRange
        {
            get
            {
                return m_Pattern.DocumentRange;
            }
        }

        public SupportedTextSelection SupportedTextSelection
        {
            get
            {
                return m_Pattern.SupportedTextSelection;
            }
        }

        /// <summary>
        /// Returns one range for each selected span; how many there can be depends on
        /// SupportedTextSelection.
        /// </summary>
        public TextPatternRange[] GetSelection()
        {
            return m_Pattern.GetSelection();
        }

        public TextPatternRange[] GetVisibleRanges()
        {
            return m_Pattern.GetVisibleRanges();
        }

        public TextPatternRange RangeFromChild(AutomationElement childElement)
        {
            return m_Pattern.RangeFromChild(childElement);
        }

        /// <summary>
        /// The point is in screen coordinates, not coordinates relative to the element.
        /// </summary>
        public TextPatternRange RangeFromPoint(Point screenLocation)
        {
            return m_Pattern.RangeFromPoint(screenLocation);
        }
    }
}
