// Stand-in for Windows UI Automation's client API (UIAutomationClient and UIAutomationTypes),
// which Mono does not have. It keeps the shapes of the real members that the library calls,
// with UI Automation's own property, pattern and control type ids. In place of the provider
// side, the target application (a test or the example) builds its window here as a tree of
// elements, gives them properties and patterns, and opens it under a window handle.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Windows.Automation
{
    /// <summary>
    /// Open windows live in one static list shared by all elements. An element counts as available
    /// only while the root above it is in that list, so removing or closing a window makes its
    /// whole tree unavailable at once. Properties the application never set fall back to fixed
    /// defaults. FindFirst and TreeWalker see only the control view that the expand-collapse and
    /// virtualized-item patterns allow.
    /// </summary>
    public class AutomationIdentifier : IComparable
    {
        internal AutomationIdentifier(int id, string programmaticName)
        {
            Id = id;
            ProgrammaticName = programmaticName;
        }

        public int Id { get; }
        public string ProgrammaticName { get; }
        public int CompareTo(object obj) { return Id.CompareTo(((AutomationIdentifier)obj).Id); }
    }

    public class AutomationProperty : AutomationIdentifier
    {
        internal AutomationProperty(int id, string name) : base(id, "AutomationElementIdentifiers." + name + "Property") { }
    }

    public class AutomationPattern : AutomationIdentifier
    {
        internal AutomationPattern(int id, string name) : base(id, name + "PatternIdentifiers.Pattern") { }
    }

    public class ControlType : AutomationIdentifier
    {
        private ControlType(int id, string name) : base(id, "ControlType." + name)
        {
            // This lower-cases the whole name, so CheckBox reads "checkbox" and MenuItem
            // "menuitem", where English Windows gives "check box" and "menu item".
            LocalizedControlType = name.ToLowerInvariant();
        }

        public string LocalizedControlType { get; }

        public static readonly ControlType Button = new ControlType(50000, "Button"), Calendar = new ControlType(50001, "Calendar"),
            CheckBox = new ControlType(50002, "CheckBox"), ComboBox = new ControlType(50003, "ComboBox"), Edit = new ControlType(50004, "Edit"),
            Hyperlink = new ControlType(50005, "Hyperlink"), Image = new ControlType(50006, "Image"), ListItem = new ControlType(50007, "ListItem"),
            List = new ControlType(50008, "List"), Menu = new ControlType(50009, "Menu"), MenuBar = new ControlType(50010, "MenuBar"),
            MenuItem = new ControlType(50011, "MenuItem"), ProgressBar = new ControlType(50012, "ProgressBar"),
            RadioButton = new ControlType(50013, "RadioButton"), ScrollBar = new ControlType(50014, "ScrollBar"), Slider = new ControlType(50015, "Slider"),
            Spinner = new ControlType(50016, "Spinner"), StatusBar = new ControlType(50017, "StatusBar"), Tab = new ControlType(50018, "Tab"),
            TabItem = new ControlType(50019, "TabItem"), Text = new ControlType(50020, "Text"), ToolBar = new ControlType(50021, "ToolBar"),
            ToolTip = new ControlType(50022, "ToolTip"), Tree = new ControlType(50023, "Tree"), TreeItem = new ControlType(50024, "TreeItem"),
            Custom = new ControlType(50025, "Custom"), Group = new ControlType(50026, "Group"), Thumb = new ControlType(50027, "Thumb"),
            DataGrid = new ControlType(50028, "DataGrid"), DataItem = new ControlType(50029, "DataItem"), Document = new ControlType(50030, "Document"),
            SplitButton = new ControlType(50031, "SplitButton"), Window = new ControlType(50032, "Window"), Pane = new ControlType(50033, "Pane"),
            Header = new ControlType(50034, "Header"), HeaderItem = new ControlType(50035, "HeaderItem"), Table = new ControlType(50036, "Table"),
            TitleBar = new ControlType(50037, "TitleBar"), Separator = new ControlType(50038, "Separator");
    }

    [Flags]
    public enum TreeScope { Element = 1, Children = 2, Descendants = 4, Subtree = 7, Parent = 8, Ancestors = 16 }

    public class ElementNotAvailableException : InvalidOperationException { }

    public class ElementNotEnabledException : InvalidOperationException { }

    public abstract class Condition
    {
        internal abstract bool Matches(AutomationElement element);
    }

    public class PropertyCondition : Condition
    {
        private readonly AutomationProperty m_Property;
        private readonly object m_Value;

        public PropertyCondition(AutomationProperty property, object value)
        {
            m_Property = property;
            m_Value = value;
        }

        internal override bool Matches(AutomationElement element) { return Equals(element.GetCurrentPropertyValue(m_Property), m_Value); }
    }

    public class AndCondition : Condition
    {
        private readonly Condition[] m_Conditions;

        /// <summary>
        /// Any number of conditions is taken, even none, and an empty list then matches every
        /// element; UI Automation's AndCondition throws ArgumentException for fewer than two.
        /// </summary>
        public AndCondition(params Condition[] conditions) { m_Conditions = conditions; }

        internal override bool Matches(AutomationElement element) { return m_Conditions.All(c => c.Matches(element)); }
    }

    /// <summary>
    /// The control view: children that the application has not made yet (those of a control never
    /// expanded, virtualized items not realized) are not in it.
    /// </summary>
    public sealed class TreeWalker
    {
        public static readonly TreeWalker ControlViewWalker = new TreeWalker();

        private TreeWalker() { }

        public AutomationElement GetFirstChild(AutomationElement element) { return element.ViewChildren.FirstOrDefault(); }
        /// <summary>
        /// A window opened here has no parent, so this gives null, where UI Automation gives the
        /// desktop's root element for a top-level window.
        /// </summary>
        public AutomationElement GetParent(AutomationElement element) { return element.ParentElement; }

        public AutomationElement GetNextSibling(AutomationElement element)
        {
            if (element.ParentElement == null) return null;
            return element.ParentElement.ViewChildren.SkipWhile(e => e != element).Skip(1).FirstOrDefault();
        }
    }

    public struct AutomationElementInformation
    {
        private readonly AutomationElement m_Element;

        internal AutomationElementInformation(AutomationElement element) { m_Element = element; }

        private object Get(AutomationProperty property) { return m_Element.GetCurrentPropertyValue(property); }

        public string Name { get { return (string)Get(AutomationElement.NameProperty); } }
        public string ClassName { get { return (string)Get(AutomationElement.ClassNameProperty); } }
        public string AutomationId { get { return (string)Get(AutomationElement.AutomationIdProperty); } }
        public ControlType ControlType { get { return (ControlType)Get(AutomationElement.ControlTypeProperty); } }
        public string LocalizedControlType { get { return ControlType.LocalizedControlType; } }
        public bool IsOffscreen { get { return (bool)Get(AutomationElement.IsOffscreenProperty); } }
        public bool IsEnabled { get { return (bool)Get(AutomationElement.IsEnabledProperty); } }
        public Rect BoundingRectangle { get { return (Rect)Get(AutomationElement.BoundingRectangleProperty); } }
    }

    public sealed class AutomationElement
    {
        public static readonly AutomationProperty BoundingRectangleProperty = new AutomationProperty(30001, "BoundingRectangle"),
            ControlTypeProperty = new AutomationProperty(30003, "ControlType"), NameProperty = new AutomationProperty(30005, "Name"),
            IsEnabledProperty = new AutomationProperty(30010, "IsEnabled"), AutomationIdProperty = new AutomationProperty(30011, "AutomationId"),
            ClassNameProperty = new AutomationProperty(30012, "ClassName"), IsOffscreenProperty = new AutomationProperty(30022, "IsOffscreen");

        private static readonly Dictionary<AutomationProperty, object> s_Defaults = new Dictionary<AutomationProperty, object>
        {
            { BoundingRectangleProperty, Rect.Empty }, { ControlTypeProperty, ControlType.Custom }, { NameProperty, "" },
            { IsEnabledProperty, true }, { AutomationIdProperty, "" }, { ClassNameProperty, "" }, { IsOffscreenProperty, false },
        };
        private static readonly List<KeyValuePair<IntPtr, AutomationElement>> s_Windows = new List<KeyValuePair<IntPtr, AutomationElement>>();
        private static long s_LastHandle = 0x10000;

        private readonly Dictionary<AutomationProperty, object> m_Properties = new Dictionary<AutomationProperty, object>();
        private readonly List<BasePattern> m_Patterns = new List<BasePattern>();
        private readonly List<AutomationElement> m_Children = new List<AutomationElement>();

        [DllImport("user32.dll")]
        private static extern void StandInSetWindowClass(IntPtr hwnd, string className);

        #region The target application's side

        public AutomationElement(ControlType controlType, string name = "")
        {
            Set(ControlTypeProperty, controlType).Set(NameProperty, name);
        }

        public AutomationElement Set(AutomationProperty property, object value)
        {
            m_Properties[property] = value;
            return this;
        }

        public AutomationElement With(params BasePattern[] patterns)
        {
            foreach (BasePattern pattern in patterns)
            {
                pattern.Element = this;
                m_Patterns.Add(pattern);
            }
            return this;
        }

        public AutomationElement Add(params AutomationElement[] children)
        {
            foreach (AutomationElement child in children)
            {
                child.ParentElement = this;
                m_Children.Add(child);
            }
            return this;
        }

        /// <summary>
        /// Takes the element out of its window: later calls on it throw ElementNotAvailableException.
        /// </summary>
        public void Remove()
        {
            if (ParentElement != null) ParentElement.m_Children.Remove(this);
            ParentElement = null;
            foreach (var window in s_Windows.Where(w => w.Value == this).ToList())
            {
                s_Windows.Remove(window);
                StandInSetWindowClass(window.Key, null);
            }
        }

        /// <summary>
        /// Shows this element as a top-level window and returns its new handle.
        /// </summary>
        public IntPtr Open()
        {
            IntPtr hwnd = new IntPtr(s_LastHandle += 0x10);
            s_Windows.Add(new KeyValuePair<IntPtr, AutomationElement>(hwnd, this));
            StandInSetWindowClass(hwnd, Current.ClassName);
            return hwnd;
        }

        #endregion

        internal AutomationElement ParentElement { get; private set; }

        internal T Pattern<T>() where T : BasePattern { return m_Patterns.OfType<T>().FirstOrDefault(); }

        internal IEnumerable<AutomationElement> AllChildren { get { return m_Children; } }

        internal IEnumerable<AutomationElement> AllDescendants { get { return m_Children.SelectMany(c => new[] { c }.Concat(c.AllDescendants)); } }

        internal IEnumerable<AutomationElement> ViewChildren
        {
            get
            {
                var expandCollapse = Pattern<ExpandCollapsePattern>();
                if (expandCollapse != null && !expandCollapse.Realized) return Enumerable.Empty<AutomationElement>();
                return m_Children.Where(c => c.Pattern<VirtualizedItemPattern>() == null || c.Pattern<VirtualizedItemPattern>().Realized).ToList();
            }
        }

        internal T Ancestor<T>() where T : BasePattern
        {
            for (var e = ParentElement; e != null; e = e.ParentElement)
                if (e.Pattern<T>() != null) return e.Pattern<T>();
            return null;
        }

        internal bool IsAvailable
        {
            get
            {
                var root = this;
                while (root.ParentElement != null) root = root.ParentElement;
                return s_Windows.Any(w => w.Value == root);
            }
        }

        public AutomationElementInformation Current { get { return new AutomationElementInformation(this); } }

        public object GetCurrentPropertyValue(AutomationProperty property)
        {
            if (!IsAvailable) throw new ElementNotAvailableException();
            object value;
            return m_Properties.TryGetValue(property, out value) || s_Defaults.TryGetValue(property, out value) ? value : null;
        }

        public AutomationPattern[] GetSupportedPatterns() { return m_Patterns.SelectMany(p => p.Answers).ToArray(); }

        public bool TryGetCurrentPattern(AutomationPattern pattern, out object patternObject)
        {
            patternObject = m_Patterns.FirstOrDefault(p => p.Answers.Contains(pattern));
            return patternObject != null;
        }

        public object GetCurrentPattern(AutomationPattern pattern)
        {
            object patternObject;
            if (!TryGetCurrentPattern(pattern, out patternObject)) throw new InvalidOperationException();
            return patternObject;
        }

        public AutomationElement FindFirst(TreeScope scope, Condition condition)
        {
            if (!IsAvailable) throw new ElementNotAvailableException();
            var candidates = new List<AutomationElement>();
            if (scope.HasFlag(TreeScope.Element)) candidates.Add(this);
            // The Parent and Ancestors flags are ignored, so a scope of only those finds nothing
            // and gives null; UI Automation's FindFirst throws ArgumentException for them.
            if (scope.HasFlag(TreeScope.Descendants)) candidates.AddRange(ViewDescendants(this));
            else if (scope.HasFlag(TreeScope.Children)) candidates.AddRange(ViewChildren);
            return candidates.FirstOrDefault(condition.Matches);
        }

        private static IEnumerable<AutomationElement> ViewDescendants(AutomationElement element)
        {
            return element.ViewChildren.SelectMany(c => new[] { c }.Concat(ViewDescendants(c)));
        }

        public static AutomationElement FromHandle(IntPtr hwnd)
        {
            var window = s_Windows.FirstOrDefault(w => w.Key == hwnd).Value;
            // IntPtr.Zero also throws ElementNotAvailableException here, where UI Automation's
            // FromHandle throws ArgumentException for it.
            if (window == null) throw new ElementNotAvailableException();
            return window;
        }

        /// <summary>
        /// The deepest element under the point, in the window opened last that holds it.
        /// </summary>
        public static AutomationElement FromPoint(Point pt)
        {
            var element = s_Windows.Select(w => w.Value).LastOrDefault(w => w.Current.BoundingRectangle.Contains(pt));
            // With no window at the point this throws, where on Windows the desktop lies under any
            // such point and FromPoint returns an element of it.
            if (element == null) throw new ElementNotAvailableException();
            for (var child = element; child != null; child = element.ViewChildren.LastOrDefault(c => c.Current.BoundingRectangle.Contains(pt)))
                element = child;
            return element;
        }
    }
}
