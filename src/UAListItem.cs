/*
 * Models a list item that is selected through the SelectionItem pattern. Press selects the item,
 * either replacing the current selection or, when AddToSelection is set, adding to it, and
 * UnSelect removes it. IsSelected and IsChecked both read the node's selected state and act only
 * when it differs, but IsChecked can only turn selection on. Columns reports the item's text as
 * its single column.
 */
namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    using global::System.Collections.Generic;

    /// <summary>
    /// Represents ListItem elements.
    /// </summary>
    /// <remarks>
    /// Category: Item container
    /// Display text: item's content
    /// Predefined control patterns: Grid Item, Scroll Item, Selection, SelectionItem, Transform
    /// </remarks>
    class UAListItem : PressableObject, IListItem, ICheckable
    {

        public UAListItem(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.ListItem;
            }
        }

        #region IListItem Members

        public virtual string Text
        {
            get { return GetValue(); }
        }

        #endregion

        #region ISelectable Members

        public bool IsChecked
        {
            get
            {
                return IsNodeSelected();
            }
            set
            {
                // Setting false is ignored; clearing a checked item has to go through IsSelected.
                if (!IsChecked && value) Press();
            }
        }

        public IListView ListView
        {
            // Null when the parent node is not a list view, for example when the item sits under a
            // UAGroup, which does not implement IListView.
            get { return Parent as IListView; }
        }

        #endregion

        #region IListItem Members


        public IEnumerable<string> Columns
        {
            get
            {
                List<string> columns = new List<string>();
                // Always a one-element list holding Text.
                columns.Add(Text);
                return columns;
            }
        }

        #endregion

        #region ISelectable Members

        /// <summary>
        /// A plain flag read by Press; when it is true, Press adds this item to the existing
        /// selection instead of replacing it.
        /// </summary>
        public bool AddToSelection
        {
            get;
            set;
        }

        protected void UnSelect()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.SelectionItem))
            {
                var pattern = (SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem];
                // RemoveFromSelection is called only on an item that is currently selected.
                if (pattern.Current.IsSelected)
                {
                    pattern.RemoveFromSelection();
                }
            }
        }

        public override void Press()
        {

            // Without a SelectionItem pattern, Press does nothing, so setting IsSelected to true
            // has no effect on such items.
            if (m_Patterns.ContainsKey(AAutomationPattern.SelectionItem))
            {
                var pattern = (SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem];
                if (AddToSelection)
                {
                    pattern.AddToSelection();
                }
                else
                {
                    pattern.Select();
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return IsNodeSelected();
            }
            set
            {
                // Acts only on a change: a selected item set to false is unselected, an unselected
                // item set to true is pressed, and the two matching cases do nothing.
                if (IsNodeSelected())
                {
                    if (!value)
                    {
                        UnSelect();
                    }
                }
                else
                {
                    if (value)
                    {
                        Press();
                    }
                }
            }
        }

        #endregion
    }
}
