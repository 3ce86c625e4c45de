using System;
using System.Windows;
using System.Windows.Automation;
using System.Linq;
using System.Collections.Generic;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A UANode that represents UI Automation pattern IGrid.
    /// </summary>
    internal abstract class GridObject : UANode, IGrid, IScrollable
    {
        /// <summary>
        /// Filled once by GetCachedRows and never cleared, so rows added to or removed from the
        /// control later are not seen by this instance.
        /// </summary>
        private List<ISelectable> m_CachedRows;
        private List<string> m_CachedRowHeaders;
        private List<string> m_CachedColumnHeaders;

        /// <summary>
        /// Starts true so the first InitializeItems call scrolls the whole view once;
        /// InitializeItems clears it so the scroll happens only once.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;

        /// <summary>
        /// Creates a new GridObject.
        /// </summary>
        /// <param name="window">The window to which the UI element belongs.</param>
        /// <param name="ae">The AutomationElement represented by this AutomationElement.</param>
        /// <param name="parent">This node's parent.</param>
        public GridObject(UAWindow window,
                          AutomationElement ae,
                          INode parent)
            : base(window, ae, parent)
        {
        }

        /// <summary>
        /// Rows come from Table/Grid children when either pattern is present, otherwise from the
        /// cached row list, which has its first row (the header row) removed.
        /// </summary>
        public virtual IEnumerable<ISelectable> Items
        {
            get
            {
                // Scrolls to the ends before the children are read, on the first call only, so
                // that children not yet realised are present when the list is built.
                InitializeItems();
                IEnumerable<ISelectable> items;
                if ((m_Patterns.ContainsKey(AAutomationPattern.Table)) || (m_Patterns.ContainsKey(AAutomationPattern.Grid)))
                {
                    // When the grid groups its rows, the items are taken from each group in order
                    // rather than from the direct children, which would be the groups themselves.
                    var groupChildren = Children.Where(n => n is UAGroup).Cast<UAGroup>().ToList();
                    if (groupChildren.Count > 0)
                    {
                        var selectables = new List<ISelectable>();
                        foreach (var group in groupChildren)
                            selectables.AddRange(group.Items);
                        items = selectables;
                    }
                    else
                    {
                        items = Children.Where(n => n is ISelectable).Cast<ISelectable>();
                    }
                }
                else
                    items = GetCachedRows().Cast<ISelectable>();
                return items;
            }
        }

        public virtual IEnumerable<string> ColumnHeaders
        {
            get
            {
                return (GetColumnHeaders());
            }
        }

        public virtual IEnumerable<string> RowHeaders
        {
            get
            {
                return (GetRowHeaders());
            }
        }

        /// <summary>
        /// The getter casts the first selected item to IGridRow, so it throws if that item is an
        /// ISelectable that is not an IGridRow; it returns null when nothing is selected.
        /// </summary>
        public virtual IGridRow SelectedItem
        {
            get
            {
                return ((IGridRow)Items.FirstOrDefault(item => item.IsSelected));
            }
            set
            {
                if (value != null)
                    value.IsSelected = true;
                else
                    Items.All(li => { li.IsSelected = false; return true; });
            }
        }

        /// <summary>
        /// Falls back to counting Items, which for a control without Table/Grid omits the header
        /// row and runs InitializeItems.
        /// </summary>
        public virtual int RowCount
        {
            get
            {
                if (m_Patterns.ContainsKey(AAutomationPattern.Table))
                    return ((TablePatternPropertyObject)m_Patterns[AAutomationPattern.Table]).RowCount;
                else if (m_Patterns.ContainsKey(AAutomationPattern.Grid))
                    return ((GridPatternPropertyObject)m_Patterns[AAutomationPattern.Grid]).RowCount;
                else
                    return Items.Count();
            }
        }

        /// <summary>
        /// Without Table/Grid this counts the cached headers, where the first (row-header) column
        /// has already been removed.
        /// </summary>
        public virtual int ColumnCount
        {
            get
            {
                if (m_Patterns.ContainsKey(AAutomationPattern.Table))
                    return ((TablePatternPropertyObject)m_Patterns[AAutomationPattern.Table]).ColumnCount;
                else if (m_Patterns.ContainsKey(AAutomationPattern.Grid))
                    return ((GridPatternPropertyObject)m_Patterns[AAutomationPattern.Grid]).ColumnCount;
                else
                    return GetColumnHeaders().Count();
            }
        }

        /// <summary>
        /// With Table/Grid, rowNumber and columnNumber are passed straight to the pattern. Without
        /// them, both are indexes into the cached rows (header row already dropped) and into each
        /// row's non-header children; an out-of-range index throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual INode GetItem(int rowNumber, int columnNumber)
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.Table))
            {
                var ae = ((TablePatternPropertyObject)m_Patterns[AAutomationPattern.Table]).GetItem(
                    new AutomationCoordinate<int>(rowNumber, columnNumber));
                return UANode.Create((UAWindow)Window, ae, this);

            }
            else if (m_Patterns.ContainsKey(AAutomationPattern.Grid))
            {
                var ae = ((GridPatternPropertyObject)m_Patterns[AAutomationPattern.Grid]).GetItem(
                    new AutomationCoordinate<int>(rowNumber, columnNumber));
                return UANode.Create((UAWindow)Window, ae, this);
            }
            else
            {
                var rows = GetCachedRows();
                var children = rows[rowNumber].Children.Where(n => !(n is UAHeader)).ToList();
                return children[columnNumber];
            }
        }

        /// <summary>
        /// Editable text wins over read-only text. An empty read-only cell falls back to its
        /// read-only children joined with spaces; for example children "John" and "Smith" give
        /// "John Smith". A node that has no text interface gives an empty string.
        /// </summary>
        public virtual string GetItemName(int rowNumber, int columnNumber)
        {
            INode node = GetItem(rowNumber, columnNumber);
            if (node is IEditableText)
                return ((IEditableText)node).Text;
            else if (node is IReadOnlyText)
            {
                string text = ((IReadOnlyText)node).Text;

                List<string> childText = (from n in node.Children where n is IReadOnlyText select ((IReadOnlyText)n).Text).ToList();
                if ((string.IsNullOrEmpty(text)) && (childText.Count > 0))
                    return string.Join(" ", childText);
                else return text;
            }
            else return string.Empty;
        }

        public virtual void InitializeItems()
        {
            //only need to expand on the first pass
            //however, it needs to be done outside of the
            //constructor to ensure things are initialized correctly
            //because it calls a lot of overridable methods
            if (m_ChildrenNeedExpanded)
            {
                //bug 5102 - need to expand all children headers
                // apparently the virtual wrapper doesn't keep track of column headers
                //might be a bug in it's implementation
                ScrollToEndAndback();
                m_ChildrenNeedExpanded = false;
            }
        }

        /// <summary>
        /// Scroll one line
        /// </summary>
        /// <param name="amountHorizontal"></param>
        /// <param name="amountVertical"></param>
        public virtual void ScrollAmount(System.Windows.Automation.ScrollAmount amountHorizontal, System.Windows.Automation.ScrollAmount amountVertical)
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                // Chooses one call: a combined scroll only when both axes can scroll and both
                // amounts are real. Otherwise the vertical direction is tried before the
                // horizontal, so when only one amount is given only that axis moves.
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];

                if (scrollPattern.HorizontallyScrollable && scrollPattern.VerticallyScrollable && amountHorizontal != System.Windows.Automation.ScrollAmount.NoAmount && amountVertical != System.Windows.Automation.ScrollAmount.NoAmount)
                {
                    scrollPattern.Scroll(amountHorizontal, amountVertical);
                }
                else if (scrollPattern.VerticallyScrollable && amountVertical != System.Windows.Automation.ScrollAmount.NoAmount)
                {
                    scrollPattern.ScrollVertical(amountVertical);
                }
                else if (scrollPattern.HorizontallyScrollable && amountHorizontal != System.Windows.Automation.ScrollAmount.NoAmount)
                {
                    scrollPattern.ScrollHorizontal(amountHorizontal);
                }
            }
        }

        /// <summary>
        /// Scroll to a percentage of 100 (0 to 100) Know that top left is aproximately 0,0 and bottom right is aproximantly 99,99.  
        /// This is becuase control rendering may not follow the sum of all of its children
        /// </summary>
        /// <param name="percentHorizontal">Value between 0 and 100 to scroll left to right</param>
        /// <param name="percentVertical">Value between 0 and 100 to scroll top to bottom</param>
        public virtual void ScrollPercent(double percentHorizontal = ScrollPattern.NoScroll, double percentVertical = ScrollPattern.NoScroll)
        {
            // NaN becomes NoScroll, which the scroll call is given for an axis that should not
            // move.
            if (double.IsNaN(percentHorizontal)) percentHorizontal = ScrollPattern.NoScroll;
            if (double.IsNaN(percentVertical)) percentVertical = ScrollPattern.NoScroll;

            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];
                // An axis that cannot scroll is forced to NoScroll so the pattern is never asked to
                // move it.
                if (!scrollPattern.VerticallyScrollable)
                    percentVertical = ScrollPattern.NoScroll;

                if (!scrollPattern.HorizontallyScrollable)
                    percentHorizontal = ScrollPattern.NoScroll;

                // Skips the call entirely when neither axis can scroll.
                if ((scrollPattern.VerticallyScrollable) || (scrollPattern.HorizontallyScrollable))
                    scrollPattern.ScrollPercent(percentHorizontal, percentVertical);
            }
        }

        /// <summary>
        /// Scroll all the way to both ends and back to its origin
        /// </summary>
        /// <param name="n">The step size to take when travelling</param>
        public virtual void ScrollToEndAndback(int n = 1)
        {
            // A step of zero or less would keep the loop below from ever reaching 100, so it is
            // raised to 1.
            if (n <= 0) n = 1;
            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];
                //start point
                double currentXPercent = Math.Max(0, scrollPattern.HorizontalScrollPercent);
                double currentYPercent = Math.Max(0, scrollPattern.VerticalScrollPercent);


                //  bug 4442 - Hyperlink  - UAGetProperties can't detect the "Consumer Reports" hyperlink
                // what was happening was that the Xvalue was outside of the boundaries of the element
                // since ScrollPercent() is relative to the current view area, it wasn't able to scroll 
                // to the required position.
                // The Hyperlink outRoundingRect is 1427,294,0.5161,0.1811, while the current view area is 
                // 1648,226, 0.1579, 0.08841
                // the proper percentages to use in this case are probably relative to the current view area?
                ScrollPercent(0, 100);
                // Visits the corners in this order before the sweep so both extremes of each axis
                // have been shown at least once.
                ScrollPercent(100, 0);
                ScrollPercent(0, 0);

                //goes all the way to end,  while scrolling back to origin
                for (int i = 0; i != 100; )
                {
                    // Capped at 100 so the != 100 test always ends the loop; with n = 30 the steps
                    // are 30, 60, 90, 100.
                    i = Math.Min(100, i + n);
                    ScrollPercent(i, i);
                }
                //scroll to current position
                ScrollPercent(currentXPercent, currentYPercent);
            }
        }

        public System.Windows.Point GetScrollPosition()
        {
            double x = 0;
            double y = 0;

            if (m_Patterns.ContainsKey(AAutomationPattern.Scroll))
            {
                var scrollPattern = (ScrollPatternPropertyObject)m_Patterns[AAutomationPattern.Scroll];
                // Scroll percentages, clamped at 0; a control without the Scroll pattern reports
                // (0, 0).
                x = Math.Max(0, scrollPattern.HorizontalScrollPercent);
                y = Math.Max(0, scrollPattern.VerticalScrollPercent);
            }
            return new System.Windows.Point(x, y);
        }

        private List<ISelectable> GetCachedRows()
        {
            if (m_CachedRows == null)
            {
                // Every ISelectable child is taken as a row here; index 0 is treated as the header
                // row and removed below.
                m_CachedRows = Children.Where(n => n is ISelectable).Cast<ISelectable>().ToList();

                m_CachedRowHeaders = new List<string>();
                if (m_CachedRows.Count > 0)
                {
                    //now get the headers
                    //it's very spec dependent, may not work for APG Prior
                    m_CachedColumnHeaders = m_CachedRows[0].Children.Select(n => ((UANode)n).Name).ToList();
                    if (m_CachedColumnHeaders.Count > 0)
                        m_CachedColumnHeaders.RemoveAt(0);

                    // Always true here, as Count > 0 was already checked above; the header row is
                    // removed from the row list.
                    if (m_CachedRows.Count > 0)
                        m_CachedRows.RemoveAt(0);
                    foreach (var node in m_CachedRows)
                    {
                        foreach (var child in node.Children)
                        {
                            if (child is UAHeader)
                            {
                                m_CachedRowHeaders.Add(((UAHeader)child).Name);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    m_CachedColumnHeaders = new List<string>();
                }
            }
            return (m_CachedRows);
        }
        private List<string> GetCachedColumnHeaders()
        {
            // Row data and both header lists are built together, so filling the row cache fills
            // these too.
            if (m_CachedColumnHeaders == null)
                GetCachedRows();
            return (m_CachedColumnHeaders);
        }
        private List<string> GetCachedRowHeaders()
        {
            if (m_CachedRowHeaders == null)
                GetCachedRows();
            return (m_CachedRowHeaders);
        }

        protected IEnumerable<string> GetColumnHeaders()
        {
            var toReturn = new List<string>();

            try
            {
                if (m_Patterns.ContainsKey(AAutomationPattern.Table))
                {
                    var colHeaders = ((TablePatternPropertyObject)m_Patterns[AAutomationPattern.Table])
                        .GetColumnHeaderItems();

                    foreach (var ae in colHeaders)
                    {
                        // Header elements are wrapped with Parent as their parent rather than this
                        // grid.
                        toReturn.Add(UANode.Create((UAWindow)Window, ae, ((UANode)Parent)).Name);
                    }
                }
                else if (m_Patterns.ContainsKey(AAutomationPattern.Grid))
                {
                    // Throws NullReferenceException if the grid has no UAHeader child; the catch
                    // below turns that into an empty or partial list.
                    var header = Children.FirstOrDefault(node => node is UAHeader) as UAHeader;
                    toReturn.AddRange(header.Items.Select(h => (h as UAHeaderItem).Text));
                }
                else
                {
                    toReturn.AddRange(GetCachedColumnHeaders());
                }


                //now we need to ensure that there aren't any blank 
                // column names.  (OoO makes this necessary)
                int count = 1;
                // Blank names are numbered in the order they occur; for example "", "Age", " "
                // gives "Column1", "Age", "Column2".
                for (int i = 0; i < toReturn.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(toReturn[i]))
                        toReturn[i] = string.Format("Column{0}", count++);
                }
            }
            catch
            {
            }
            return toReturn;
        }

        protected virtual IEnumerable<string> GetRowHeaders()
        {
            // An iterator, so Children is read only when the caller enumerates, and header
            // children are skipped.
            if ((m_Patterns.ContainsKey(AAutomationPattern.Table)) || (m_Patterns.ContainsKey(AAutomationPattern.Grid)))
            {
                foreach (var child in Children)
                {
                    if (child is UAHeader)
                        continue;
                    else if (child is IGridRow)
                        yield return (((IGridRow)child).RowHeader);
                }
            }
            else
            {
                var rowHeaders = GetCachedRowHeaders();
                foreach (var header in rowHeaders)
                    yield return header;
            }
        }
    }
}
