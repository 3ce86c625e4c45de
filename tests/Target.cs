/*
 * Factory and extension helpers, imported statically by the test classes, that build element
 * trees, open them, reach patterns and nodes, and make match rules. El and At return an element,
 * so a whole tree can be built in one chained expression.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using AutoMate.Accessibility;
using AutoMate.Accessibility.Toolkits.UIAutomation;

/// <summary>
/// Builds target windows in the UI Automation stand-in, as the application under test would.
/// </summary>
static class Target
{
    public static AutomationElement El(ControlType type, string name = "", params BasePattern[] patterns)
    {
        return new AutomationElement(type, name).With(patterns);
    }

    public static AutomationElement At(this AutomationElement element, double x, double y, double width, double height)
    {
        return element.Set(AutomationElement.BoundingRectangleProperty, new Rect(x, y, width, height));
    }

    /// <summary>
    /// Hosts the children in an 800 by 600 window named Target. That name is the first node a Find
    /// search visits.
    /// </summary>
    public static UAWindow Open(params AutomationElement[] children)
    {
        var window = El(ControlType.Window, "Target").At(0, 0, 800, 600).Add(children);
        return UAWindow.FromHandle(window.Open(), AccessibilityEngine.UIAutomation);
    }

    /// <summary>The first node below the window's children, depth first, of the given class.</summary>
    public static T Node<T>(this INode root, string name = null) where T : class, INode
    {
        // Each child is tested before its own subtree is searched, so the first pre-order match
        // wins, even a deep one under an earlier child. The method returns null when nothing
        // matches.
        foreach (var child in root.Children)
        {
            var found = child as T;
            if (found != null && (name == null || ((UANode)child).Name == name)) return found;
            found = child.Node<T>(name);
            if (found != null) return found;
        }
        return null;
    }

    public static T Pattern<T>(this AutomationElement element) where T : BasePattern
    {
        // First stops at the first pattern of type T and throws InvalidOperationException when the
        // element has none.
        return (T)element.GetSupportedPatterns().Select(element.GetCurrentPattern).First(p => p is T);
    }

    public static List<PropertyMatchRule> Rules(string path, params string[] namesAndValues)
    {
        // The path rule always comes first, and the rest of the array is read as name, value
        // pairs. Rules(p, "Name", "Save") yields two rules; an odd count makes the last read run
        // past the end of the array.
        var rules = new List<PropertyMatchRule> { new PropertyMatchRule(UANode.PathProperty, path) };
        for (int i = 0; i < namesAndValues.Length; i += 2) rules.Add(new PropertyMatchRule(namesAndValues[i], namesAndValues[i + 1]));
        return rules;
    }

    public static SelectionItemPattern Selectable(bool selected = false) { return new SelectionItemPattern(selected); }
    public static ExpandCollapsePattern Collapsed() { return new ExpandCollapsePattern(ExpandCollapseState.Collapsed); }
    public static ExpandCollapseState State(this AutomationElement element) { return element.Pattern<ExpandCollapsePattern>().Current.ExpandCollapseState; }
    public static bool IsSelected(this AutomationElement element) { return element.Pattern<SelectionItemPattern>().Current.IsSelected; }
}
