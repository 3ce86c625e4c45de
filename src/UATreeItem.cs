/*
 * Represents a UI Automation tree item, reusing the pressable data item behavior of its base class
 * and adding only its own localized description.
 */
using System.ComponentModel;
using System.Windows.Automation;

using R = AutoMate.Resources.Accessibility.R;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UATreeItem : UADataItemPressable
    {
        public UATreeItem(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
        }

        #region INode Implementation

        public override string Description { get { return R.TreeItem; } }

        #endregion
    }
}
