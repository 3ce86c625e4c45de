/*
 * Tests the pattern wrapper classes (the types whose names end in PatternPropertyObject) against
 * elements built with the Target helpers. Each test builds an element tree that carries chosen
 * patterns and opens it. It then wraps an element's pattern and drives the element through that
 * wrapper. The result is checked through the wrapper, or directly on the element or pattern.
 * Elements that need no handle of their own go through Opened.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using AutoMate.Accessibility;
using AutoMate.Accessibility.Toolkits.UIAutomation;
using Xunit;
using static Target;

public class PatternWrapperTests
{
    /// <summary>
    /// Hosts the element as the only child of an unnamed window and opens that window. It returns
    /// the child, not the handle that Open gives back, so a test can keep working on the child in
    /// one expression.
    /// </summary>
    static AutomationElement Opened(AutomationElement element)
    {
        El(ControlType.Window).Add(element).Open();
        return element;
    }

    [Fact]
    public void WindowTransformAndDockChangeTheWindow()
    {
        // The flag order matches the asserts below. The window pattern has maximize on, minimize
        // off, modal on and topmost off. The transform pattern allows move and resize but not
        // rotate. The bounds start at 10,10 with a size of 100 by 50.
        var element = El(ControlType.Window, "Tool", new WindowPattern(true, false, true, false), new TransformPattern(true, true, false), new DockPattern(DockPosition.None)).At(10, 10, 100, 50);
        IntPtr hwnd = element.Open();
        var window = new WindowPatternPropertyObject(element.Pattern<WindowPattern>());
        var transform = new TransformPatternPropertyObject(element.Pattern<TransformPattern>());
        var dock = new DockPatternPropertyObject(element.Pattern<DockPattern>());

        window.WindowVisualStateProperty = WindowVisualState.Maximized;
        Assert.Equal(WindowVisualState.Maximized, window.WindowVisualStateProperty);
        // Minimizing was switched off when the pattern was built, so the wrapper is expected to
        // raise InvalidOperationException instead of changing the state.
        Assert.Throws<InvalidOperationException>(() => window.WindowVisualStateProperty = WindowVisualState.Minimized);
        Assert.True(window.CanMaximize && !window.CanMinimize && window.IsModal && !window.IsTopmost);
        Assert.Equal(WindowInteractionState.ReadyForUserInteraction, window.WindowInteractionState);
        window.WaitForInputIdle(10);

        // The first value of AutomationCoordinate lands on the vertical axis. Move(40, 30) puts
        // the top at 40 and the left edge at 30. Resize(25, 200) gives height 25 and width 200.
        // Together they produce the Rect(30, 40, 200, 25) checked next.
        transform.Move(new AutomationCoordinate<double>(40, 30));
        transform.Resize(new AutomationCoordinate<double>(25, 200));
        Assert.Equal(new Rect(30, 40, 200, 25), element.Current.BoundingRectangle);
        Assert.True(transform.CanMove && transform.CanResize && !transform.CanRotate);
        // Rotation was disabled at construction, so Rotate on the wrapper is expected to throw.
        Assert.Throws<InvalidOperationException>(() => transform.Rotate(90));

        dock.DockPosition = DockPosition.Left;
        Assert.Equal(DockPosition.Left, dock.DockPosition);

        // After Close the handle no longer counts as a valid window. Reading IsModal then raises
        // ElementNotAvailableException as it is. In the last test, by contrast, the wrappers turn
        // a removed element into AccessibilityException.
        window.Close();
        Assert.False(WindowsUIAutomationToolkit.Toolkit.IsValidWindow(hwnd));
        Assert.Throws<ElementNotAvailableException>(() => window.IsModal);
    }

    [Fact]
    public void TransformRotatesWhereItCan()
    {
        // Only rotation is allowed here, the reverse of the transform in the window test.
        // Rotate(90) must therefore reach the pattern, whose Rotation then reads back 90.
        var shape = Opened(El(ControlType.Image, "Shape", new TransformPattern(false, false, true)));

        new TransformPatternPropertyObject(shape.Pattern<TransformPattern>()).Rotate(90);

        Assert.Equal(90, shape.Pattern<TransformPattern>().Rotation);
    }

    [Fact]
    public void RangeValueAndMultipleViewChangeTheControl()
    {
        // RangeValuePattern(5, 0, 20, 2, 5) gives value 5, minimum 0, maximum 20, small change 2
        // and large change 5, as the array check below confirms. MultipleViewPattern starts on
        // view 0, with views named Icons and Details whose ids are their positions, 0 and 1.
        var element = Opened(El(ControlType.List, "Files", new RangeValuePattern(5, 0, 20, 2, 5), new MultipleViewPattern(0, "Icons", "Details")));
        var range = new RangeValuePatternPropertyObject(element.Pattern<RangeValuePattern>());
        var views = new MultipleViewPatternPropertyObject(element.Pattern<MultipleViewPattern>());

        range.ValueProperty = 15;
        Assert.Equal(15, range.ValueProperty);
        Assert.Equal(new double[] { 0, 20, 2, 5 }, new[] { range.Minimum, range.Maximum, range.SmallChange, range.LargeChange });
        Assert.False(range.IsReadOnly);
        // 21 is one past the maximum of 20, so this set is expected to throw
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => range.ValueProperty = 21);

        Assert.Equal(new[] { 0, 1 }, views.GetSupportedViews);
        Assert.Equal("Details", views.GetViewName(1));
        // SetCurrentView is a property that is both written and read here. Writing 2 fails because
        // only ids 0 and 1 exist.
        views.SetCurrentView = 1;
        Assert.Equal(1, views.SetCurrentView);
        Assert.Throws<ArgumentException>(() => views.SetCurrentView = 2);
    }

    [Fact]
    public void ItemsAreFoundRealizedScrolledIntoViewAndListenedTo()
    {
        // Five list items all start offscreen, and each carries virtualized, scroll-item and
        // synchronized-input patterns. The list's container pattern searches them, and its scroll
        // pattern reports where the view ends up.
        var items = Enumerable.Range(0, 5).Select(i => El(ControlType.ListItem, "Item " + i, new VirtualizedItemPattern(), new ScrollItemPattern(), new SynchronizedInputPattern())
            .Set(AutomationElement.IsOffscreenProperty, true)).ToArray();
        var list = Opened(El(ControlType.List, "List", new ScrollPattern(100, 20), new ItemContainerPattern()).Add(items));
        var container = new ItemContainerPatternPropertyObject(list.Pattern<ItemContainerPattern>());
        var scroll = new ScrollPatternPropertyObject(list.Pattern<ScrollPattern>());

        // The search starts after items[1], so "Item 3" comes back as items[3]. With a null
        // property and value, the item right after the start, items[2], is returned.
        var found = container.FindItemByProperty(items[1], AutomationElement.NameProperty, "Item 3");
        Assert.Same(items[3], found);
        Assert.Same(items[2], container.FindItemByProperty(items[1], null, null));
        // Before Realize, the control view shows no child under the list. After it, the found item
        // is the first child while the other four stay unrealized.
        Assert.Null(TreeWalker.ControlViewWalker.GetFirstChild(list));

        new VirtualizedItemPatternPropertyObject(found.Pattern<VirtualizedItemPattern>()).Realize();
        Assert.Same(found, TreeWalker.ControlViewWalker.GetFirstChild(list));

        // Scrolling item 3 into view is expected to leave the vertical scroll at 75 percent with a
        // view size of 20. It should also clear the item's IsOffscreen flag.
        new ScrollItemPatternPropertyObject(found.Pattern<ScrollItemPattern>()).ScrollIntoView();
        Assert.Equal(75, scroll.VerticalScrollPercent);
        Assert.Equal(20, scroll.VerticalViewSize);
        Assert.False(found.Current.IsOffscreen);

        var input = new SynchronizedInputPatternPropertyObject(found.Pattern<SynchronizedInputPattern>());
        // StartListening sets ListeningFor to the given input type, and CancelListening resets it
        // to null. Both are checked on the pattern itself, not on the wrapper.
        input.StartListening(SynchronizedInputType.KeyDown);
        Assert.Equal(SynchronizedInputType.KeyDown, found.Pattern<SynchronizedInputPattern>().ListeningFor);
        input.CancelListening();
        Assert.Null(found.Pattern<SynchronizedInputPattern>().ListeningFor);
    }

    [Fact]
    public void GridAndTableItemsKnowTheirPlaceAndHeaders()
    {
        // TableItemPattern(1, 0, 1, 2) puts the cell at row 1, column 0, spanning one row and two
        // columns. GridItemPattern(0, 1) puts the plain item at row 0, column 1, with both spans
        // read back as 1.
        var cell = El(ControlType.Custom, "Wide", new TableItemPattern(1, 0, 1, 2));
        var plain = El(ControlType.Custom, "Plain", new GridItemPattern(0, 1));
        // Each row element begins with a HeaderItem that becomes its row header, and the Header
        // element's items A and B are the column headers. The ParentGrid of each item is the table
        // two levels above it.
        var table = Opened(El(ControlType.Table, "Table", new TablePattern(RowOrColumnMajor.ColumnMajor)).Add(
            El(ControlType.Header).Add(El(ControlType.HeaderItem, "A"), El(ControlType.HeaderItem, "B")),
            El(ControlType.Custom, "Row 0").Add(El(ControlType.HeaderItem, "First"), El(ControlType.Custom, "x", new TableItemPattern(0, 0)), plain),
            El(ControlType.Custom, "Row 1").Add(El(ControlType.HeaderItem, "Second"), cell)));
        var tableItem = new TableItemPatternPropertyObject(cell.Pattern<TableItemPattern>());
        var gridItem = new GridItemPatternPropertyObject(plain.Pattern<GridItemPattern>());
        var tablePattern = new TablePatternPropertyObject(table.Pattern<TablePattern>());

        Assert.Equal(new[] { 1, 0, 1, 2 }, new[] { tableItem.Row, tableItem.Column, tableItem.RowSpan, tableItem.ColumnSpan });
        Assert.Same(table, tableItem.ParentGrid);
        Assert.Equal(new[] { "A", "B" }, tableItem.GetColumnHeaderItems().Select(h => h.Current.Name));
        Assert.Equal(new[] { "Second" }, tableItem.GetRowHeaderItems().Select(h => h.Current.Name));
        Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { gridItem.Row, gridItem.Column, gridItem.RowSpan, gridItem.ColumnSpan });
        Assert.Same(table, gridItem.ParentGrid);
        Assert.Equal(RowOrColumnMajor.ColumnMajor, tablePattern.MajorDirection);
        Assert.Equal(new[] { "First", "Second" }, tablePattern.GetRowHeaderItems().Select(h => h.Current.Name));
        // The cell begins at column 0 and spans two columns, so it also covers coordinate (1, 1)
        // and GetItem returns it there.
        Assert.Same(cell, tablePattern.GetItem(new AutomationCoordinate<int>(1, 1)));
    }

    [Fact]
    public void TextRangesReadTheDocument()
    {
        var link = El(ControlType.Hyperlink, "world");
        // The document sits at the origin, 110 wide and 20 high, holding the text Hello world and
        // a hyperlink child named world.
        var document = Opened(El(ControlType.Document, "Doc", new TextPattern("Hello world")).At(0, 0, 110, 20).Add(link));
        var text = new TextPatternPropertyObject(document.Pattern<TextPattern>());

        // GetText(-1) returns the whole range; GetText(5) returns only the first five characters,
        // Hello.
        Assert.Equal("Hello world", text.DocumentRange.GetText(-1));
        Assert.Equal("Hello", text.DocumentRange.GetText(5));
        Assert.Equal(SupportedTextSelection.Single, text.SupportedTextSelection);
        Assert.Empty(text.GetSelection());
        // The range for the link child covers world. Selecting it makes that range the only
        // selection, in line with SupportedTextSelection.Single.
        var range = text.RangeFromChild(link);
        range.Select();
        Assert.Equal("world", text.GetSelection().Single().GetText(-1));
        Assert.Equal("Hello world", text.GetVisibleRanges().Single().GetText(-1));
        // A point inside the 110 by 20 bounds gives an empty range. x = 500 lies outside the
        // bounds and throws ArgumentException.
        Assert.Equal("", text.RangeFromPoint(new Point(60, 10)).GetText(-1));
        Assert.Throws<ArgumentException>(() => text.RangeFromPoint(new Point(500, 10)));
    }

    [Fact]
    public void WrappersTurnGoneAndDisabledElementsIntoAccessibilityExceptions()
    {
        // The list holds three children: an item and a table that are removed later, and a menu
        // item that stays but is disabled.
        var item = El(ControlType.ListItem, "Gone", Selectable());
        var table = El(ControlType.Table, "Gone too", new TablePattern());
        var disabled = El(ControlType.MenuItem, "Disabled", Collapsed()).Set(AutomationElement.IsEnabledProperty, false);
        Opened(El(ControlType.List, "List", new SelectionPattern()).Add(item, table, disabled));
        var selectionItem = new SelectionItemPatternPropertyObject(item.Pattern<SelectionItemPattern>());
        var tablePattern = new TablePatternPropertyObject(table.Pattern<TablePattern>());
        var expandCollapse = new ExpandCollapsePatternPropertyObject(disabled.Pattern<ExpandCollapsePattern>());
        // Selecting first shows the wrapper works while the element is present, so the failures
        // below come from the removal.
        selectionItem.Select();
        Assert.True(selectionItem.IsSelected);

        item.Remove();
        table.Remove();

        // Both method calls and property reads on removed elements must surface as
        // AccessibilityException. The disabled item refuses Expand the same way, yet its state can
        // still be read.
        Assert.Throws<AccessibilityException>(() => selectionItem.Select());
        Assert.Throws<AccessibilityException>(() => selectionItem.IsSelected);
        Assert.Throws<AccessibilityException>(() => tablePattern.RowCount);
        Assert.Throws<AccessibilityException>(() => tablePattern.GetColumnHeaderItems());
        Assert.Throws<AccessibilityException>(() => expandCollapse.Expand());
        Assert.Equal(ExpandCollapseState.Collapsed, expandCollapse.ExpandCollapseState);
    }
}
