/*
 * Exposes a page tab list from an Active Accessibility tree as a selectable container of tabs.
 * Items finds the nearest node with the page-tab-list role, starting at this node and searching
 * depth-first, and wraps each of that node's children as an AAPageTab on demand; SelectedItem
 * reads those wrappers and selects one through the IAccessible of that tab.
 */
using System.Collections;
using System.Collections.Generic;
using R = AutoMate.Resources.Accessibility.R;

namespace AutoMate.Accessibility.Toolkits.ActiveAccessibility
{
    internal class AAPageTabList : AANode, ISelectableContainer
    {
        public AAPageTabList(AAWindow window, global::Accessibility.IAccessible iacc, int childId) : base(window, iacc, childId) 
        { 
        }

        #region INode Implementation

        #region Description

        public override string Description { get { return R.PageTabList; } }

        #endregion Description

        #endregion INode Implementation

        #region ISelectableContainer Implementation

        public IEnumerable<ISelectable> Items
        {
            get
            {
                return new AAPageTabItemEnumerable(this);
            }
        }

        public ISelectable SelectedItem
        {
            get
            {
                // Each read builds a fresh enumerable and walks the tree again, returning the
                // first tab that reports IsSelected, or null if none does.
                foreach (AAPageTab item in Items)
                {
                    if (item.IsSelected) return item;
                }
                return null;
            }
            set
            {
                // The value must be an AAPageTab; selection goes through that tab's own
                // IAccessible and child id with the take-selection flag.
                AAPageTab item = (AAPageTab)value;
                item.IAcc.accSelect((int)API.SELFLAG.TAKESELECTION, item.ChildId);
            }
        }

        // doing nothing, this class will leave them uninitialized until they are queried for.
        public void InitializeItems()
        {
        }

        private class AAPageTabItemEnumerable : IEnumerable<AAPageTab>
        {
            public AAPageTabItemEnumerable(AANode pageTabList)
            {
                ListNode = FindDescendantList(pageTabList);
            }

            /// <summary>
            /// Returns the node itself when it has the page-tab-list role, otherwise the first
            /// match found in child order, or null when no descendant has it.
            /// </summary>
            private static AANode FindDescendantList(AANode node)
            {
                if (node.Role == API.ROLE.SYSTEM_PAGETABLIST) return node;

                foreach (AANode childNode in node.Children)
                {
                    AANode result = FindDescendantList(childNode);
                    if (result != null) return result;
                }

                return null;
            }

            AANode ListNode { get; set; }

            public IEnumerator<AAPageTab> GetEnumerator()
            {
                // Tabs are built lazily on each enumeration, sharing each child's IAccessible and
                // child id.
                foreach (AANode listItem in ListNode.Children)
                    yield return new AAPageTab((AAWindow)ListNode.Window, listItem.IAcc,
                                               listItem.ChildId);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        #endregion
    }
}
