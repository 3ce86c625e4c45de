/*
 * Holds the fixed English strings that nodes return as their Description and that errors carry as
 * messages. Because they are const fields, they are copied into each caller at compile time.
 * Searches match on them: the example finds its status text by "Custom" and its list by "List
 * view", so rewording a value changes what such rules must pass.
 */
namespace AutoMate.Resources.Accessibility
{
    /// <summary>
    /// The words and messages that nodes and errors show: node descriptions, column labels and
    /// exception messages.
    /// </summary>
    internal static class R
    {
        public const string Button = "Button";
        public const string Calendar = "Calendar";
        public const string CheckBox = "Check box";
        public const string ComboBox = "Combo box";
        /// <summary>
        /// AANode's default description, used for any role without a class of its own.
        /// </summary>
        public const string Custom = "Custom";
        public const string DataItem = "Data item";
        public const string Document = "Document";
        public const string EditableText = "Editable text";
        public const string Grid = "Grid";
        public const string Group = "Group";
        public const string Header = "Header";
        public const string HeaderItem = "Header item";
        public const string LabelColumn = "Label";
        public const string Link = "Link";
        public const string ListItem = "List item";
        public const string ListView = "List view";
        public const string Menu = "Menu";
        public const string MenuBar = "Menu bar";
        public const string MenuItem = "Menu item";
        /// <summary>
        /// Description of AAPageTab nodes.
        /// </summary>
        public const string PageTab = "Page tab";
        public const string PageTabList = "Page tab list";
        public const string Pane = "Pane";
        public const string Picture = "Picture";
        public const string ProgressBar = "Progress bar";
        public const string RadioButton = "Radio button";
        public const string ScrollBar = "Scroll bar";
        public const string Separator = "Separator";
        public const string Slider = "Slider";
        public const string Spinner = "Spinner";
        public const string SplitButton = "Split button";
        public const string StatusBar = "Status bar";
        public const string Tab = "Tab";
        public const string TabItem = "Tab item";
        /// <summary>
        /// UATitleBar's description.
        /// </summary>
        public const string TitleBar = "Title bar";
        public const string TreeItem = "Tree item";
        public const string TreeView = "Tree view";
        /// <summary>
        /// AAWindow's description.
        /// </summary>
        public const string Window = "Window";
        /// <summary>
        /// The three messages below are text for exceptions such as AccessibilityException, which
        /// takes a message.
        /// </summary>
        public const string NotAvailableElement = "The element is no longer available.";
        public const string NotEnabledMessage = "The element is not enabled.";
        public const string UnsupportedWindow = "The window is not supported.";
    }
}
