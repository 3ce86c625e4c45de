using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Wrapper around the IMultipleView pattern.
    /// </summary>
    public class MultipleViewPatternPropertyObject
    {
        private MultipleViewPattern m_Pattern;

        /// <summary>
        /// Constructor for new MultipleViewPatternPropertyObject.
        /// </summary>
        /// <param name="pattern">The .Net MultipleView pattern to wrap.</param>
        public MultipleViewPatternPropertyObject(MultipleViewPattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Gets the current state (Current Property) of the MultipleViewPattern.
        /// </summary>
        public object Current
        {
            get
            {
                return (m_Pattern.Current);
            }
        }

        /// <summary>
        /// Gets or sets the current view of the MultipleViewPattern.
        /// </summary>
        public int SetCurrentView
        {
            // The getter returns the current view identifier; the setter switches the view on the
            // provider.
            get { return (m_Pattern.Current.CurrentView); }
            set { m_Pattern.SetCurrentView(value); }

        }

        /// <summary>
        /// Gets a read-only collection of view identifiers associated with the MultipleViewPattern.
        /// </summary>
        public List<int> GetSupportedViews
        {
            // Each access builds a new list from the live state.
            get { return (m_Pattern.Current.GetSupportedViews().ToList<int>()); }

        }

        /// <summary>
        /// Gets the name of specified view.
        /// </summary>
        /// <param name="viewId">Identifier of the view.</param>
        /// <returns>Name of the view.</returns>
        public string GetViewName(int viewId)
        {
            // viewId should be one of the identifiers from GetSupportedViews.
            return (m_Pattern.GetViewName(viewId));
        }
    }
}
