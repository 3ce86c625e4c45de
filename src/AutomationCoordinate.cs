namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A pair of row/column coordinates, or a related set of X/Y coordinates.
    /// </summary>
    public class AutomationCoordinate<T>
    {
        /// <summary>
        /// Create a new AutomationCoordinate.
        /// </summary>
        /// <param name="row">The numerical location of the row.</param>
        /// <param name="column">The numerical location of the column.</param>
        public AutomationCoordinate(T row, T column)
        {
            // The arguments go row first, column second, which is Y then X, the order
            // GridPattern.GetItem expects.
            YRow = row;
            XColumn = column;
        }

        /// <summary>
        /// Gets or sets the row coordinate.
        /// </summary>
        public T YRow
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the column coordinate.
        /// </summary>
        public T XColumn
        {
            get;
            set;
        }
    }
}
