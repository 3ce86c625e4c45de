using System;
using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Wrapper around IExpandCollapse.
    /// </summary>
    public class ExpandCollapsePatternPropertyObject
    {
        private ExpandCollapsePattern m_Pattern;

        /// <summary>
        /// Constructor for a new ExpandCollapsePatternPropertyObject.
        /// </summary>
        /// <param name="pattern">The .Net ExpandCollapse Pattern to wrap.</param>
        public ExpandCollapsePatternPropertyObject(ExpandCollapsePattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Gets the current state (ExpandCollapseState) of the ExpandCollapsePattern.
        /// </summary>
        public ExpandCollapsePattern.ExpandCollapsePatternInformation Current
        {
            get
            {
                return (m_Pattern.Current);
            }
        }

        /// <summary>
        /// Any failure to read the state, such as the element being gone, is reported as Collapsed
        /// instead of thrown.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState
        {
            get
            {
                try
                {
                    return m_Pattern.Current.ExpandCollapseState;
                }
                catch (Exception)
                {
                    return ExpandCollapseState.Collapsed;
                }
            }
        }

        /// <summary>
        /// Hides all nodes, controls or content that is descendant of the control.
        /// </summary>
        public void Collapse()
        {
            try
            {
                m_Pattern.Collapse();
            }
            catch (ElementNotEnabledException)
            {
                // Only the not-enabled case is translated into an AccessibilityException; other
                // exceptions pass through.
                throw new AccessibilityException(R.NotEnabledMessage);
            }
        }

        /// <summary>
        /// Displays all child nodes, controls or content of the control.
        /// </summary>
        public void Expand()
        {
            try
            {
                m_Pattern.Expand();
            }
            catch (ElementNotEnabledException)
            {
                // As in Collapse, only ElementNotEnabledException is mapped; other exceptions
                // reach the caller.
                throw new AccessibilityException(R.NotEnabledMessage);
            }
        }
    }
}
