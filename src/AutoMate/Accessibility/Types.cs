using System;

namespace AutoMate.Accessibility
{
    /// <summary>
    /// The accessibility engines whose toolkits this library holds.
    /// </summary>
    [Flags]
    public enum AccessibilityEngine
    {
        UIAutomation = 1,
        ActiveAccessibility = 2,
    }

    public class AccessibilityException : Exception
    {
        public AccessibilityException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A search rule: the node's property of this name must have this value.
    /// </summary>
    public class PropertyMatchRule
    {
        public PropertyMatchRule(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    /// <summary>
    /// Called for each node a search visits; returning false ends the search.
    /// </summary>
    public delegate bool SearchDelegate(INode node);
}
