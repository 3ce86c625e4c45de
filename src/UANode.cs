using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// A UI Automation element as a node; the base of every UI Automation node class. The
    /// patterns that the element supports are wrapped once, when the node is made.
    /// </summary>
    internal abstract class UANode : INode
    {
        /// <summary>
        /// Rule names that UAWindow.Find reads: the control type path, and which match to keep.
        /// </summary>
        public const string PathProperty = "Path";
        public const string OccurrenceProperty = "Occurrence";

        protected Dictionary<AAutomationPattern, object> m_Patterns = new Dictionary<AAutomationPattern, object>();
        private readonly UAWindow m_Window;

        public UANode(UAWindow window, AutomationElement ae, INode parent)
        {
            m_Window = window;
            AE = ae;
            Parent = parent;
            foreach (AutomationPattern pattern in Helpers.GetAllAutomationPatterns())
            {
                object patternObject;
                if (ae.TryGetCurrentPattern(pattern, out patternObject))
                {
                    // "InvokePatternIdentifiers.Pattern" is kept as Invoke, wrapped in InvokePatternPropertyObject.
                    string name = pattern.ProgrammaticName.Substring(0, pattern.ProgrammaticName.IndexOf("PatternIdentifiers"));
                    Type wrapper = Type.GetType(typeof(UANode).Namespace + "." + name + "PatternPropertyObject");
                    m_Patterns[(AAutomationPattern)Enum.Parse(typeof(AAutomationPattern), name)] = Activator.CreateInstance(wrapper, patternObject);
                }
            }
        }

        public AutomationElement AE { get; private set; }
        public INode Parent { get; private set; }
        public virtual IWindow Window { get { return m_Window; } }
        public virtual IEnumerable<INode> Children { get { return EnumerateChildren(m_Window, this); } }
        public virtual string Description { get { return AE.Current.LocalizedControlType; } }
        public string Name { get { return AE.Current.Name; } }
        public ControlType AControlType { get { return AE.Current.ControlType; } }
        public bool IsVisible { get { return !AE.Current.IsOffscreen; } }

        /// <summary>
        /// Makes the node class for the element.
        /// </summary>
        public static UANode Create(UAWindow window, AutomationElement ae, INode parent)
        {
            ControlType type = ae.Current.ControlType;
            AutomationElement parentElement = TreeWalker.ControlViewWalker.GetParent(ae);
            ControlType parentType = parentElement == null ? null : parentElement.Current.ControlType;

            // A DataGridView shows itself as a Table: its rows are the Table's Custom children, and
            // in a row, a DataItem is the row header and every other child a cell.
            if (parentType == ControlType.Table && type == ControlType.Custom)
                return new UADataGridViewRow(window, ae, parent);
            if (parentType == ControlType.Custom)
            {
                AutomationElement grandparent = TreeWalker.ControlViewWalker.GetParent(parentElement);
                if (grandparent != null && grandparent.Current.ControlType == ControlType.Table)
                    return type == ControlType.DataItem ? new UADataGridViewHeader(window, ae, parent) : (UANode)new UADataGridViewCell(window, ae, parent);
            }
            if (type == ControlType.Table) return new UADataGridView(window, ae, parent);

            // A writable Value pattern makes a data item, combo box or document editable; Invoke
            // makes a data item pressable. The patterns are read only for those types.
            object pattern;
            bool editable = (type == ControlType.DataItem || type == ControlType.ComboBox || type == ControlType.Document)
                && ae.TryGetCurrentPattern(ValuePattern.Pattern, out pattern) && !((ValuePattern)pattern).Current.IsReadOnly;
            if (type == ControlType.DataItem)
            {
                if (ae.TryGetCurrentPattern(InvokePattern.Pattern, out pattern))
                    return editable ? new UADataItemPressableEditable(window, ae, parent) : new UADataItemPressable(window, ae, parent);
                return editable ? new UADataItemEditable(window, ae, parent) : new UADataItem(window, ae, parent);
            }
            if (type == ControlType.ComboBox) return editable ? new UAComboBoxEditable(window, ae, parent) : new UAComboBox(window, ae, parent);
            if (type == ControlType.Document) return editable ? new UADocumentEditable(window, ae, parent) : new UADocument(window, ae, parent);

            // Every other control type has one class; those without one of their own (Text,
            // ToolBar, ToolTip, Thumb) are read as custom controls, whose text is their value or name.
            if (type == ControlType.Window) return new UAWindow(window, ae, parent);
            if (type == ControlType.TitleBar) return new UATitleBar(window, ae, parent);
            if (type == ControlType.Button) return new UAButton(window, ae, parent);
            if (type == ControlType.Calendar) return new UACalendar(window, ae, parent);
            if (type == ControlType.CheckBox) return new UACheckBox(window, ae, parent);
            if (type == ControlType.Edit) return new UAEdit(window, ae, parent);
            if (type == ControlType.Hyperlink) return new UAHyperlink(window, ae, parent);
            if (type == ControlType.Image) return new UAImage(window, ae, parent);
            if (type == ControlType.ListItem) return new UAListItem(window, ae, parent);
            if (type == ControlType.List) return new UAList(window, ae, parent);
            if (type == ControlType.Menu) return new UAMenu(window, ae, parent);
            if (type == ControlType.MenuBar) return new UAMenuBar(window, ae, parent);
            if (type == ControlType.MenuItem) return new UAMenuItem(window, ae, parent);
            if (type == ControlType.ProgressBar) return new UAProgressBar(window, ae, parent);
            if (type == ControlType.RadioButton) return new UARadioButton(window, ae, parent);
            if (type == ControlType.ScrollBar) return new UAScrollBar(window, ae, parent);
            if (type == ControlType.Slider) return new UASlider(window, ae, parent);
            if (type == ControlType.Spinner) return new UASpinner(window, ae, parent);
            if (type == ControlType.StatusBar) return new UAStatusBar(window, ae, parent);
            if (type == ControlType.Tab) return new UATab(window, ae, parent);
            if (type == ControlType.TabItem) return new UATabItem(window, ae, parent);
            if (type == ControlType.Tree) return new UATree(window, ae, parent);
            if (type == ControlType.TreeItem) return new UATreeItem(window, ae, parent);
            if (type == ControlType.Group) return new UAGroup(window, ae, parent);
            if (type == ControlType.DataGrid) return new UADataGrid(window, ae, parent);
            if (type == ControlType.SplitButton) return new UASplitButton(window, ae, parent);
            if (type == ControlType.Pane) return new UAPane(window, ae, parent);
            if (type == ControlType.Header) return new UAHeader(window, ae, parent);
            if (type == ControlType.HeaderItem) return new UAHeaderItem(window, ae, parent);
            if (type == ControlType.Separator) return new UASeparator(window, ae, parent);
            return new UACustom(window, ae, parent);
        }

        /// <summary>
        /// The element's children in the control view, each made into its node as it is reached.
        /// </summary>
        public static IEnumerable<INode> EnumerateChildren(UAWindow window, UANode parent)
        {
            for (AutomationElement child = TreeWalker.ControlViewWalker.GetFirstChild(parent.AE); child != null;
                 child = TreeWalker.ControlViewWalker.GetNextSibling(child))
            {
                yield return Create(window, child, parent);
            }
        }

        /// <summary>
        /// The Value pattern's value, else the RangeValue pattern's (a spinner or slider), else the name.
        /// </summary>
        protected virtual string GetValue()
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.Value))
                return ((ValuePatternPropertyObject)m_Patterns[AAutomationPattern.Value]).ValueProperty;
            if (m_Patterns.ContainsKey(AAutomationPattern.RangeValue))
                return ((RangeValuePatternPropertyObject)m_Patterns[AAutomationPattern.RangeValue]).ValueProperty.ToString();
            return Name;
        }

        protected virtual void SetValue(string value)
        {
            if (m_Patterns.ContainsKey(AAutomationPattern.Value))
                ((ValuePatternPropertyObject)m_Patterns[AAutomationPattern.Value]).ValueProperty = value;
            else if (m_Patterns.ContainsKey(AAutomationPattern.RangeValue))
                ((RangeValuePatternPropertyObject)m_Patterns[AAutomationPattern.RangeValue]).ValueProperty = double.Parse(value);
        }

        protected bool IsNodeSelected()
        {
            return m_Patterns.ContainsKey(AAutomationPattern.SelectionItem)
                && ((SelectionItemPatternPropertyObject)m_Patterns[AAutomationPattern.SelectionItem]).IsSelected;
        }

        protected bool IsNodeChecked()
        {
            return m_Patterns.ContainsKey(AAutomationPattern.Toggle)
                && ((TogglePatternPropertyObject)m_Patterns[AAutomationPattern.Toggle]).ToggleState == ToggleState.On;
        }

        /// <summary>
        /// Every rule but the path and occurrence must equal the node's property of that name, or
        /// where the node has none, the element's.
        /// </summary>
        public bool Matches(IEnumerable<PropertyMatchRule> rules)
        {
            foreach (PropertyMatchRule rule in rules)
            {
                if (rule.Name == PathProperty || rule.Name == OccurrenceProperty) continue;
                var property = GetType().GetProperties().FirstOrDefault(p => p.Name == rule.Name);
                object value = property != null ? property.GetValue(this) : typeof(AutomationElementInformation).GetProperty(rule.Name)?.GetValue(AE.Current);
                if (!string.Equals(value?.ToString(), rule.Value)) return false;
            }
            return true;
        }

        /// <summary>
        /// Searches the node's window; see UAWindow.Find.
        /// </summary>
        public virtual IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules, SearchDelegate searchDelegate, bool matchHidden)
        {
            return ((UANode)Window).Find(rules, searchDelegate, matchHidden);
        }
    }
}
