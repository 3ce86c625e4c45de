/*
 * Tests the UI Automation window classes. It covers which handles count as windows, what
 * FromHandle reads, which node class each element maps to, the Find search with its path and
 * property rules, occurrence counting, hit testing by screen point, and finding a dialog by
 * property. Most tests build a tree with the Target helpers, open it, and query the UAWindow that
 * comes back. Paths are segment strings joined by |.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using AutoMate.Accessibility;
using AutoMate.Accessibility.Toolkits.UIAutomation;
using Xunit;
using static Target;

public class WindowTests
{
    [Fact]
    public void IsValidWindowAcceptsWindowsAndChromePanesOnly()
    {
        // Each call opens a fresh element with the given type and class name and asks whether its
        // handle counts as a window. Window passes with any class; Pane passes only with the class
        // name used in the second case; Button fails even with that class.
        Func<ControlType, string, bool> valid = (type, className) =>
            WindowsUIAutomationToolkit.Toolkit.IsValidWindow(El(type).Set(AutomationElement.ClassNameProperty, className).Open());

        Assert.True(valid(ControlType.Window, "Notepad"));
        Assert.True(valid(ControlType.Pane, "Chrome_WidgetWin_1"));
        Assert.False(valid(ControlType.Pane, "Notepad"));
        Assert.False(valid(ControlType.Button, "Chrome_WidgetWin_1"));
        // A handle that was never opened is rejected with false rather than an exception.
        Assert.False(WindowsUIAutomationToolkit.Toolkit.IsValidWindow(new IntPtr(12345)));
    }

    [Fact]
    public void FromHandleReadsTitleClassHandleAndEngines()
    {
        // The title comes from the TitleBar child's name when there is one. The untitled window
        // has no such child, so its own name, Untitled, is used instead.
        IntPtr titled = El(ControlType.Window, "Main").Set(AutomationElement.ClassNameProperty, "EditorFrame")
            .Add(El(ControlType.TitleBar, "Document1 - Editor")).Open();
        IntPtr untitled = El(ControlType.Window, "Untitled").Open();

        UAWindow window = UAWindow.FromHandle(titled, AccessibilityEngine.UIAutomation);

        Assert.Equal("Document1 - Editor", window.Title);
        Assert.Equal("EditorFrame", window.Class);
        Assert.Equal(titled, window.Handle);
        Assert.Equal(AccessibilityEngine.UIAutomation, window.SupportedEngines);
        Assert.Equal("Untitled", UAWindow.FromHandle(untitled, AccessibilityEngine.UIAutomation).Title);
        // A Pane handle cannot back a UAWindow, so FromHandle throws AccessibilityException for
        // it.
        Assert.Throws<AccessibilityException>(() => UAWindow.FromHandle(El(ControlType.Pane).Open(), AccessibilityEngine.UIAutomation));
    }

    [Fact]
    public void ChildrenComeBackAsTheirNodeClasses()
    {
        // The button and the pane sit directly under the window, and an edit and a text element
        // sit inside the pane.
        UAWindow window = Open(El(ControlType.Button, "OK", new InvokePattern(() => { })),
            El(ControlType.Pane, "Panel").Add(El(ControlType.Edit, "Name", new ValuePattern("x")), El(ControlType.Text, "Label")));

        var top = window.Children.Cast<UANode>().ToList();
        var inner = top[1].Children.Cast<UANode>().ToList();

        Assert.Equal(new[] { typeof(UAButton), typeof(UAPane) }, top.Select(n => n.GetType()));
        Assert.Equal(new[] { "Button", "Pane" }, top.Select(n => n.Description));
        Assert.Equal(new[] { "OK", "Panel" }, top.Select(n => n.Name));
        // A Text element has no class of its own and comes back as UACustom, described as Custom;
        // Edit is described as Editable text. Parent points at the pane node, and Window at the
        // window the tree was opened as.
        Assert.Equal(new[] { typeof(UAEdit), typeof(UACustom) }, inner.Select(n => n.GetType()));
        Assert.Equal(new[] { "Editable text", "Custom" }, inner.Select(n => n.Description));
        Assert.Same(top[1], inner[0].Parent);
        Assert.Same(window, inner[0].Window);
    }

    /// <summary>Each control type, and where one type has several classes the patterns or the parent, gives its class.</summary>
    [Fact]
    public void CreateMakesEveryNodeClass()
    {
        // These factories build a new pattern for each element that needs one, rather than sharing
        // one instance.
        Func<BasePattern> editable = () => new ValuePattern("v");
        Func<BasePattern> invoke = () => new InvokePattern(() => { });
        var expected = new List<Tuple<AutomationElement, Type>>();
        Action<AutomationElement, Type> add = (e, t) => expected.Add(Tuple.Create(e, t));
        add(El(ControlType.Button), typeof(UAButton));
        add(El(ControlType.Calendar), typeof(UACalendar));
        add(El(ControlType.CheckBox), typeof(UACheckBox));
        add(El(ControlType.ComboBox), typeof(UAComboBox));
        // A ComboBox becomes editable only with a plain ValuePattern. The one built with true as
        // the second argument stays UAComboBox.
        add(El(ControlType.ComboBox, "", editable()), typeof(UAComboBoxEditable));
        add(El(ControlType.ComboBox, "", new ValuePattern("v", true)), typeof(UAComboBox));
        add(El(ControlType.DataGrid), typeof(UADataGrid));
        add(El(ControlType.DataItem), typeof(UADataItem));
        add(El(ControlType.DataItem, "", editable()), typeof(UADataItemEditable));
        // DataItem picks among four classes depending on whether it carries an invoke pattern, a
        // value pattern, both, or neither.
        add(El(ControlType.DataItem, "", invoke()), typeof(UADataItemPressable));
        add(El(ControlType.DataItem, "", invoke(), editable()), typeof(UADataItemPressableEditable));
        add(El(ControlType.Document), typeof(UADocument));
        add(El(ControlType.Document, "", editable()), typeof(UADocumentEditable));
        add(El(ControlType.Edit), typeof(UAEdit));
        add(El(ControlType.Group), typeof(UAGroup));
        add(El(ControlType.Header), typeof(UAHeader));
        add(El(ControlType.HeaderItem), typeof(UAHeaderItem));
        add(El(ControlType.Hyperlink), typeof(UAHyperlink));
        add(El(ControlType.Image), typeof(UAImage));
        add(El(ControlType.List), typeof(UAList));
        add(El(ControlType.ListItem), typeof(UAListItem));
        add(El(ControlType.Menu), typeof(UAMenu));
        add(El(ControlType.MenuBar), typeof(UAMenuBar));
        add(El(ControlType.MenuItem), typeof(UAMenuItem));
        add(El(ControlType.Pane), typeof(UAPane));
        add(El(ControlType.ProgressBar), typeof(UAProgressBar));
        add(El(ControlType.RadioButton), typeof(UARadioButton));
        add(El(ControlType.ScrollBar), typeof(UAScrollBar));
        add(El(ControlType.Separator), typeof(UASeparator));
        add(El(ControlType.Slider), typeof(UASlider));
        add(El(ControlType.Spinner), typeof(UASpinner));
        add(El(ControlType.SplitButton), typeof(UASplitButton));
        add(El(ControlType.StatusBar), typeof(UAStatusBar));
        add(El(ControlType.Tab), typeof(UATab));
        add(El(ControlType.TabItem), typeof(UATabItem));
        add(El(ControlType.TitleBar), typeof(UATitleBar));
        add(El(ControlType.Tree), typeof(UATree));
        add(El(ControlType.TreeItem), typeof(UATreeItem));
        add(El(ControlType.Window), typeof(UAWindow));
        add(El(ControlType.Custom), typeof(UACustom));
        // ToolBar has no class of its own and falls back to UACustom.
        add(El(ControlType.ToolBar), typeof(UACustom));
        var row = El(ControlType.Custom, "Row 0");
        var header = El(ControlType.DataItem, "0");
        var cell = El(ControlType.Custom, "Cell");
        // A Table whose row holds a DataItem followed by a Custom becomes UADataGridView. Inside
        // it the row, the DataItem and the Custom become the row, header and cell classes.
        var gridView = El(ControlType.Table).Add(row.Add(header, cell));
        add(gridView, typeof(UADataGridView));
        UAWindow window = Open(expected.Select(e => e.Item1).ToArray());

        // Create gets the window as both owner and parent. The three grid parts are appended here
        // rather than passed to Open, because they already sit inside the grid element.
        foreach (var pair in expected.Concat(new[] { Tuple.Create(row, typeof(UADataGridViewRow)), Tuple.Create(header, typeof(UADataGridViewHeader)), Tuple.Create(cell, typeof(UADataGridViewCell)) }))
            Assert.Equal(pair.Item2, UANode.Create(window, pair.Item1, window).GetType());
    }

    [Fact]
    public void FindFollowsThePathAndRules()
    {
        var save = El(ControlType.Button, "Save");
        UAWindow window = Open(save, El(ControlType.Button, "Close"),
            El(ControlType.Pane, "Tools").Add(El(ControlType.Button, "Save")));

        // Both paths end at a button named Save. The shorter one reaches only the button straight
        // under the window, and the longer one only the Save inside the Tools pane, so each
        // returns exactly one node.
        var direct = window.Find(Rules("50032|50000", "Name", "Save"), null, false).ToList();
        var nested = window.Find(Rules("50032|50033|50000", "Name", "Save"), null, false).ToList();

        Assert.Same(save, ((UANode)direct.Single()).AE);
        Assert.Equal(typeof(UAButton), nested.Single().GetType());
        Assert.Equal("Tools", ((UANode)nested.Single().Parent).Name);
        // No button is named Open, so the search gives an empty sequence.
        Assert.Empty(window.Find(Rules("50032|50000", "Name", "Open"), null, false));
    }

    [Fact]
    public void FindOccurrencePicksOneMatch()
    {
        // Three buttons named Go sit under the window, and only the second has an AutomationId, so
        // the picked match can be identified.
        var second = El(ControlType.Button, "Go").Set(AutomationElement.AutomationIdProperty, "second");
        UAWindow window = Open(El(ControlType.Button, "Go"), second, El(ControlType.Button, "Go"), El(ControlType.Pane).Add(El(ControlType.Button, "Next")));
        Func<string, string, string, List<INode>> find = (path, name, occurrence) =>
            window.Find(Rules(path, "Name", name, UANode.OccurrenceProperty, occurrence), null, false).ToList();

        // Occurrence counts matches from 1. A value of 2 picks the marked second Go, 4 is past the
        // three that exist, and 2 finds nothing for the single Next.
        Assert.Same(second, ((UANode)find("50032|50000", "Go", "2").Single()).AE);
        Assert.Empty(find("50032|50000", "Go", "4"));
        Assert.Empty(find("50032|50033|50000", "Next", "2"));
    }

    [Fact]
    public void FindEntersHiddenNodesOnlyWhenAsked()
    {
        // The pane is offscreen, so its button is found only when the last argument to Find is
        // true.
        UAWindow window = Open(El(ControlType.Pane, "Hidden").Set(AutomationElement.IsOffscreenProperty, true).Add(El(ControlType.Button, "Inside")));
        var rules = Rules("50032|50033|50000", "Name", "Inside");

        Assert.Empty(window.Find(rules, null, false));
        Assert.Single(window.Find(rules, null, true));
    }

    [Fact]
    public void FindStopsWhenTheSearchDelegateSaysSo()
    {
        UAWindow window = Open(El(ControlType.Button, "A"), El(ControlType.Button, "B"), El(ControlType.Button, "C"));
        var visited = new List<string>();
        var rules = Rules("50032|50000", "Name", "C");

        // The delegate is called on each node visited, starting with the window. Returning false
        // at B stops the search before C, so nothing is found and the visit list ends at B.
        var found = window.Find(rules, n => { visited.Add(((UANode)n).Name); return ((UANode)n).Name != "B"; }, false);

        Assert.Empty(found);
        Assert.Equal(new[] { "Target", "A", "B" }, visited);
        Assert.Single(window.Find(rules, n => true, false));
    }

    [Fact]
    public void FindInATreePutsSelectionAndExpansionBack()
    {
        // Open starts expanded, A and B start collapsed, and B1 is the only selected item. To
        // reach B1 the search must get below B, and afterwards every expansion and the selection
        // must be as they were.
        var open = El(ControlType.TreeItem, "Open", new ExpandCollapsePattern(ExpandCollapseState.Expanded), Selectable()).Add(El(ControlType.TreeItem, "O1", Selectable()));
        var a = El(ControlType.TreeItem, "A", Collapsed(), Selectable()).Add(El(ControlType.TreeItem, "A1", Selectable()));
        var b1 = El(ControlType.TreeItem, "B1", Selectable(true));
        var b = El(ControlType.TreeItem, "B", Collapsed(), Selectable()).Add(b1);
        UAWindow window = Open(El(ControlType.Tree, "Tree", new SelectionPattern()).Add(open, a, b));

        var found = window.Find(Rules("50032|50023|50024|50024", "Name", "B1"), null, false).Single();
        // A failed search over the same path also runs, and the state checks below come after both
        // searches.
        Assert.Empty(window.Find(Rules("50032|50023|50024|50024", "Name", "B9"), null, false));

        Assert.Same(b1, ((UANode)found).AE);
        Assert.Equal(ExpandCollapseState.Expanded, open.State());
        Assert.Equal(ExpandCollapseState.Collapsed, a.State());
        Assert.Equal(ExpandCollapseState.Collapsed, b.State());
        Assert.True(b1.IsSelected());
    }

    [Fact]
    public void FindOccurenceCountsTheElementsPosition()
    {
        // The buttons are Go, Stop, Go and then the target Go. Only nodes matching the rules
        // count, so Stop is skipped and the target is the third match, giving position 3.
        var third = El(ControlType.Button, "Go");
        UAWindow window = Open(El(ControlType.Button, "Go"), El(ControlType.Button, "Stop"), El(ControlType.Button, "Go"), third);
        int position = 0;

        // The path segments are passed as a separate list, and the position comes back through
        // ref.
        bool found = window.FindOccurence(window, third, Rules("50032|50000", "Name", "Go"), false, new List<string> { "50032", "50000" }, ref position);

        Assert.True(found);
        Assert.Equal(3, position);
    }

    [Fact]
    public void GetAtScreenCoordsGivesTheDeepestNode()
    {
        // The button spans 5020 to 5070 across and 5020 to 5040 down. It sits inside the pane,
        // which spans 5010 to 5210 both ways, and the pane sits inside the window at 5000.
        IntPtr hwnd = El(ControlType.Window).At(5000, 5000, 400, 300).Add(El(ControlType.Pane, "Panel").At(5010, 5010, 200, 200)
            .Add(El(ControlType.Button, "OK").At(5020, 5020, 50, 20))).Open();
        UAWindow window = UAWindow.FromHandle(hwnd, AccessibilityEngine.UIAutomation);

        // The point 5030, 5025 falls in the button, the deepest node there. The point 5150, 5150
        // is in the pane but outside the button, so the pane comes back.
        var button = (UANode)window.GetAtScreenCoords(5030, 5025);
        var pane = (UANode)window.GetAtScreenCoords(5150, 5150);

        Assert.IsType<UAButton>(button);
        Assert.Equal("OK", button.Name);
        Assert.Equal("Panel", pane.Name);
    }

    [Fact]
    public void FindDialogByPropertyFindsAChildWindow()
    {
        // A pane with the same name comes before the dialog window. The test expects the window
        // child, not that pane, to be returned.
        var dialog = El(ControlType.Window, "Save as");
        IntPtr hwnd = El(ControlType.Window, "Editor").Add(El(ControlType.Pane, "Save as"), dialog).Open();

        Assert.Same(dialog, Helpers.FindDialogByProperty(hwnd, AutomationElement.NameProperty, "Save as"));
        // No child is named Print, so the search yields null.
        Assert.Null(Helpers.FindDialogByProperty(hwnd, AutomationElement.NameProperty, "Print"));
    }
}
