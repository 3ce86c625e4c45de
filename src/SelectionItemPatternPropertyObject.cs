/*
 * Wraps a UI Automation SelectionItemPattern so that node classes can read and change one item's
 * selection state. Every member catches ElementNotAvailableException, which UI Automation raises
 * when the element has gone away, and throws AccessibilityException with the R.NotAvailableElement
 * message instead. Callers therefore need to handle only the toolkit's own exception type.
 * UADataItem and UADataGridViewRow reach this object through their m_Patterns dictionary.
 */
using System.Linq;
using System.Windows.Automation;
using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class SelectionItemPatternPropertyObject
    {
        private SelectionItemPattern m_Pattern = null;

        public SelectionItemPatternPropertyObject(SelectionItemPattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Returns the live SelectionItemPatternInformation.
        /// </summary>
        public SelectionItemPattern.SelectionItemPatternInformation Current
        {
            get
            {
                try
                {
                    return m_Pattern.Current;
                }
                catch (ElementNotAvailableException en)
                {
                    throw new AccessibilityException(R.NotAvailableElement);
                }
            }
        }

        /// <summary>
        /// Reads IsSelected from a fresh Current snapshot on each access, so it reflects the
        /// element's state at the moment of the call.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                try
                {
                    return m_Pattern.Current.IsSelected;
                }
                catch (ElementNotAvailableException en)
                {
                    throw new AccessibilityException(R.NotAvailableElement);
                }
            }
        }

        /// <summary>
        /// Returns the raw AutomationElement of the container; UADataItem.Grid wraps it in a node
        /// with UANode.Create.
        /// </summary>
        public AutomationElement SelectionContainer
        {
            get
            {
                try
                {
                    return m_Pattern.Current.SelectionContainer;
                }
                catch (ElementNotAvailableException en)
                {
                    throw new AccessibilityException(R.NotAvailableElement);
                }
            }
        }

        /// <summary>
        /// Adds this item to the existing selection, leaving other selected items selected.
        /// </summary>
        public void AddToSelection()
        {
            try
            {
                m_Pattern.AddToSelection();
            }
            catch (ElementNotAvailableException en)
            {
                throw new AccessibilityException(R.NotAvailableElement);
            }
        }

        /// <summary>
        /// Removes only this item from the selection; UADataItem.UnSelect checks IsSelected before
        /// calling it.
        /// </summary>
        public void RemoveFromSelection()
        {
            try
            {
                m_Pattern.RemoveFromSelection();
            }
            catch (ElementNotAvailableException en)
            {
                throw new AccessibilityException(R.NotAvailableElement);
            }
        }

        /// <summary>
        /// Unlike AddToSelection, UI Automation's Select clears any other selected items before it
        /// selects this one.
        /// </summary>
        public void Select()
        {
            try
            {
                m_Pattern.Select();
            }
            catch (ElementNotAvailableException en)
            {
                throw new AccessibilityException(R.NotAvailableElement);
            }
        }
    }
}
