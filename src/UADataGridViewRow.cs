/*
 * Represents a row of a data grid view. It can find its enclosing grid, read its header name,
 * report its position among its parent's items, and change its selection state. Selecting goes
 * through the row's UADataGridViewHeader child, which is pressed. Deselecting removes the row
 * through the SelectionItem pattern in m_Patterns. The enclosing grid is found by walking up the
 * parent chain and is cached in m_ParentGrid once found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMate.Resources.Accessibility;
using System.Windows.Automation;
using System.Windows.Forms;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UADataGridViewRow : ReadOnlyObject, IGridRow
    {
        /// <summary>
        /// Cache filled by GetParentGrid; it stays null until an ancestor of type DataGrid or Table
        /// has been found.
        /// </summary>
        private IGrid m_ParentGrid = null;

        #region Constructor

        public UADataGridViewRow(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region Node

        public override string Description
        {
            get
            {
                if (string.IsNullOrWhiteSpace(AE.Current.ClassName))
                    return R.Custom;
                else
                    return AE.Current.ClassName;
            }
        }

        #endregion

        #region IGridRow Members

        public IGrid Grid
        {
            get
            {
                return GetParentGrid();
            }
        }

        public string RowHeader
        {
            get
            {
                // Uses the Name of the first UAHeader child.
                return ((UAHeader)Children.FirstOrDefault(n => n is UAHeader)).Name;
            }
        }
        #endregion

        #region ISelectable Members

        /// <summary>
        /// A plain stored flag; nothing in this class reads it.
        /// </summary>
        public bool AddToSelection
        {
            get;
            set;
        }

        public int Index
        {
            get
            {
                // The position is found by comparing automation elements, not node objects, so a
                // freshly created node for the same element still matches. If nothing matches,
                // FirstOrDefault gives null and IndexOf returns -1.
                List<ISelectable> items = ((ISelectableContainer)Parent).Items.ToList();
                return items.IndexOf(items.FirstOrDefault(s => ((UANode)s).AE == this.AE));
            }
        }

        public bool IsSelected
        {
            get
            {
                return GetIsRowSelected();
            }
            // True selects the row through its header; false takes a selected row out of the
            // selection.
            set
            {
                if (value)
                    SelectRow();
                else if (GetIsRowSelected())
                    ((SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem]).RemoveFromSelection();
            }
        }
        #endregion

        protected bool GetIsRowSelected()
        {
            return IsNodeSelected();
        }

        private IGrid GetParentGrid()
        {
            //Locate the parent grid
            if (m_ParentGrid == null)
            {
                UANode element = this.Parent as UANode;
                do
                {
                    // Stops at the first ancestor whose control type is DataGrid or Table. If no
                    // such ancestor exists, the loop ends with element null.
                    if (element.AControlType == ControlType.DataGrid || element.AControlType == ControlType.Table)
                        break;
                    element = element.Parent as UANode;
                    // Pumps the Windows Forms message queue on each step up the tree.
                    System.Windows.Forms.Application.DoEvents();
                } while (element != null);

                // An ancestor that matched by control type but does not implement IGrid also gives
                // null here.
                m_ParentGrid = element as IGrid;
            }
            return m_ParentGrid;
        }

        protected void SelectRow()
		{
            // The row is selected by pressing its header cell; this class does not use a
            // SelectionItem call for selection.
            UADataGridViewHeader header = (UADataGridViewHeader)Children.FirstOrDefault(n => n is UADataGridViewHeader);
			header.Press();
		}
    }
}
