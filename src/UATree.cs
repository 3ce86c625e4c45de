/*
 * Presents a UI Automation tree control as an ITreeView whose items are its selectable child
 * nodes. Reading SelectedItem takes the first element from the tree's Selection pattern and
 * searches the top-level items, and their subtrees through UADataItem, for the item that holds it.
 * Setting it looks for the item with the same AutomationElement the same way. Both paths cast the
 * items they visit to UADataItem.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Forms;

using R = AutoMate.Resources.Accessibility.R;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UATree : ScrollableObject, ITreeView
    {
        public UATree(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        #region INode Implementation

        public override string Description { get { return R.TreeView; } }

        #endregion

        #region ISelectableContainer Implementation

        public IEnumerable<ISelectable> Items { get { return Children.Where(node => node is ISelectable).Cast<ISelectable>(); } }
        public void InitializeItems() { }

        #endregion

        #region ITreeView Implementation

        public ITreeItem SelectedItem
        {
            get { return GetSelectedItem(); }
            set { SetSelectedItem(value); }
        }

        private ITreeItem GetSelectedItem()
        {
            ITreeItem selectedItem = null;
            // Null when the tree has no Selection pattern or nothing is selected, and then the
            // getter returns null without walking the items.
            AutomationElement selection = GetTreeSelection();
            if (selection != null)
            {
                // ToList snapshots the items; a top-level item that is not itself selected is
                // asked to search its own subtree for the selected element, and the first hit ends
                // the loop.
                foreach (ISelectable item in Items.ToList())
                {

                    if (item.IsSelected)
                    {
                        selectedItem = (ITreeItem)item;
                    }
                    else
                    {
                        selectedItem = (ITreeItem)((UADataItem)item).GetSelectedItem(selection);
                    }
                    if (selectedItem != null) break;
                }
            }
            // The found item is also marked selected before it is returned.
            if (selectedItem != null) selectedItem.IsSelected = true;
            return selectedItem;
        }

        private AutomationElement GetTreeSelection()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.Selection))
            {
                List<AutomationElement> selection = ((SelectionPatternPropertyObject)m_Patterns[AAutomationPattern.Selection]).GetSelection();
                return selection.FirstOrDefault();
            }
            return null;
        }

        private void SetSelectedItem(ITreeItem selected)
        {
            if (selected != null)
            {
                bool found = false;
                // Items are compared by their AutomationElement; an item that does not match
                // delegates to its subtree search, and a null value leaves the selection
                // unchanged.
                foreach (ISelectable item in Items.ToList())
                {
                    if (((UADataItem)item).AE == ((UADataItem)selected).AE)
                    {
                        item.IsSelected = true;
                        found = true;
                    }
                    else
                    {
                        found = ((UADataItem)item).SetSelectedItem(selected);
                    }
                    if (found)
                    {
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
