/*
 * Wraps a UI Automation SelectionPattern for a container and exposes its selection rules and
 * current selection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class SelectionPatternPropertyObject
    {
        private SelectionPattern m_Pattern = null;

        public SelectionPatternPropertyObject(SelectionPattern pattern)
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

        public List<AutomationElement> GetSelection()
        {
            // Copies the array returned by the pattern into a new List, so changing the list does
            // not affect the pattern.
            return m_Pattern.Current.GetSelection().ToList();
        }

        public bool CanMultipleSelect
        {
            get
            {
                return m_Pattern.Current.CanSelectMultiple;
            }
        }

        public bool IsSelectionRequired
        {
            get
            {
                return m_Pattern.Current.IsSelectionRequired;
            }
        }
    }
}
