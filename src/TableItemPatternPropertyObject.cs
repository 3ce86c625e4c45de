/*
 * Wraps a UI Automation TableItemPattern for one cell and exposes its position, span, containing
 * grid and header elements. Each property takes a new Current snapshot when it is read. The header
 * methods copy the pattern's arrays into lists, and UADataItem.RowHeader reads the first entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class TableItemPatternPropertyObject
    {
        private TableItemPattern m_Pattern = null;

        public TableItemPatternPropertyObject(TableItemPattern pattern)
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

        public int Row
        {
            get
            {
                return m_Pattern.Current.Row;
            }
        }

        public int Column
        {
            get
            {
                return m_Pattern.Current.Column;
            }
        }

        /// <summary>
        /// A span of 1 means the cell covers only its own row; larger values count the rows it
        /// covers.
        /// </summary>
        public int RowSpan
        {
            get
            {
                return m_Pattern.Current.RowSpan;
            }
        }

        public int ColumnSpan
        {
            get
            {
                return m_Pattern.Current.ColumnSpan;
            }
        }

        /// <summary>
        /// Named ParentGrid here but reads the pattern's ContainingGrid value.
        /// </summary>
        public AutomationElement ParentGrid
        {
            get
            {
                return m_Pattern.Current.ContainingGrid;
            }
        }

        public List<AutomationElement> GetColumnHeaderItems()
        {
            return m_Pattern.Current.GetColumnHeaderItems().ToList();
        }

        /// <summary>
        /// An empty list means the cell reports no row headers; UADataItem.RowHeader then returns
        /// an empty string.
        /// </summary>
        public List<AutomationElement> GetRowHeaderItems()
        {
            return m_Pattern.Current.GetRowHeaderItems().ToList();
        }
    }
}
