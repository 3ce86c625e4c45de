/*
 * Exercises the UI Automation wrappers: each test builds an AutomationElement tree with El,
 * attaching the patterns a control supports, opens it as a UAWindow with Open, and finds a
 * control's wrapper with Node<T>, optionally by name. The test then drives the wrapper and checks
 * the result on the elements' own patterns, so each assert ties a wrapper operation to the pattern
 * calls behind it. Which wrapper type a control gets follows from its ControlType and patterns, as
 * the casts and Node<T> lookups show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using AutoMate.Accessibility;
using AutoMate.Accessibility.Toolkits.UIAutomation;
using Xunit;
using static Target;

public class ControlTests
{
    static ValuePattern Value(string value) { return new ValuePattern(value); }

    [Fact]
    public void PressInvokesEachPressableControl()
    {
        var pressed = new List<string>();
        // Each element records its own name when invoked, so pressed shows which controls were
        // pressed and in what order.
        Func<ControlType, string, AutomationElement> pressable = (type, name) => El(type, name, new InvokePattern(() => pressed.Add(name)));
        var row = El(ControlType.Custom, "Row").Add(pressable(ControlType.DataItem, "row header"), pressable(ControlType.Custom, "cell"));
        UAWindow window = Open(pressable(ControlType.Button, "button"), pressable(ControlType.Hyperlink, "link"), pressable(ControlType.HeaderItem, "header item"),
            pressable(ControlType.MenuItem, "menu item"), pressable(ControlType.SplitButton, "split button"), El(ControlType.Table).Add(row));

        // Take(5) stops before the table, the sixth child; the row contents are reached by type
        // instead.
        foreach (var node in window.Children.Take(5)) ((IPressable)node).Press();
        window.Node<UADataGridViewCell>().Press();
        window.Node<UADataGridViewHeader>().Press();

        // Cell comes before row header because the list follows the order of the Press calls, not
        // the tree order.
        Assert.Equal(new[] { "button", "link", "header item", "menu item", "split button", "cell", "row header" }, pressed);
    }

    [Fact]
    public void PressTakesInvokeBeforeExpandCollapseBeforeToggle()
    {
        int invoked = 0;
        // all has every pattern, expandable lacks invoke and toggle has only toggle, so together
        // they show which pattern Press prefers when several are present.
        var all = El(ControlType.Button, "all", new InvokePattern(() => invoked++), Collapsed(), new TogglePattern(ToggleState.Off));
        var expandable = El(ControlType.Button, "expandable", Collapsed(), new TogglePattern(ToggleState.Off));
        var toggle = El(ControlType.Button, "toggle", new TogglePattern(ToggleState.Off));
        var menuItem = El(ControlType.MenuItem, "menu item", new ExpandCollapsePattern(ExpandCollapseState.Expanded), new TogglePattern(ToggleState.Off));
        UAWindow window = Open(all, expandable, toggle, menuItem);

        foreach (IPressable node in window.Children) node.Press();

        // Invoke ran once and all kept its collapsed and off states, so only the first pattern in
        // the order was used; the menu item, already expanded, is collapsed by Press.
        Assert.Equal(1, invoked);
        Assert.Equal(ExpandCollapseState.Collapsed, all.State());
        Assert.Equal(ToggleState.Off, all.Pattern<TogglePattern>().Current.ToggleState);
        Assert.Equal(ExpandCollapseState.Expanded, expandable.State());
        Assert.Equal(ToggleState.Off, expandable.Pattern<TogglePattern>().Current.ToggleState);
        Assert.Equal(ToggleState.On, toggle.Pattern<TogglePattern>().Current.ToggleState);
        Assert.Equal(ExpandCollapseState.Collapsed, menuItem.State());
    }

    [Fact]
    public void TextIsWrittenAndRead()
    {
        var edit = El(ControlType.Edit, "Name", Value("old"));
        // The first RangeValuePattern argument is the current value, as the slider reading 30
        // below shows.
        var spinner = El(ControlType.Spinner, "Count", new RangeValuePattern(1, 0, 10));
        var document = El(ControlType.Document, "Notes", Value("draft"), new TextPattern(""));
        UAWindow window = Open(edit, spinner, El(ControlType.DataItem, "Cell", Value("a")), El(ControlType.ComboBox, "City", Value("Rome")), document,
            El(ControlType.Document, "Readme", new TextPattern("Read me first")), El(ControlType.Button, "OK"), El(ControlType.Text, "Label"),
            El(ControlType.Slider, "Volume", new RangeValuePattern(30, 0, 100)), El(ControlType.ProgressBar, "Done", new RangeValuePattern(75, 0, 100)));
        // The first five children are the writable controls; the last five are only read.
        var editable = window.Children.Take(5).Cast<IEditableText>().ToList();

        // Writing 7 to the spinner becomes the number 7 on its RangeValuePattern, and the
        // document, which has both ValuePattern and TextPattern, ends with 7 in its whole text
        // range.
        foreach (var node in editable) node.Text = "7";

        Assert.All(editable, node => Assert.Equal("7", node.Text));
        Assert.Equal("7", edit.Pattern<ValuePattern>().Current.Value);
        Assert.Equal(7, spinner.Pattern<RangeValuePattern>().Current.Value);
        // GetText(-1) reads the whole range with no length limit.
        Assert.Equal("7", document.Pattern<TextPattern>().DocumentRange.GetText(-1));
        // Read-only text comes from TextPattern for the document, the element name for the button
        // and label, and the range value as a string for the slider and progress bar.
        Assert.Equal(new[] { "Read me first", "OK", "Label", "30", "75" }, window.Children.Skip(5).Select(n => ((IReadOnlyText)n).Text));
    }

    [Fact]
    public void CheckingChangesStateOnlyWhenItDiffers()
    {
        var checkBox = El(ControlType.CheckBox, "Bold", new TogglePattern(ToggleState.Off, true));
        var radioA = El(ControlType.RadioButton, "A", Selectable(true));
        var radioB = El(ControlType.RadioButton, "B", Selectable());
        var item = El(ControlType.ListItem, "Item", Selectable());
        var group = El(ControlType.Group, "Advanced", Collapsed());
        UAWindow window = Open(checkBox, El(ControlType.Pane, "Radios", new SelectionPattern()).Add(radioA, radioB),
            El(ControlType.List, "List", new SelectionPattern()).Add(item), group);

        var box = window.Node<UACheckBox>();
        // Setting true twice leaves the state On: the setter acts only when the state differs,
        // otherwise the second call would move it on again.
        box.IsChecked = true;
        box.IsChecked = true;
        Assert.Equal(ToggleState.On, checkBox.Pattern<TogglePattern>().Current.ToggleState);
        // From On, one toggle of this three-state box lands on Indeterminate, which is what the
        // assert expects rather than Off.
        box.IsChecked = false;
        Assert.Equal(ToggleState.Indeterminate, checkBox.Pattern<TogglePattern>().Current.ToggleState);

        // Unchecking a selected radio button leaves it selected; checking B selects it, and A
        // loses selection in the shared container.
        window.Node<UARadioButton>("A").IsChecked = false;
        Assert.True(radioA.IsSelected());
        window.Node<UARadioButton>("B").IsChecked = true;
        Assert.True(radioB.IsSelected() && !radioA.IsSelected());

        var listItem = window.Node<UAListItem>();
        // As with radio buttons, clearing IsChecked does not unselect the list item.
        listItem.IsChecked = true;
        listItem.IsChecked = false;
        Assert.True(item.IsSelected());

        var groupNode = window.Node<UAGroup>();
        // For a group IsChecked follows expansion: true expands it and false puts it back to
        // Collapsed.
        groupNode.IsChecked = true;
        Assert.True(groupNode.IsChecked);
        groupNode.IsChecked = false;
        Assert.Equal(ExpandCollapseState.Collapsed, group.State());
    }

    [Fact]
    public void ListViewReadsItemsSelectionAndColumns()
    {
        var green = El(ControlType.ListItem, "Green", Selectable());
        // SelectionPattern(true, false) gives CanMultipleSelect true and IsSelectionRequired
        // false, as the last asserts check.
        var list = El(ControlType.List, "Colours", new SelectionPattern(true, false)).Add(
            El(ControlType.Header).Add(El(ControlType.HeaderItem, "Name"), El(ControlType.HeaderItem, ""), El(ControlType.HeaderItem, "Size"), El(ControlType.HeaderItem, " ")),
            El(ControlType.Group, "Warm").Add(El(ControlType.ListItem, "Red", Selectable(true))),
            El(ControlType.Group, "Cold").Add(green, El(ControlType.ListItem, "Blue", Selectable())));
        UAWindow window = Open(list, El(ControlType.List, "Plain", new SelectionPattern(false, true)).Add(El(ControlType.ListItem, "Only", Selectable(true))));
        var colours = window.Node<UAList>("Colours");
        var plain = window.Node<UAList>("Plain");

        // Items flattens the Warm and Cold groups into their list items, in tree order; the header
        // is not listed.
        Assert.Equal(new[] { "Red", "Green", "Blue" }, colours.Items.Select(i => i.Text));
        Assert.Equal("Red", colours.SelectedItem.Text);
        colours.SelectedItem = (IListItem)colours.Items.ElementAt(1);
        Assert.True(green.IsSelected());
        colours.SelectedItem = null;
        Assert.Null(colours.SelectedItem);
        // Blank and whitespace-only headers get numbered names counted over the blank ones only:
        // the empty name becomes Column1 and the single space Column2, though they sit at
        // positions 1 and 3.
        Assert.Equal(new[] { "Name", "Column1", "Size", "Column2" }, colours.ColumnHeaders);
        // Without a header element a list reports one column named Label, and each item's Columns
        // holds just its text.
        Assert.Equal(new[] { "Label" }, plain.ColumnHeaders);
        Assert.Equal(new[] { "Only" }, ((IListItem)plain.Items.Single()).Columns);
        Assert.True(colours.CanMultipleSelect && !colours.IsSelectionRequired);
        Assert.True(!plain.CanMultipleSelect && plain.IsSelectionRequired);
    }

    [Fact]
    public void ComboBoxOpensOnceForItemsAndClosesAgain()
    {
        var paris = El(ControlType.ListItem, "Paris", Selectable());
        var combo = El(ControlType.ComboBox, "City", Collapsed()).Add(El(ControlType.List, "Cities", new SelectionPattern()).Add(
            El(ControlType.ListItem, "Rome", Selectable(true)), paris));
        var editable = El(ControlType.ComboBox, "Typed", Collapsed(), Value("Oslo"));
        UAWindow window = Open(combo, editable);
        var box = window.Node<UAComboBox>("City");

        // Reading Items leaves the combo box collapsed afterward, as the next assert checks.
        Assert.Equal(new[] { "Rome", "Paris" }, box.Items.Select(i => i.Text));
        Assert.Equal(ExpandCollapseState.Collapsed, combo.State());
        // Text of this combo box is the selected item's text.
        Assert.Equal("Rome", box.Text);
        box.SelectedItem = box.Items.Last();
        Assert.True(paris.IsSelected());
        Assert.Equal("Paris", box.SelectedItem.Text);
        // Show expands the combo box, and Press from that expanded state collapses it.
        box.Show();
        Assert.Equal(ExpandCollapseState.Expanded, combo.State());
        box.Press();
        Assert.Equal(ExpandCollapseState.Collapsed, combo.State());
        // The combo box carrying a ValuePattern is found as UAComboBoxEditable, whose Text goes
        // through that value.
        var typed = window.Node<UAComboBoxEditable>();
        typed.Text = "Bergen";
        Assert.Equal("Bergen", typed.Text);
    }

    [Fact]
    public void TreeFindsAndSetsTheSelectionDeepAndPutsExpansionBack()
    {
        var leaf = El(ControlType.TreeItem, "Leaf", Selectable(true));
        var other = El(ControlType.TreeItem, "Other", Selectable());
        var middle = El(ControlType.TreeItem, "Middle", Collapsed(), Selectable()).Add(leaf, other);
        var top = El(ControlType.TreeItem, "Top", Collapsed(), Selectable()).Add(middle);
        var first = El(ControlType.TreeItem, "First", Collapsed(), Selectable()).Add(El(ControlType.TreeItem, "Child", Selectable()));
        UAWindow window = Open(El(ControlType.Tree, "Tree", new SelectionPattern()).Add(first, top));
        var tree = window.Node<UATree>();

        // Leaf lies two collapsed levels deep, under Top and Middle; finding it needs them open,
        // and the assert below shows all three collapsible items are collapsed again.
        var selected = tree.SelectedItem;

        Assert.Equal("Leaf", selected.Text);
        // IndentLevel counts tree-item ancestors: Top 0, Middle 1, Leaf 2.
        Assert.Equal(2, selected.IndentLevel);
        Assert.Equal("Middle", selected.ParentItem.Text);
        Assert.Same(tree.AE, ((UANode)selected.TreeView).AE);
        Assert.All(new[] { first, top, middle }, e => Assert.Equal(ExpandCollapseState.Collapsed, e.State()));

        // Other is Middle's last item; selecting it moves selection off Leaf and again leaves Top
        // and Middle collapsed.
        tree.SelectedItem = (ITreeItem)selected.ParentItem.Items.Last();
        Assert.True(other.IsSelected() && !leaf.IsSelected());
        Assert.All(new[] { top, middle }, e => Assert.Equal(ExpandCollapseState.Collapsed, e.State()));

        // Items gives the top-level items, so Last is Top, as the expansion assert after it shows.
        var topItem = (ITreeItem)tree.Items.Last();
        topItem.IsExpanded = true;
        Assert.Equal(ExpandCollapseState.Expanded, top.State());
        topItem.IsExpanded = false;
        Assert.Equal(ExpandCollapseState.Collapsed, top.State());
    }

    [Fact]
    public void DataGridReadsThroughItsTablePattern()
    {
        // Row r has a header item R plus r, a named cell at column 0 and an unnamed cell at column
        // 1 whose Text children are Size and r.
        Func<int, AutomationElement> row = r => El(ControlType.DataItem, "Row " + r, Selectable(r == 1)).Add(
            El(ControlType.Header).Add(El(ControlType.HeaderItem, "R" + r)),
            El(ControlType.Custom, "Name " + r, new TableItemPattern(r, 0)), El(ControlType.Custom, "", new TableItemPattern(r, 1)).Add(El(ControlType.Text, "Size"), El(ControlType.Text, "" + r)));
        var grid = El(ControlType.DataGrid, "Files", new TablePattern(), new SelectionPattern()).Add(
            El(ControlType.Header).Add(El(ControlType.HeaderItem, "Name"), El(ControlType.HeaderItem, "")), row(0), row(1), row(2));
        UAWindow window = Open(grid);
        var files = window.Node<UADataGrid>();

        // The header element is not counted, so three rows remain.
        Assert.Equal(3, files.Items.Count());
        Assert.Equal(3, files.RowCount);
        Assert.Equal(2, files.ColumnCount);
        Assert.Equal(new[] { "Name", "Column1" }, files.ColumnHeaders);
        Assert.Equal(new[] { "R0", "R1", "R2" }, files.RowHeaders);
        Assert.Equal("Name 2", ((UANode)files.GetItem(2, 0)).Name);
        // The column 1 cell has no name, so its name is built from its Text children joined by a
        // space: Size and 2 give Size 2.
        Assert.Equal("Size 2", files.GetItemName(2, 1));
        Assert.Equal("Row 1", files.SelectedItem.Text);

        var last = (UADataItem)files.Items.Last();
        // Selecting the last row moves the grid selection to index 2.
        last.IsSelected = true;
        Assert.Equal(2, files.SelectedItem.Index);
        Assert.Same(grid, ((UANode)last.Grid).AE);
        Assert.Equal("R2", last.RowHeader);
    }

    [Fact]
    public void DataGridViewWithoutTablePatternTakesItsFirstRowAsHeaders()
    {
        Func<string, string[], AutomationElement> row = (header, cells) =>
        {
            // Each row is a selectable custom element; its DataItem child, when invoked, selects
            // the row, and the cells carry their text in a ValuePattern.
            var element = El(ControlType.Custom, "Row " + header, Selectable());
            element.Add(El(ControlType.DataItem, header, new InvokePattern(() => element.Pattern<SelectionItemPattern>().Select())));
            return element.Add(cells.Select(c => El(ControlType.Custom, c, Value(c))).ToArray());
        };
        // The first row, with an empty header and cells Name and a space, supplies the column
        // headers and is left out of RowHeaders, RowCount and Items.
        UAWindow window = Open(El(ControlType.Table, "Grid", new SelectionPattern()).Add(
            row("", new[] { "Name", " " }), row("1", new[] { "Ann", "30" }), row("2", new[] { "Bob", "41" })));
        var grid = window.Node<UADataGridView>();
        var rows = grid.Items.Cast<UADataGridViewRow>().ToList();

        // The blank second header becomes Column1, as in the list view test.
        Assert.Equal(new[] { "Name", "Column1" }, grid.ColumnHeaders);
        Assert.Equal(new[] { "1", "2" }, grid.RowHeaders);
        Assert.Equal(2, grid.RowCount);
        Assert.Equal(2, grid.ColumnCount);
        // Row 1 counts data rows only, so it is Bob's row, and column 1 there is 41.
        Assert.Equal("41", grid.GetItemName(1, 1));
        // rows[1] is the row headed 2, since the header row is not among Items.
        rows[1].IsSelected = true;
        Assert.Equal(1, grid.SelectedItem.Index);
        Assert.Equal("2", grid.SelectedItem.RowHeader);
        rows[1].IsSelected = false;
        Assert.False(rows[1].IsSelected);
        Assert.Null(grid.SelectedItem);
        Assert.Same(grid.AE, ((UANode)rows[0].Grid).AE);
    }

    [Fact]
    public void CalendarScrollsToItsEndForItemsAndReadsThroughItsGrid()
    {
        // Week w holds cells numbered 2w+1 and 2w+2 at grid positions (w, 0) and (w, 1), so week 1
        // holds 3 and 4.
        Func<int, AutomationElement> week = w => El(ControlType.DataItem, "Week " + w, Selectable()).Add(
            El(ControlType.Custom, "" + (w * 2 + 1), new GridItemPattern(w, 0)), El(ControlType.Custom, "" + (w * 2 + 2), new GridItemPattern(w, 1)));
        UAWindow window = Open(El(ControlType.Calendar, "May", new GridPattern(), new ScrollPattern(100, 50), new SelectionPattern()).Add(
            El(ControlType.Header).Add(El(ControlType.HeaderItem, "Mo"), El(ControlType.HeaderItem, "")), week(0), week(1)));
        var calendar = window.Node<UACalendar>();

        Assert.Equal(new[] { "Week 0", "Week 1" }, calendar.Items.Select(i => i.Text));
        // After Items is read the vertical position is 100, the end, so enumerating scrolls the
        // calendar to its end and leaves it there.
        Assert.Equal(100, calendar.GetScrollPosition().Y);
        Assert.Equal(new[] { "Mo", "Column1" }, calendar.ColumnHeaders);
        Assert.Equal(2, calendar.RowCount);
        Assert.Equal(2, calendar.ColumnCount);
        // Row 1, column 1 is the second cell of week 1: 1 * 2 + 2 = 4.
        Assert.Equal("4", calendar.GetItemName(1, 1));
    }

    [Fact]
    public void ScrollingMovesThePositionAndComesBack()
    {
        UAWindow window = Open(El(ControlType.Pane, "Page", new ScrollPattern(20, 50)), El(ControlType.DataGrid, "Grid", new ScrollPattern(100, 25)));
        var pane = window.Node<UAPane>();
        var grid = window.Node<UADataGrid>();

        // From (30, 40) a large horizontal step gives X 50, then a small horizontal decrement with
        // a large vertical step gives (48, 90); the large steps of 20 and 50 match the pane's two
        // ScrollPattern arguments, and the small step is 2.
        pane.ScrollPercent(30, 40);
        pane.ScrollAmount(ScrollAmount.LargeIncrement, ScrollAmount.NoAmount);
        Assert.Equal(new System.Windows.Point(50, 40), pane.GetScrollPosition());
        pane.ScrollAmount(ScrollAmount.SmallDecrement, ScrollAmount.LargeIncrement);
        Assert.Equal(new System.Windows.Point(48, 90), pane.GetScrollPosition());
        // ScrollToEndAndback scrolls away and returns, so the position is unchanged afterward.
        pane.ScrollToEndAndback(30);
        Assert.Equal(new System.Windows.Point(48, 90), pane.GetScrollPosition());
        // -1 is the UI Automation value for no scroll on an axis, so X stays at 48 while Y moves
        // to 10.
        pane.ScrollPercent(-1, 10);
        Assert.Equal(new System.Windows.Point(48, 10), pane.GetScrollPosition());

        grid.ScrollPercent(70, 60);
        grid.ScrollAmount(ScrollAmount.LargeIncrement, ScrollAmount.SmallIncrement);
        // The grid keeps X at 0 through both calls while Y moves from 60 by a small step of 2.5 to
        // 62.5.
        Assert.Equal(new System.Windows.Point(0, 62.5), grid.GetScrollPosition());
        // Called without an argument it also brings the position back.
        grid.ScrollToEndAndback();
        Assert.Equal(new System.Windows.Point(0, 62.5), grid.GetScrollPosition());
    }

    [Fact]
    public void MenusExpandOnceForItemsAndItemsPress()
    {
        int opened = 0, splitPressed = 0;
        var file = El(ControlType.Menu, "Context", Collapsed()).Add(El(ControlType.MenuItem, "Open", Selectable(), new InvokePattern(() => opened++)),
            El(ControlType.Separator), El(ControlType.MenuItem, "Recent", Collapsed()).Add(El(ControlType.MenuItem, "a.txt")));
        var split = El(ControlType.SplitButton, "Paste", new InvokePattern(() => splitPressed++), Collapsed()).Add(El(ControlType.MenuItem, "Paste special"));
        UAWindow window = Open(El(ControlType.MenuBar, "Bar").Add(El(ControlType.MenuItem, "File"), El(ControlType.MenuItem, "Edit")), file, split);
        var menu = window.Node<UAMenu>();

        Assert.Equal(new[] { "File", "Edit" }, window.Node<UAMenuBar>().Items.Select(i => i.Text));
        Assert.False(menu.IsExpanded);
        // Reading Items of the collapsed menu expands it and leaves it expanded; the separator is
        // not listed.
        Assert.Equal(new[] { "Open", "Recent" }, menu.Items.Select(i => i.Text));
        Assert.True(menu.IsExpanded);
        var items = menu.Items.Cast<UAMenuItem>().ToList();
        // Setting IsSelected and calling Show on Open each invoke it, giving the count of 2;
        // pressing Recent, which has no invoke, expands it instead.
        items[0].IsSelected = true;
        items[0].Show();
        items[1].Press();
        Assert.Equal(2, opened);
        Assert.Equal(ExpandCollapseState.Expanded, window.Node<UAMenuItem>("Recent").AE.State());
        Assert.Equal(new[] { "a.txt" }, items[1].Items.Select(i => i.Text));

        var splitButton = window.Node<UASplitButton>();
        // Listing the split button's items leaves it collapsed, and Show on it invokes it once.
        Assert.Equal(new[] { "Paste special" }, splitButton.Items.Select(i => i.Text));
        Assert.Equal(ExpandCollapseState.Collapsed, split.State());
        splitButton.Show();
        Assert.Equal(1, splitPressed);
    }

    [Fact]
    public void TabsListAndSelectTheirItems()
    {
        var second = El(ControlType.TabItem, "Layout", Selectable());
        UAWindow window = Open(El(ControlType.Tab, "Tabs", new SelectionPattern(), new ScrollPattern(60, 100)).Add(El(ControlType.TabItem, "Home", Selectable(true)), second));
        var tab = window.Node<UATab>();

        Assert.Equal(new[] { "Home", "Layout" }, tab.Items.Select(i => i.Text));
        // Selecting the last tab moves selection from Home to Layout.
        tab.Items.Last().IsSelected = true;

        Assert.True(second.IsSelected());
        Assert.Equal(new[] { false, true }, tab.Items.Select(i => i.IsSelected));
        Assert.Equal(0, tab.GetScrollPosition().X);
    }

    [Fact]
    public void GroupsGiveTheItemsOfNestedGroups()
    {
        var outer = El(ControlType.Group, "Outer", Collapsed()).Add(
            El(ControlType.Group, "Inner 1", Collapsed()).Add(El(ControlType.ListItem, "a", Selectable())),
            El(ControlType.Group, "Inner 2").Add(El(ControlType.ListItem, "b", Selectable()), El(ControlType.ListItem, "c", Selectable())));
        UAWindow window = Open(El(ControlType.List, "List", new SelectionPattern()).Add(outer));
        var group = window.Node<UAGroup>("Outer");

        // Items flattens the nested groups into their list items a, b and c, including the one
        // under the collapsed Inner 1.
        Assert.Equal(new[] { "a", "b", "c" }, group.Items.Select(i => i.Text));
        // IsChecked follows expansion, so after Items the outer group reports checked; its Text is
        // its name.
        Assert.True(group.IsChecked);
        Assert.Equal("Outer", group.Text);
    }
}
