/*
 * Builds a small target window out of AutomationElement objects, opens it to get a handle, then
 * reads and drives it through the library as a calling program would. Main checks the handle,
 * wraps it in a UAWindow, and gets each control through Find, which combines one path rule with
 * one property rule and demands exactly one hit. The steps depend on their order: the edit text is
 * set before Greet is pressed, because the button's callback copies that text into the status
 * element's name.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using AutoMate.Accessibility;
using AutoMate.Accessibility.Toolkits.UIAutomation;

/// <summary>
/// Plays a calling program: builds a small target window in the UI Automation stand-in, then
/// reads and drives it through the library.
/// </summary>
class Program
{
    static void Main()
    {
        IntPtr hwnd = BuildTargetWindow();

        Console.WriteLine("valid window: " + WindowsUIAutomationToolkit.Toolkit.IsValidWindow(hwnd));
        UAWindow window = UAWindow.FromHandle(hwnd, AccessibilityEngine.UIAutomation);
        Console.WriteLine("title: " + window.Title + ", class: " + window.Class);

        var edit = (IEditableText)Find(window, "50032|50004", "Name", "Your name");
        edit.Text = "Ada";
        Console.WriteLine("edit text: " + edit.Text);

        ((IPressable)Find(window, "50032|50000", "Name", "Greet")).Press();
        // Greet's callback set the status name to "Hello, " plus the edit's value, so after the
        // text set above this reads the greeting built from "Ada".
        Console.WriteLine("status: " + ((IReadOnlyText)Find(window, "50032|50020", "Description", "Custom")).Text);

        var list = (IListView)Find(window, "50032|50008", "Description", "List view");
        Console.WriteLine("items: " + string.Join(", ", list.Items.Select(i => i.Text)));
        // Items come back in the order Red, Green, Blue were added, so Last selects Blue.
        list.SelectedItem = (IListItem)list.Items.Last();
        Console.WriteLine("selected: " + list.SelectedItem.Text);
    }

    static INode Find(UAWindow window, string path, string property, string value)
    {
        var rules = new[] { new PropertyMatchRule(UANode.PathProperty, path), new PropertyMatchRule(property, value) };
        // Single throws when no node or more than one node matches; null passes no search
        // delegate, and false leaves hidden nodes unmatched.
        return window.Find(rules, null, false).Single();
    }

    static IntPtr BuildTargetWindow()
    {
        var name = new AutomationElement(ControlType.Edit, "Your name").With(new ValuePattern(""));
        var status = new AutomationElement(ControlType.Text, "Ready");
        var greet = new AutomationElement(ControlType.Button, "Greet").With(new InvokePattern(() =>
            status.Set(AutomationElement.NameProperty, "Hello, " + ((ValuePattern)name.GetCurrentPattern(ValuePattern.Pattern)).Current.Value)));
        var list = new AutomationElement(ControlType.List, "Colours").With(new SelectionPattern());
        foreach (string colour in new[] { "Red", "Green", "Blue" })
            list.Add(new AutomationElement(ControlType.ListItem, colour).With(new SelectionItemPattern()));
        return new AutomationElement(ControlType.Window, "Greeter")
            .Set(AutomationElement.ClassNameProperty, "GreeterWindow")
            .Set(AutomationElement.BoundingRectangleProperty, new Rect(0, 0, 400, 300))
            .Add(new AutomationElement(ControlType.TitleBar, "Greeter - Example"), name, greet, status, list)
            .Open();
    }
}
