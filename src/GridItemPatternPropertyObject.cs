using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Wrapper around IGridItem.
    /// </summary>
    public class GridItemPatternPropertyObject
    {
        private GridItemPattern m_Pattern;

        /// <summary>
        /// Constructor for a new GridItemPatternPropertyObject.
        /// </summary>
        /// <param name="pattern">The .Net GridItem pattern to be wrapped.</param>
        public GridItemPatternPropertyObject(GridItemPattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Gets the current state of GridItemPattern.
        /// </summary>
        public object Current
        {
            get
            {
                return (m_Pattern.Current);
            }
        }

        /// <summary>
        /// Gets the ordinal number of the row that contains the item.
        /// </summary>
        public int Row
        {
            get
            {
                // Row and column values here come straight from UIA, with no changes.
                return (m_Pattern.Current.Row);
            }
        }

        /// <summary>
        /// Gets the ordinal number of the column that contains the item.
        /// </summary>
        public int Column
        {
            get
            {
                return (m_Pattern.Current.Column);
            }
        }

        /// <summary>
        /// Gets the number of rows spanned by the item.
        /// </summary>
        public int RowSpan
        {
            get
            {
                return (m_Pattern.Current.RowSpan);
            }
        }

        /// <summary>
        /// Gets the number of columns spanned by the item.
        /// </summary>
        public int ColumnSpan
        {
            get
            {
                return (m_Pattern.Current.ColumnSpan);
            }
        }

        /// <summary>
        /// Gets the grid that contains the item.
        /// </summary>
        public AutomationElement ParentGrid
        {
            get
            {
                // Exposes the UIA ContainingGrid property under the name ParentGrid.
                return (m_Pattern.Current.ContainingGrid);
            }
        }
    }
}
