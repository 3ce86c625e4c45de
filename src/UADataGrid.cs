/*
 * Represents a data grid as a grid node whose description is the R.Grid resource string.
 */
using AutoMate.Resources.Accessibility;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UADataGrid : GridObject
    {
        #region Constructor

        public UADataGrid(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {

        }
        #endregion

        #region Node

        public override string Description
        {
            get
            {
                return R.Grid;
            }
        }

        #endregion
    }
}
