using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// This class exists just to fill in holes in the UI Automation
    /// API that .Net doesn't address directly.
    /// </summary>
    internal static class Helpers
    {
        // UIA doesn't have a method that makes it easy, such as AutomationElement.AllPatterns()
        // need to add custom pattern for the IIS Manager. the Output Pane's edit control requires TextPattern, and the RemoveBindingLink option (File > Modules 
        // > left_pane > right_pane Load Items > right_click RemoveBindingLink) requires the Invoke Pattern. Therefore, need to add both 
        // TextPattern and InvokePattern 
        public static AutomationPattern[] GetAllAutomationPatterns()
        {
            // A fixed list, because System.Windows.Automation offers no way to list every pattern.
            // A new array is built on every call.
            return (new[]
                    {
                        DockPattern.Pattern,
                        ExpandCollapsePattern.Pattern,
                        GridPattern.Pattern,
                        GridItemPattern.Pattern,
                        InvokePattern.Pattern,
                        MultipleViewPattern.Pattern,
                        RangeValuePattern.Pattern,
                        ScrollItemPattern.Pattern,
                        ScrollPattern.Pattern,
                        SelectionItemPattern.Pattern,
                        SelectionPattern.Pattern,
                        TableItemPattern.Pattern,
                        TablePattern.Pattern,
                        TextPattern.Pattern,
                        TogglePattern.Pattern,
                        TransformPattern.Pattern,
                        ValuePattern.Pattern,
                        WindowPattern.Pattern
                    });
        }

        // UIA doesn't have an enumerator of control types, so we need to give it to
        // them here:
        public static ControlType[] GetAllAutomationControlTypes()
        {
            // A fixed list, as the API gives no enumeration of control types; a type left out of
            // this list will not be found through it.
            return new[]
                   {
                       ControlType.Button,
                       ControlType.Calendar,
                       ControlType.CheckBox,
                       ControlType.ComboBox,
                       ControlType.Edit,
                       ControlType.Hyperlink,
                       ControlType.Image,
                       ControlType.ListItem,
                       ControlType.List,
                       ControlType.Menu,
                       ControlType.MenuBar,
                       ControlType.MenuItem,
                       ControlType.ProgressBar,
                       ControlType.RadioButton,
                       ControlType.ScrollBar,
                       ControlType.Slider,
                       ControlType.Spinner,
                       ControlType.StatusBar,
                       ControlType.Tab,
                       ControlType.TabItem,
                       ControlType.Text,
                       ControlType.ToolBar,
                       ControlType.ToolTip,
                       ControlType.Tree,
                       ControlType.TreeItem,
                       ControlType.Custom,
                       ControlType.Group,
                       ControlType.Thumb,
                       ControlType.DataGrid,
                       ControlType.DataItem,
                       ControlType.Document,
                       ControlType.SplitButton,
                       ControlType.Window,
                       ControlType.Pane,
                       ControlType.Header,
                       ControlType.HeaderItem,
                       ControlType.Table,
                       ControlType.TitleBar,
                       ControlType.Separator
                   };
        }

        /// <summary>
        /// Searches only the direct children of hwnd for a Window whose property equals
        /// propertyValue, and returns null if none matches.
        /// </summary>
        internal static AutomationElement FindDialogByProperty(IntPtr hwnd, AutomationProperty property, string propertyValue)
        {
            AutomationElement root = AutomationElement.FromHandle(hwnd);

            System.Windows.Automation.Condition cond1 = new PropertyCondition(property, propertyValue);
            System.Windows.Automation.Condition cond2 = new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.Window);

            return root.FindFirst(TreeScope.Children, new AndCondition(cond1, cond2));
        }
    }
}
