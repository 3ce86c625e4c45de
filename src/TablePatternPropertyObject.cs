/*
 * Wraps a UI Automation TablePattern and exposes its size, layout direction, cells and headers.
 * Every member catches ElementNotAvailableException, which is raised when the element is no longer
 * there, and throws AccessibilityException with R.NotAvailableElement instead. As a result,
 * callers see one exception type for a vanished table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using AutoMate.Resources.Accessibility;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class TablePatternPropertyObject
    {
        private TablePattern m_Pattern = null;

        public TablePatternPropertyObject(TablePattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Typed as object; callers must cast it to TablePattern.TablePatternInformation to use it.
        /// </summary>
        public object Current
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

        public int ColumnCount
        {
            get
            {
                try
                {
                    return m_Pattern.Current.ColumnCount;
                }
                catch(ElementNotAvailableException en)
                {
                    throw new AccessibilityException(R.NotAvailableElement);
                }
            }
        }

        public int RowCount
        {
            get
            {
                try
                {
                    return m_Pattern.Current.RowCount;
                }
                catch (ElementNotAvailableException en)
                {
                    throw new AccessibilityException(R.NotAvailableElement);
                }
            }
        }

        public RowOrColumnMajor MajorDirection
        {
            get
            {
                try
                {
                    return m_Pattern.Current.RowOrColumnMajor;
                }
                catch (ElementNotAvailableException en)
                {
                    throw new AccessibilityException(R.NotAvailableElement);
                }
            }
        }

        /// <summary>
        /// AutomationCoordinate uses X for the column and Y for the row, while the pattern takes
        /// the row first. For XColumn = 2 and YRow = 5, the call becomes GetItem(5, 2), which is
        /// row 5, column 2.
        /// </summary>
        public AutomationElement GetItem(AutomationCoordinate<int> coordinates)
        {
            try
            {
                return m_Pattern.GetItem(coordinates.YRow, coordinates.XColumn);
            }
            catch (ElementNotAvailableException en)
            {
                throw new AccessibilityException(R.NotAvailableElement);
            }
        }

        /// <summary>
        /// The header arrays are copied into new lists, so an empty table header comes back as an
        /// empty list.
        /// </summary>
        public List<AutomationElement> GetColumnHeaderItems()
        {
            try
            {
                return m_Pattern.Current.GetColumnHeaders().ToList();
            }
            catch (ElementNotAvailableException en)
            {
                throw new AccessibilityException(R.NotAvailableElement);
            }
        }

        public List<AutomationElement> GetRowHeaderItems()
        {
            try
            {
                return m_Pattern.Current.GetRowHeaders().ToList();
            }
            catch (ElementNotAvailableException en)
            {
                throw new AccessibilityException(R.NotAvailableElement);
            }
        }
    }
}
