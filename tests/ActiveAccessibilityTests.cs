/*
 * Checks the Active Accessibility wrappers over a hand-built accessible tree: a window holding a
 * client that holds a page tab list of three tabs. AAWindow takes the root object plus a window
 * handle; the tests reach the tab list through its children, select tabs and hit-test screen
 * points.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.StandIn;
using AutoMate.Accessibility;
using AutoMate.Accessibility.Toolkits.ActiveAccessibility;
using Xunit;

public class ActiveAccessibilityTests
{
    /// <summary>
    /// Role codes passed as the first AccessibleObject argument; the casts to AAPageTabList and
    /// AAPageTab below depend on them.
    /// </summary>
    const int Window = 0x09, Client = 0x0A, PageTabList = 0x3C, PageTab = 0x25;

    static AccessibleObject Tab(string name, double x, bool selected = false)
    {
        // Tabs share y 10 and a 50 by 20 size, so only x separates them in hit tests.
        return new AccessibleObject(PageTab, name, new Rect(x, 10, 50, 20), selected ? AccessibleObject.SelectedState : 0);
    }

    [Fact]
    public void PageTabListListsReadsAndSelectsTabs()
    {
        var about = Tab("About", 110);
        // General and Advanced go in through AddSimple and are read back by child ids 1 and 2 via
        // get_accState, while About goes in through Add and keeps its own State.
        var tabs = new AccessibleObject(PageTabList, "Tabs", new Rect(0, 10, 200, 20)).AddSimple(Tab("General", 0), Tab("Advanced", 50, true)).Add(about);
        var windowAcc = new AccessibleObject(Window, "Settings", new Rect(0, 0, 300, 200)).Add(new AccessibleObject(Client, "", new Rect(0, 0, 300, 200)).Add(tabs));
        IntPtr hwnd = new AutomationElement(ControlType.Window).Set(AutomationElement.ClassNameProperty, "SettingsDialog").Open();
        var window = new AAWindow(windowAcc, hwnd);

        var list = (AAPageTabList)window.Children.Single().Children.Single();
        Assert.Equal(new[] { "General", "Advanced", "About" }, list.Items.Select(t => t.Text));
        Assert.Equal("Advanced", list.SelectedItem.Text);
        list.SelectedItem = list.Items.First();
        Assert.Equal(AccessibleObject.SelectedState, Convert.ToInt32(tabs.get_accState(1)));
        Assert.Equal(0, Convert.ToInt32(tabs.get_accState(2)));
        list.Items.Last().IsSelected = true;
        Assert.Equal(new[] { false, false, true }, list.Items.Select(t => t.IsSelected));
        Assert.Equal(AccessibleObject.SelectedState, about.State);

        Assert.Equal("Settings", window.Title);
        Assert.Equal("SettingsDialog", window.Class);
        Assert.Equal(AccessibilityEngine.ActiveAccessibility, window.SupportedEngines);
        // (60, 15) lies inside Advanced, which spans x 50 to 100 and y 10 to 30; (120, 15) below
        // lies inside About at x 110 to 160.
        var hit = (AAPageTab)window.GetAtScreenCoords(60, 15);
        Assert.Equal("Advanced", hit.Text);
        Assert.Equal("Page tab list", hit.Parent.Description);
        Assert.Equal("About", ((AAPageTab)window.GetAtScreenCoords(120, 15)).Text);
    }

    [Fact]
    public void WindowWithoutPageTabListHasNoItemsToEnumerate()
    {
        var windowAcc = new AccessibleObject(Window, "Plain", new Rect(0, 0, 100, 100)).AddSimple(new AccessibleObject(Client, "", new Rect(0, 0, 100, 100)));
        var window = new AAWindow(windowAcc, IntPtr.Zero);

        // Wraps the window object, whose only child is a client, as a tab list; enumerating its
        // Items is expected to throw.
        var list = new AAPageTabList(window, windowAcc, API.CHILDID_SELF);

        Assert.Throws<NullReferenceException>(() => list.Items.ToList());
    }
}
