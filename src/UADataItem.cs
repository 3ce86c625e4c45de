/*
 * Represents a data item that serves both as a tree item and as a grid row, using the UI
 * Automation ExpandCollapse, SelectionItem and TableItem patterns held in m_Patterns. Items
 * expands a collapsed item once on first use so that its children appear. m_ChildrenNeedExpanded
 * and m_ItemExpanded record that first expansion so RestoreExpansionState can undo it.
 * GetSelectedItem and SetSelectedItem search all descendants depth first, opening nested items
 * through Items as they go. Each call closes its own item again afterwards if it was collapsed
 * before. Selection goes through Select and UnSelect, and the choice between adding to the
 * selection or replacing it depends on AddToSelection.
 */
using AutoMate.Resources.Accessibility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Forms;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UADataItem : UANode, ITreeItem, IGridRow
    {
        /// <summary>
        /// True until InitializeItems has expanded this item once; HasBeenInitialized is its
        /// negation.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;
        /// <summary>
        /// The expansion state seen just before InitializeItems opened the item;
        /// RestoreExpansionState sets IsExpanded back to this value.
        /// </summary>
        protected bool m_ItemExpanded = false;

        #region Constructor

        public UADataItem(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region Node

        public override string Description
        {
            get
            {
                return R.DataItem;
            }
        }

        #endregion

        #region ISelectable Members

        /// <summary>
        /// Reads the node's value through GetValue each time; UADataItemEditable adds a setter.
        /// </summary>
        public virtual string Text
        {
            get
            {
                return GetValue();
            }
        }

        public virtual bool IsSelected
        {
            get
            {
                return IsNodeSelected();
            }
            // Acts only when the requested state differs from the current one. A selected item set
            // to false calls UnSelect, an unselected item set to true calls Select, and every
            // other combination does nothing.
            set
            {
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
                        Select();
                    }
                }
            }
        }
        #endregion

        #region ISelectableContainer Members

        public IEnumerable<ISelectable> Items
        {
            get
            {
                // Reading Items can expand this item as a side effect; GetSelectedItem and
                // SetSelectedItem rely on this to reach deeper levels.
                InitializeItems();
                return this.Children.Where(node => node is ISelectable).Cast<ISelectable>();
            }
        }

        public void InitializeItems()
        {
            // An item that is already expanded on the first call keeps m_ChildrenNeedExpanded
            // true, so a later call made after it has been collapsed will still expand and record
            // it.
            if (!this.IsExpanded)
            {
                if (m_ChildrenNeedExpanded)
                {
                    // Read while still collapsed: RestoreExpansionState collapses only what this opened.
                    m_ItemExpanded = IsExpanded;
                    // Expands the item through ToggleExpandCollapse, which is what makes the child
                    // nodes appear under Children.
                    IsExpanded = true;
                    m_ChildrenNeedExpanded = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// A PartiallyExpanded item can be both expanded and collapsed, a LeafNode matches neither
        /// branch, and an item without the pattern is never changed.
        /// </summary>
        private void ToggleExpandCollapse(bool isExpand)
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                ExpandCollapsePatternPropertyObject pattern = (ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse];
                if (isExpand && (pattern.ExpandCollapseState == ExpandCollapseState.Collapsed || pattern.ExpandCollapseState == ExpandCollapseState.PartiallyExpanded))
                {
                    pattern.Expand();
                }
                else if (!isExpand && (pattern.ExpandCollapseState == ExpandCollapseState.Expanded || pattern.ExpandCollapseState == ExpandCollapseState.PartiallyExpanded))
                {
                    pattern.Collapse();
                }
            }
        }
        /// <summary>
        /// Only Expanded counts as expanded. A PartiallyExpanded item reads false, so setting
        /// IsExpanded to true expands it fully, while setting false does nothing because the value
        /// already matches.
        /// </summary>
        private bool IsNodeExpanded()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                return ((ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse]).ExpandCollapseState == ExpandCollapseState.Expanded;
            }

            return false;
        }

        /// <summary>
        /// Removes only this item, and only if the pattern reports it as selected; without a
        /// SelectionItem pattern this does nothing.
        /// </summary>
        protected void UnSelect()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.SelectionItem))
            {
                SelectionItemPatternPropertyObject pattern = (SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem];
                if (pattern.IsSelected)
                {
                    pattern.RemoveFromSelection();
                }
            }
        }

        /// <summary>
        /// With AddToSelection true, other selected items stay selected. Otherwise Select is used,
        /// which clears other selections first. Without a SelectionItem pattern this does nothing.
        /// </summary>
        protected virtual void Select()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.SelectionItem))
            {
                SelectionItemPatternPropertyObject pattern = (SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem];
                if (AddToSelection)
                    pattern.AddToSelection();
                else
                    pattern.Select();
            }
        }

        /// <summary>
        /// Searches depth first for the node whose element equals selection, and returns null when
        /// no descendant matches.
        /// </summary>
        internal ISelectable GetSelectedItem(AutomationElement selection)
        {
            ISelectable selected = null;
            bool previousExpandedState = this.IsExpanded;
            // The snapshot is taken because expanding items during the walk adds nodes to
            // Children.
            IReadOnlyCollection<ISelectable> items = this.Items.ToList();
            foreach (ISelectable item in items)
            {
                if (((UANode)item).AE == selection)
                {
                    selected = item;
                }
                else
                {
                    // The cast assumes every selectable child is a UADataItem; the child opens its
                    // own items through Items and restores itself before returning.
                    selected = ((UADataItem)item).GetSelectedItem(selection);
                }

                if (selected != null)
                    break;
            }

            // Only an item that was collapsed when the search started is closed again. The
            // collapse is forced afterwards in case restoring left it open.
            if (!previousExpandedState)
            {
                RestoreExpansionState();
                if (this.IsExpanded)
                    IsExpanded = false;
            }

            return selected;
        }

        /// <summary>
        /// Walks the same way as GetSelectedItem, but sets IsSelected on the first item whose
        /// element matches that of selected, and returns whether one was found.
        /// </summary>
        internal bool SetSelectedItem(ITreeItem selected)
        {
            bool selectedItemFound = false;
            bool previousExpandedState = this.IsExpanded;
            IReadOnlyCollection<ISelectable> items = this.Items.ToList(); //When TreeItem gets expanded, it will add children to Children collection, changing this enumeration
            foreach (ISelectable item in items)
            {
                if (((UADataItem)item).AE == ((UADataItem)selected).AE)
                {
                    item.IsSelected = true;
                    selectedItemFound = true;
                }
                else
                {
                    selectedItemFound = ((UADataItem)item).SetSelectedItem(selected);
                }

                if (selectedItemFound)
                    break;
            }

            // Collapses this item again if it was collapsed before the search; unlike
            // GetSelectedItem, it does not call RestoreExpansionState.
            if (!previousExpandedState)
            {
                if (this.IsExpanded)
                    IsExpanded = false;
            }
            return selectedItemFound;
        }

        #region ITreeItem Members

        /// <summary>
        /// Climbs ParentItem links to the topmost tree item and returns that item's Parent as the
        /// tree view.
        /// </summary>
        public ITreeView TreeView
        {
            get
            {
                ITreeItem ancestor = this;
                while (ancestor.ParentItem != null)
                {
                    ancestor = ancestor.ParentItem;
                }
                return (ITreeView)ancestor.Parent;
            }
        }

        /// <summary>
        /// Counts the steps up to the topmost tree item. A top-level item gives 0, and a child of a
        /// top-level item gives 1.
        /// </summary>
        public int IndentLevel
        {
            get
            {
                int indentLevel = 0;
                ITreeItem ancestor = this;
                while (ancestor.ParentItem != null)
                {
                    indentLevel++;
                    ancestor = ancestor.ParentItem;
                }
                return indentLevel;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return IsNodeExpanded();
            }
            set
            {
                // Changes the element only when the value differs, so assigning the current state
                // does nothing.
                if (IsExpanded != value)
                    ToggleExpandCollapse(value);
            }
        }

        /// <summary>
        /// Null when the parent node is not a tree item, which marks this item as top level for
        /// TreeView and IndentLevel.
        /// </summary>
        public ITreeItem ParentItem
        {
            get
            {
                if (this.Parent is ITreeItem)
                {
                    return (ITreeItem)this.Parent;
                }
                return null;
            }
        }
        #endregion

        #region ISelectable Members


        /// <summary>
        /// Finds the position by comparing automation elements among the parent's items. It gives
        /// -1 when no item shares this element, and reading the parent's Items may expand the
        /// parent.
        /// </summary>
        public int Index
        {
            get
            {
                List<ISelectable> items = ((ISelectableContainer)Parent).Items.ToList();
                return items.IndexOf(items.FirstOrDefault(s => ((UANode)s).AE == this.AE));
            }
        }
        #endregion

        /// <summary>
        /// Does nothing before InitializeItems has run, because there is no recorded state to
        /// return to until then.
        /// </summary>
        public void RestoreExpansionState()
        {
            if (HasBeenInitialized)
                this.IsExpanded = m_ItemExpanded;
        }

        public bool HasBeenInitialized
        {
            get { return !m_ChildrenNeedExpanded; }
        }

        #region IGridRow Members

        /// <summary>
        /// Builds a new grid node from the SelectionItem pattern's container on each read, with
        /// this item's parent as its parent node. It returns null when the item has no
        /// SelectionItem pattern.
        /// </summary>
        public IGrid Grid
        {
            get
            {
                if (m_Patterns.ContainsKey(AAutomationPattern.SelectionItem))
                {
                    AutomationElement selectionContainer = ((SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem]).SelectionContainer;
                    return (IGrid)UANode.Create((UAWindow)Window, selectionContainer, (UANode)Parent);
                }
                else return null;
            }
        }

        /// <summary>
        /// Read by Select to choose between adding to the selection and replacing it.
        /// </summary>
        public bool AddToSelection
        {
            get;
            set;
        }

        public string RowHeader
        {
            get
            {
                //First try table item pattern model
                if (m_Patterns.ContainsKey(AAutomationPattern.TableItem))
                {
                    List<AutomationElement> headerAE = ((TableItemPatternPropertyObject)m_Patterns[AAutomationPattern.TableItem]).GetRowHeaderItems();
                    // When the TableItem pattern exists but reports no row headers, this returns
                    // empty without trying the header-child route below.
                    if (headerAE.Count > 0)
                    {
                        // Only the first header element is used; it is wrapped as a node just to
                        // read its Name.
                        UANode header = UANode.Create((UAWindow)Window, headerAE[0], (UANode)Parent);
                        return header.Name;
                    }
                    else return string.Empty;
                }
                //Try group pane as data lookup
                else
                {
                    // Without a TableItem pattern, the text of the first UAHeaderItem inside the
                    // first UAHeader child is used, or an empty string if either is missing.
                    if (this.Children.FirstOrDefault(node => node is UAHeader) is UAHeader aHeader)
                    {
                        if (aHeader.Items.FirstOrDefault(h => h is UAHeaderItem) is UAHeaderItem aHeaderItem)
                            return aHeaderItem.Text;
                        else return string.Empty;
                    }
                    else return string.Empty;
                }
            }
        }
        #endregion
    }
}
