using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Wrapper around IGrid.
    /// </summary>
    public class GridPatternPropertyObject
    {
        private GridPattern m_Pattern;

        /// <summary>
        /// Constructor for a new GridPatternPropertyObject.
        /// </summary>
        /// <param name="pattern">The .Net Grid Pattern to wrap.</param>
        public GridPatternPropertyObject(GridPattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Gets the current state of GridPattern.
        /// </summary>
        public object Current
        {
            get
            {
                return (m_Pattern.Current);
            }
        }

        /// <summary>
        /// Gets the count of columns in a given grid.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                // Read live from the provider on each access and not cached.
                return (m_Pattern.Current.ColumnCount);
            }
        }

        /// <summary>
        /// Gets the number of rows in a given grid.
        /// </summary>
        public int RowCount
        {
            get
            {
                return (m_Pattern.Current.RowCount);
            }
        }

        /// <summary>
        /// Gets the identified grid item.
        /// </summary>
        /// <param name="coordinates">The row and column numbers for the identified grid item.</param>
        /// <returns>The grid item at the specified coordinates.</returns>
        public AutomationElement GetItem(AutomationCoordinate<int> coordinates)
        {
            // YRow is passed as the row and XColumn as the column, the order the UIA grid call
            // expects.
            return (m_Pattern.GetItem(coordinates.YRow, coordinates.XColumn));
        }
    }
}
