/*
 * Models a list element as a scrollable container of selectable items. Items first loads all
 * children once by scrolling to the end and back, then returns the selectable children, or the
 * flattened items of each group when UAGroup children exist. SelectedItem reads the first selected
 * item, and writing it either selects the given item or clears every item. ColumnHeaders builds
 * column names from a UAHeader child, and the selection flags come from the Selection pattern when
 * present.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Windows.Automation;
    /// <summary>
    /// Represents List elements.
    /// </summary>
    /// <remarks>
    /// Category: Primitive control
    /// Display text: item's label
    /// Predefined control patterns: Grid, Multiple View, Scroll, Selection, Transform
    /// </remarks>
    class UAList : ScrollableObject, IListView, ISelectableContainer
    {
        /// <summary>
        /// Cleared after the first scroll-through, so later reads of Items reuse the children
        /// already loaded.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;
        public UAList(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.ListView;
            }
        }

        #region ISelectableContainer Members



        /// <summary>
        /// Search for all items.
        /// </summary>
        public IEnumerable<ISelectable> Items
        {
            get
            {
                InitializeItems();
                // Grouped lists hold their items inside group children, so each group's Items is
                // collected instead of the list's direct children; each of those calls may expand
                // its group.
                List<UAGroup> groups = Children.Where(n => n is UAGroup).Cast<UAGroup>().ToList();
                if (groups.Count > 0)
                {
                    List<ISelectable> items = new List<ISelectable>();
                    foreach (UAGroup group in groups)
                    {
                        items.AddRange(group.Items);
                    }
                    return items;
                }
                else
                {
                    return Children.Where(n => n is ISelectable).Cast<ISelectable>();
                }
            }
        }



        /// <summary>
        /// Scroll to the end of the container and back up the same amount, so that all children are expanded.
        /// </summary>
        public void InitializeItems()
        {
            if (m_ChildrenNeedExpanded)
            {
                // Runs once; the flag is cleared right after, so a list that later gains children
                // is not scrolled again.
                ScrollToEndAndback(1);
                m_ChildrenNeedExpanded = false;
            }
        }

        #endregion

        #region IListView Members

        public IListItem SelectedItem
        {
            get
            {
                // Returns null when no item reports itself as selected.
                return (IListItem)(Items.FirstOrDefault(item => item.IsSelected));
            }
            set
            {
                // A non-null value is only selected, and other items are not cleared; null runs
                // All with a lambda that always returns true, so every item is visited and
                // deselected.
                if (value != null)
                {
                    value.IsSelected = true;
                }
                else
                {
                    // unselect all
                    Items.All((li) => { li.IsSelected = false; return true; });
                }
            }
        }

        public IEnumerable<string> ColumnHeaders
        {
            get
            {
                // get column headers
                List<string> columns = new List<string>();
                // Only the first UAHeader child is used.
                UAHeader header = Children.FirstOrDefault(n => n is UAHeader) as UAHeader;
                if (header != null)
                {
                    columns.AddRange(header.Items.Select(hi => hi.Text));
                }
                else
                {
                    // Without a header, the list is treated as a single column named by the
                    // localized label.
                    columns.Add(R.LabelColumn);
                }

                // check whether header is empty, if it is, assign a value to it.
                int i = 1;
                // Blank names get sequential placeholders numbered only among the blank columns;
                // for example, headers "Name", "", "Size", "" become Name, Column1, Size, Column2.
                for (int j = 0; j < columns.Count; j++)
                {
                    if (string.IsNullOrWhiteSpace(columns[j]))
                    {
                        columns[j] = string.Format("Column{0}", i++);
                    }
                }
                return columns;
            }
        }

        public bool CanMultipleSelect
        {
            get
            {
                // Without a Selection pattern, both selection flags read false.
                if (m_Patterns.ContainsKey(AAutomationPattern.Selection))
                {
                    return ((SelectionPatternPropertyObject)m_Patterns[AAutomationPattern.Selection]).CanMultipleSelect;
                }
                return false;
            }
        }

        public bool IsSelectionRequired
        {
            get
            {
                if (m_Patterns.ContainsKey(AAutomationPattern.Selection))
                {
                    return ((SelectionPatternPropertyObject)m_Patterns[AAutomationPattern.Selection]).IsSelectionRequired;
                }
                return false;
            }
        }

        #endregion
    }
}
