/*
 * Represents a combo box node whose items are gathered from its child lists and whose drop-down is
 * opened and closed through the ExpandCollapse pattern. The first time Items is read,
 * InitializeItems expands and then collapses the drop-down once, tracked by
 * m_ChildrenNeedExpanded. After that, items are re-collected from Children on each read. Text and
 * SelectedItem depend on Items, so reading either one can trigger that first expand and collapse.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UAComboBox : ReadOnlyObject, IComboBox
    {
        /// <summary>
        /// Stays true until the first InitializeItems call; after that, no later Items read opens
        /// the drop-down again.
        /// </summary>
        protected bool m_ChildrenNeedExpanded = true;
        #region Constructor

        public UAComboBox(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region Node

        public override string Description
        {
            get
            {
                return R.ComboBox;
            }
        }

        #endregion

        public override string Text
        {
            get
            {
                // SelectedItem is evaluated twice here, and each evaluation enumerates Items
                // again. With no selected item, the text falls back to the base node's text.
                if (SelectedItem != null)
                    return SelectedItem.Text;
                else
                    return base.Text;
            }
        }
        #region ISelectableContainer Members

        public ISelectable SelectedItem
        {
            get
            {
                // Returns the first item whose IsSelected is true, or null when none is.
                return this.Items.FirstOrDefault(item => item.IsSelected);

            }
            set
            {
                // Selection is delegated to the item itself; the combo box keeps no selection
                // state of its own.
                value.IsSelected = true;
            }
        }

        public IEnumerable<ISelectable> Items
        {
            get
            {
                InitializeItems();
                // If one or more UAList children exist, the items are the UAListItem children of
                // those lists, concatenated in order of the lists.
                var lists = this.Children.Where(n => n is UAList).Cast<UAList>().ToList();
                if (lists.Count > 0)
                {
                    List<ISelectable> items = new List<ISelectable>();
                    foreach (var list in lists)
                    {
                        var listitems = list.Children.Where(n => n is UAListItem).Cast<UAListItem>().ToList();
                        items.AddRange(listitems);
                    }
                    return items;
                }
                else
                {
                    // Used only when there is no UAList child: any ISelectable direct child counts
                    // as an item, and the result is enumerated lazily.
                    return this.Children.Where(n => n is ISelectable).Cast<ISelectable>();
                }
            }
        }

        public void InitializeItems()
        {
            // The flag is cleared before Collapse runs, so later calls never expand again, even if
            // the collapse step throws.
            if (m_ChildrenNeedExpanded)
            {
                Expand();
                m_ChildrenNeedExpanded = false;
                // Closes the drop-down that was opened just to populate the children.
                Collapse();
            }
        }
        #endregion

        #region IPressable Members


        /// <summary>
        /// Perform the actual pressable action 
        /// </summary>
        public void Press()
        {
            // Toggles the drop-down: anything other than Expanded leads to Expand, while Expanded
            // leads to Collapse. Without an ExpandCollapse pattern, nothing happens.
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                ExpandCollapsePatternPropertyObject pattern = (ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse];
                if (pattern.ExpandCollapseState != ExpandCollapseState.Expanded)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }
        /// <summary>
        /// Both Expand and Collapse check the current state first, so calling either one when it is
        /// already in effect does nothing.
        /// </summary>
        private void Expand()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                ExpandCollapsePatternPropertyObject pattern = (ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse];
                if (pattern.ExpandCollapseState != ExpandCollapseState.Expanded)
                {
                    pattern.Expand();
                }
            }
        }

        private void Collapse()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.ExpandCollapse))
            {
                ExpandCollapsePatternPropertyObject pattern = (ExpandCollapsePatternPropertyObject)m_Patterns[AAutomationPattern.ExpandCollapse];
                if (pattern.ExpandCollapseState == ExpandCollapseState.Expanded)
                {
                    pattern.Collapse();
                }
            }
        }

        /// <summary>
        /// Brings the dropped down menu into view
        /// </summary>
        public void Show()
        {
            // Because Show calls Press, calling it while the drop-down is open closes it instead.
            Press();
        }
        #endregion
    }
}
