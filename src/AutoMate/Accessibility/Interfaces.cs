using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;

namespace AutoMate.Accessibility
{
    /// <summary>
    /// Control patterns a node may expose; UATree looks up Selection in its pattern table by this
    /// key.
    /// </summary>
    public enum AAutomationPattern {
        Dock,
        ExpandCollapse,
        Grid,
        GridItem,
        Invoke,
        ItemContainer,
        MultipleView,
        RangeValue,
        Scroll,
        ScrollItem,
        Selection,
        SelectionItem,
        SynchronizedInput,
        Table,
        TableItem,
        Text,
        Toggle,
        Transform,
        Value,
        VirtualizedItem,
        Window,
    };

    /// <summary>
    /// Browser controls that an interaction can address; Other covers anything not listed.
    /// </summary>
    public enum BrowserInteractionTarget
    {
        BackButton,
        ForwardButton,
        ReloadButton,
        ExitButton,
        UrlTextField,
        NewTabButton,
        CloseTabButton,
        TabItemHeader,
        Document,
        Other
    }

    /// <summary>
    /// Interface for a Collection containing rows and columns (i.e. ListView)
    /// </summary>
    public interface IGrid : ISelectableContainer
    {
        /// <summary>
        /// Gets/Sets the Selected row.
        /// </summary>
        new IGridRow SelectedItem { get; set; }
        /// <summary>
        /// Gets an enumerable collection of Column Headers by name.
        /// </summary>
        IEnumerable<string> ColumnHeaders { get; }
        /// <summary>
        /// Gets an enumerable collection of Row Headers by name.
        /// </summary>
        IEnumerable<string> RowHeaders { get; }
        /// <summary>
        /// Gets the number of rows in the collection.
        /// </summary>
        int RowCount { get; }
        /// <summary>
        /// Gets the number of columns in the collection.
        /// </summary>
        int ColumnCount { get; }
        /// <summary>
        /// Gets the item (Node) at the given index.
        /// </summary>
        /// <param name="rowNumber">The row</param>
        /// <param name="columnNumber">The column</param>
        /// <returns>The item (Node) at the given index</returns>
        INode GetItem(int rowNumber, int columnNumber);

        /// <summary>
        /// Gets the item name at the given index.
        /// </summary>
        /// <param name="rowNumber">The row</param>
        /// <param name="columnNumber">The column</param>
        /// <returns>The name of the item at the given index</returns>
        string GetItemName(int rowNumber, int columnNumber);
    }

    /// <summary>
    /// Interface for a row in a Grid
    /// </summary>
    public interface IGridRow : ISelectable, IReadOnlyText
    {
        /// <summary>
        /// Gets the Grid this row belongs to.
        /// </summary>
        IGrid Grid { get; }
        /// <summary>
        /// Gets the name of the row header (If one exists).
        /// </summary>
        string RowHeader { get; }
        /// <summary>
        /// Gets/Sets a value indiciating whether this row is added to (or is already in) the selection.
        /// </summary>
        bool AddToSelection { get; set; }
        /// <summary>
        /// Gets the index of this row in its parent Grid.
        /// </summary>
        int Index { get; }
    }

    /// <summary>
    /// Interface for a window that has scrolling
    /// </summary>
    public interface IScrollable : INode
    {
        /// <summary>
        /// Scroll the window using the given amounts.
        /// </summary>
        /// <param name="amountHorizontal">The horizontal scroll amount</param>
        /// <param name="amountVertical">The vertical scroll amount</param>
        void ScrollAmount(ScrollAmount amountHorizontal, ScrollAmount amountVertical);
        /// <summary>
        /// Scroll the window to a percentage in the given direction.
        /// </summary>
        /// <param name="percentHorizontal">The horizontal scroll percentage</param>
        /// <param name="percentVertical">The vertical scroll percentage</param>
        void ScrollPercent(double percentHorizontal, double percentVertical);

        /// <summary>
        /// Scroll fully one direction and then back again
        /// </summary>
        void ScrollToEndAndback(int n);

        /// <summary>
        /// Gets the scroll position
        /// </summary>
        System.Windows.Point GetScrollPosition();
    }

    /// <summary>
    /// Interface for a collection that can also display (Show) its children.
    /// </summary>
    public interface IShowable : ISelectableContainer
    {
        /// <summary>
        /// Display (Show) the children of this node.
        /// </summary>
        void Show();
    }

    /// <summary>
    /// Axes a scroll operation can apply to; All means both horizontal and vertical.
    /// </summary>
    public enum ScrollDirection { All, Horizontal, Vertical };
}

namespace AutoMate.Accessibility
{
    /// <summary>
    /// An element of another application's window, in whichever toolkit read it.
    /// </summary>
    public interface INode
    {
        INode Parent { get; }
        IWindow Window { get; }
        IEnumerable<INode> Children { get; }
        string Description { get; }
    }

    /// <summary>
    /// A window: the root of a node tree.
    /// </summary>
    public interface IWindow : INode
    {
        string Title { get; }
        string Class { get; }
        IntPtr Handle { get; }
        AccessibilityEngine SupportedEngines { get; }
        /// <summary>
        /// Gets the node under the given screen point.
        /// </summary>
        INode GetAtScreenCoords(int x, int y);
    }

    public interface IReadOnlyText
    {
        string Text { get; }
    }

    public interface IEditableText
    {
        string Text { get; set; }
    }

    /// <summary>
    /// An item of a container that can be selected.
    /// </summary>
    public interface ISelectable : INode, IReadOnlyText
    {
        bool IsSelected { get; set; }
    }

    /// <summary>
    /// A node that holds selectable items.
    /// </summary>
    public interface ISelectableContainer
    {
        IEnumerable<ISelectable> Items { get; }
        /// <summary>
        /// Makes the control create all of its items (by expanding or scrolling it).
        /// </summary>
        void InitializeItems();
    }

    public interface IPressable
    {
        void Press();
    }

    public interface ICheckable
    {
        bool IsChecked { get; set; }
    }

    public interface ITreeView : ISelectableContainer
    {
        ITreeItem SelectedItem { get; set; }
    }

    public interface ITreeItem : ISelectable, ISelectableContainer
    {
        ITreeView TreeView { get; }
        int IndentLevel { get; }
        bool IsExpanded { get; set; }
        ITreeItem ParentItem { get; }
        /// <summary>
        /// Puts back the expansion the item had before its items were first read.
        /// </summary>
        void RestoreExpansionState();
    }

    public interface IListView : ISelectableContainer
    {
        IListItem SelectedItem { get; set; }
        IEnumerable<string> ColumnHeaders { get; }
        bool CanMultipleSelect { get; }
        bool IsSelectionRequired { get; }
    }

    public interface IListItem : ISelectable
    {
        IEnumerable<string> Columns { get; }
    }

    public interface IMenu
    {
        bool IsExpanded { get; set; }
    }

    public interface IComboBox : IShowable, IPressable
    {
        ISelectable SelectedItem { get; set; }
    }
}
