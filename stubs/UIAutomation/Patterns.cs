// Stand-in for UI Automation's control patterns (see Automation.cs). Each pattern keeps the
// state that the application gave it, and its methods change that state as the real control
// would; a call on an element gone from its window throws ElementNotAvailableException, an
// action on a control that is not enabled ElementNotEnabledException.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation.Text;

namespace System.Windows.Automation
{
    /// <summary>
    /// A pattern does nothing until With attaches it to an element; until then every availability
    /// check throws ElementNotAvailableException. Items find their container (the selection
    /// container, grid or scroll container) by climbing the element's parents. Containers find
    /// their items by searching all descendants, unrealized ones included, and keep those that
    /// point back to them. Counts such as a grid's rows and columns are worked out from the cells
    /// each time they are read.
    /// </summary>
    public enum ExpandCollapseState { Collapsed, Expanded, PartiallyExpanded, LeafNode }
    public enum ToggleState { Off, On, Indeterminate }
    public enum ScrollAmount { LargeDecrement, SmallDecrement, NoAmount, LargeIncrement, SmallIncrement }
    public enum DockPosition { Top, Left, Bottom, Right, Fill, None }
    public enum RowOrColumnMajor { RowMajor, ColumnMajor, Indeterminate }
    public enum WindowVisualState { Normal, Maximized, Minimized }
    public enum WindowInteractionState { Running, Closing, ReadyForUserInteraction, BlockedByModalWindow, NotResponding }
    public enum SupportedTextSelection { None, Single, Multiple }
    [Flags]
    public enum SynchronizedInputType { KeyUp = 1, KeyDown = 2, LeftMouseUp = 4, LeftMouseDown = 8, RightMouseUp = 16, RightMouseDown = 32 }

    public abstract class BasePattern
    {
        internal AutomationElement Element;

        internal abstract AutomationPattern[] Answers { get; }

        internal void Alive()
        {
            if (Element == null || !Element.IsAvailable) throw new ElementNotAvailableException();
        }

        internal void Enabled()
        {
            Alive();
            if (!Element.Current.IsEnabled) throw new ElementNotEnabledException();
        }

        internal static void Require(bool condition)
        {
            if (!condition) throw new InvalidOperationException();
        }
    }

    public class InvokePattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10000, "Invoke");
        private readonly Action m_Handler;

        /// <param name="handler">What the application does when the control is invoked.</param>
        public InvokePattern(Action handler) { m_Handler = handler; }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public void Invoke()
        {
            Enabled();
            m_Handler();
        }
    }

    public class SelectionPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10001, "Selection");
        private readonly bool m_CanSelectMultiple, m_IsSelectionRequired;

        public SelectionPattern(bool canSelectMultiple = false, bool isSelectionRequired = false)
        {
            m_CanSelectMultiple = canSelectMultiple;
            m_IsSelectionRequired = isSelectionRequired;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        internal IEnumerable<SelectionItemPattern> Items
        {
            get { return Element.AllDescendants.Select(e => e.Pattern<SelectionItemPattern>()).Where(i => i != null && i.Container == this); }
        }

        public SelectionPatternInformation Current { get { Alive(); return new SelectionPatternInformation(this); } }

        public struct SelectionPatternInformation
        {
            private readonly SelectionPattern m_Pattern;
            internal SelectionPatternInformation(SelectionPattern pattern) { m_Pattern = pattern; }
            public bool CanSelectMultiple { get { return m_Pattern.m_CanSelectMultiple; } }
            public bool IsSelectionRequired { get { return m_Pattern.m_IsSelectionRequired; } }
            public AutomationElement[] GetSelection() { return m_Pattern.Items.Where(i => i.m_IsSelected).Select(i => i.Element).ToArray(); }
        }
    }

    public class SelectionItemPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10010, "SelectionItem");
        internal bool m_IsSelected;

        public SelectionItemPattern(bool isSelected = false) { m_IsSelected = isSelected; }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        internal SelectionPattern Container { get { return Element.Ancestor<SelectionPattern>(); } }

        private IEnumerable<SelectionItemPattern> Others { get { return Container == null ? Enumerable.Empty<SelectionItemPattern>() : Container.Items.Where(i => i != this); } }

        public SelectionItemPatternInformation Current { get { Alive(); return new SelectionItemPatternInformation(this); } }

        /// <summary>Replaces the container's selection with this item.</summary>
        public void Select()
        {
            Enabled();
            foreach (var other in Others) other.m_IsSelected = false;
            m_IsSelected = true;
        }

        public void AddToSelection()
        {
            Enabled();
            Require(m_IsSelected || Container == null || Container.Current.CanSelectMultiple || !Others.Any(o => o.m_IsSelected));
            m_IsSelected = true;
        }

        public void RemoveFromSelection()
        {
            Enabled();
            Require(!m_IsSelected || Container == null || !Container.Current.IsSelectionRequired || Others.Any(o => o.m_IsSelected));
            m_IsSelected = false;
        }

        public struct SelectionItemPatternInformation
        {
            private readonly SelectionItemPattern m_Pattern;
            internal SelectionItemPatternInformation(SelectionItemPattern pattern) { m_Pattern = pattern; }
            public bool IsSelected { get { return m_Pattern.m_IsSelected; } }
            public AutomationElement SelectionContainer { get { return m_Pattern.Container == null ? null : m_Pattern.Container.Element; } }
        }
    }

    public class ValuePattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10002, "Value");
        private string m_Value;
        private readonly bool m_IsReadOnly;

        public ValuePattern(string value, bool isReadOnly = false)
        {
            m_Value = value;
            m_IsReadOnly = isReadOnly;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public ValuePatternInformation Current { get { Alive(); return new ValuePatternInformation(m_Value, m_IsReadOnly); } }

        public void SetValue(string value)
        {
            Enabled();
            Require(!m_IsReadOnly);
            // A null value is stored as it is, where UI Automation's SetValue throws
            // ArgumentNullException for null.
            m_Value = value;
        }

        public struct ValuePatternInformation
        {
            internal ValuePatternInformation(string value, bool isReadOnly) { Value = value; IsReadOnly = isReadOnly; }
            public string Value { get; }
            public bool IsReadOnly { get; }
        }
    }

    public class RangeValuePattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10003, "RangeValue");
        private double m_Value;
        private readonly double m_Minimum, m_Maximum, m_SmallChange, m_LargeChange;
        private readonly bool m_IsReadOnly;

        public RangeValuePattern(double value, double minimum, double maximum, double smallChange = 1, double largeChange = 10, bool isReadOnly = false)
        {
            m_Value = value;
            m_Minimum = minimum;
            m_Maximum = maximum;
            m_SmallChange = smallChange;
            m_LargeChange = largeChange;
            m_IsReadOnly = isReadOnly;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public RangeValuePatternInformation Current { get { Alive(); return new RangeValuePatternInformation(this); } }

        public void SetValue(double value)
        {
            Enabled();
            Require(!m_IsReadOnly);
            if (value < m_Minimum || value > m_Maximum) throw new ArgumentOutOfRangeException(nameof(value));
            m_Value = value;
        }

        public struct RangeValuePatternInformation
        {
            private readonly RangeValuePattern m_Pattern;
            internal RangeValuePatternInformation(RangeValuePattern pattern) { m_Pattern = pattern; }
            public double Value { get { return m_Pattern.m_Value; } }
            public double Minimum { get { return m_Pattern.m_Minimum; } }
            public double Maximum { get { return m_Pattern.m_Maximum; } }
            public double SmallChange { get { return m_Pattern.m_SmallChange; } }
            public double LargeChange { get { return m_Pattern.m_LargeChange; } }
            public bool IsReadOnly { get { return m_Pattern.m_IsReadOnly; } }
        }
    }

    /// <summary>
    /// Positions are percentages; an axis whose view shows all of the content (view size 100)
    /// cannot scroll and reports NoScroll. A large step moves one view, a small one a tenth of it.
    /// </summary>
    public class ScrollPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10004, "Scroll");
        public const double NoScroll = -1;
        private readonly double[] m_Percent = new double[2], m_ViewSize = new double[2];

        public ScrollPattern(double horizontalViewSize, double verticalViewSize)
        {
            m_ViewSize[0] = horizontalViewSize;
            m_ViewSize[1] = verticalViewSize;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        private bool Scrollable(int axis) { return m_ViewSize[axis] < 100; }

        public ScrollPatternInformation Current { get { Alive(); return new ScrollPatternInformation(this); } }

        public void SetScrollPercent(double horizontalPercent, double verticalPercent)
        {
            Enabled();
            var percents = new[] { horizontalPercent, verticalPercent };
            for (int axis = 0; axis < 2; axis++)
            {
                if (percents[axis] == NoScroll) continue;
                Require(Scrollable(axis));
                if (percents[axis] < 0 || percents[axis] > 100) throw new ArgumentOutOfRangeException();
            }
            for (int axis = 0; axis < 2; axis++)
                if (percents[axis] != NoScroll) m_Percent[axis] = percents[axis];
        }

        public void Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount)
        {
            Enabled();
            var amounts = new[] { horizontalAmount, verticalAmount };
            for (int axis = 0; axis < 2; axis++)
                Require(amounts[axis] == ScrollAmount.NoAmount || Scrollable(axis));
            for (int axis = 0; axis < 2; axis++)
            {
                double step = amounts[axis] == ScrollAmount.LargeIncrement || amounts[axis] == ScrollAmount.LargeDecrement ? m_ViewSize[axis] : m_ViewSize[axis] / 10;
                int sign = amounts[axis] == ScrollAmount.NoAmount ? 0 : amounts[axis] >= ScrollAmount.LargeIncrement ? 1 : -1;
                m_Percent[axis] = Math.Max(0, Math.Min(100, m_Percent[axis] + sign * step));
            }
        }

        public void ScrollHorizontal(ScrollAmount amount) { Scroll(amount, ScrollAmount.NoAmount); }
        public void ScrollVertical(ScrollAmount amount) { Scroll(ScrollAmount.NoAmount, amount); }

        /// <summary>Scrolls so that the child holding the item is in view, as ScrollItemPattern asks.</summary>
        internal void Show(AutomationElement item)
        {
            var children = Element.AllChildren.ToList();
            int index = children.FindIndex(c => c == item || c.AllDescendants.Contains(item));
            if (Scrollable(1) && children.Count > 1) m_Percent[1] = 100.0 * index / (children.Count - 1);
            item.Set(AutomationElement.IsOffscreenProperty, false);
        }

        public struct ScrollPatternInformation
        {
            private readonly ScrollPattern m_Pattern;
            internal ScrollPatternInformation(ScrollPattern pattern) { m_Pattern = pattern; }
            public bool HorizontallyScrollable { get { return m_Pattern.Scrollable(0); } }
            public bool VerticallyScrollable { get { return m_Pattern.Scrollable(1); } }
            public double HorizontalScrollPercent { get { return HorizontallyScrollable ? m_Pattern.m_Percent[0] : NoScroll; } }
            public double VerticalScrollPercent { get { return VerticallyScrollable ? m_Pattern.m_Percent[1] : NoScroll; } }
            public double HorizontalViewSize { get { return m_Pattern.m_ViewSize[0]; } }
            public double VerticalViewSize { get { return m_Pattern.m_ViewSize[1]; } }
        }
    }

    public class ScrollItemPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10017, "ScrollItem");

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public void ScrollIntoView()
        {
            Enabled();
            var container = Element.Ancestor<ScrollPattern>();
            Require(container != null);
            container.Show(Element);
        }
    }

    /// <summary>
    /// Children that the application makes when the control is first opened are not in the
    /// control view until it has been expanded once.
    /// </summary>
    public class ExpandCollapsePattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10005, "ExpandCollapse");
        private ExpandCollapseState m_State;

        public ExpandCollapsePattern(ExpandCollapseState state)
        {
            m_State = state;
            Realized = state != ExpandCollapseState.Collapsed;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        internal bool Realized { get; private set; }

        public ExpandCollapsePatternInformation Current { get { Alive(); return new ExpandCollapsePatternInformation(m_State); } }

        public void Expand() { Change(ExpandCollapseState.Expanded); }
        public void Collapse() { Change(ExpandCollapseState.Collapsed); }

        private void Change(ExpandCollapseState state)
        {
            Enabled();
            Require(m_State != ExpandCollapseState.LeafNode);
            m_State = state;
            Realized |= state == ExpandCollapseState.Expanded;
        }

        public struct ExpandCollapsePatternInformation
        {
            internal ExpandCollapsePatternInformation(ExpandCollapseState state) { ExpandCollapseState = state; }
            public ExpandCollapseState ExpandCollapseState { get; }
        }
    }

    /// <summary>Its cells are the descendants whose GridItem (or TableItem) pattern names this grid.</summary>
    public class GridPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10006, "Grid");

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        internal IEnumerable<GridItemPattern> Cells
        {
            get { return Element.AllDescendants.Select(e => e.Pattern<GridItemPattern>()).Where(c => c != null && c.Grid == this); }
        }

        internal int RowCount { get { return Cells.Select(c => c.m_Row + c.m_RowSpan).DefaultIfEmpty(0).Max(); } }
        internal int ColumnCount { get { return Cells.Select(c => c.m_Column + c.m_ColumnSpan).DefaultIfEmpty(0).Max(); } }

        public GridPatternInformation Current { get { Alive(); return new GridPatternInformation(this); } }

        public AutomationElement GetItem(int row, int column)
        {
            Alive();
            if (row < 0 || row >= RowCount || column < 0 || column >= ColumnCount) throw new ArgumentOutOfRangeException();
            var cell = Cells.FirstOrDefault(c => row >= c.m_Row && row < c.m_Row + c.m_RowSpan && column >= c.m_Column && column < c.m_Column + c.m_ColumnSpan);
            return cell == null ? null : cell.Element;
        }

        public struct GridPatternInformation
        {
            private readonly GridPattern m_Pattern;
            internal GridPatternInformation(GridPattern pattern) { m_Pattern = pattern; }
            public int RowCount { get { return m_Pattern.RowCount; } }
            public int ColumnCount { get { return m_Pattern.ColumnCount; } }
        }
    }

    public class GridItemPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10007, "GridItem");
        internal readonly int m_Row, m_Column, m_RowSpan, m_ColumnSpan;

        public GridItemPattern(int row, int column, int rowSpan = 1, int columnSpan = 1)
        {
            m_Row = row;
            m_Column = column;
            m_RowSpan = rowSpan;
            m_ColumnSpan = columnSpan;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        internal GridPattern Grid { get { return Element.Ancestor<GridPattern>(); } }

        public GridItemPatternInformation Current { get { Alive(); return new GridItemPatternInformation(this); } }

        public struct GridItemPatternInformation
        {
            private readonly GridItemPattern m_Pattern;
            internal GridItemPatternInformation(GridItemPattern pattern) { m_Pattern = pattern; }
            public int Row { get { return m_Pattern.m_Row; } }
            public int Column { get { return m_Pattern.m_Column; } }
            public int RowSpan { get { return m_Pattern.m_RowSpan; } }
            public int ColumnSpan { get { return m_Pattern.m_ColumnSpan; } }
            public AutomationElement ContainingGrid { get { return m_Pattern.Grid == null ? null : m_Pattern.Grid.Element; } }
        }
    }

    /// <summary>
    /// A grid whose column headers are the header items of its Header children and whose row
    /// headers are the first header item of each other child (row).
    /// </summary>
    public class TablePattern : GridPattern
    {
        public static new readonly AutomationPattern Pattern = new AutomationPattern(10012, "Table");
        private readonly RowOrColumnMajor m_Major;

        public TablePattern(RowOrColumnMajor rowOrColumnMajor = RowOrColumnMajor.RowMajor) { m_Major = rowOrColumnMajor; }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern, GridPattern.Pattern }; } }

        private IEnumerable<AutomationElement> Headers(bool columns)
        {
            return Element.AllChildren.Where(c => (c.Current.ControlType == ControlType.Header) == columns)
                .SelectMany(c => c.AllChildren.Where(h => h.Current.ControlType == ControlType.HeaderItem).Take(columns ? int.MaxValue : 1));
        }

        internal AutomationElement[] ColumnHeaders { get { return Headers(true).ToArray(); } }
        internal AutomationElement[] RowHeaders { get { return Headers(false).ToArray(); } }

        public new TablePatternInformation Current { get { Alive(); return new TablePatternInformation(this); } }

        public struct TablePatternInformation
        {
            private readonly TablePattern m_Pattern;
            internal TablePatternInformation(TablePattern pattern) { m_Pattern = pattern; }
            public int RowCount { get { return m_Pattern.RowCount; } }
            public int ColumnCount { get { return m_Pattern.ColumnCount; } }
            public RowOrColumnMajor RowOrColumnMajor { get { return m_Pattern.m_Major; } }
            public AutomationElement[] GetColumnHeaders() { return m_Pattern.ColumnHeaders; }
            public AutomationElement[] GetRowHeaders() { return m_Pattern.RowHeaders; }
        }
    }

    public class TableItemPattern : GridItemPattern
    {
        public static new readonly AutomationPattern Pattern = new AutomationPattern(10013, "TableItem");

        public TableItemPattern(int row, int column, int rowSpan = 1, int columnSpan = 1) : base(row, column, rowSpan, columnSpan) { }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern, GridItemPattern.Pattern }; } }

        public new TableItemPatternInformation Current { get { Alive(); return new TableItemPatternInformation(this); } }

        public struct TableItemPatternInformation
        {
            private readonly TableItemPattern m_Pattern;
            internal TableItemPatternInformation(TableItemPattern pattern) { m_Pattern = pattern; }
            private TablePattern Table { get { return m_Pattern.Grid as TablePattern; } }
            public int Row { get { return m_Pattern.m_Row; } }
            public int Column { get { return m_Pattern.m_Column; } }
            public int RowSpan { get { return m_Pattern.m_RowSpan; } }
            public int ColumnSpan { get { return m_Pattern.m_ColumnSpan; } }
            public AutomationElement ContainingGrid { get { return Table == null ? null : Table.Element; } }
            public AutomationElement[] GetRowHeaderItems() { return Table == null ? new AutomationElement[0] : Table.RowHeaders.Skip(Row).Take(RowSpan).ToArray(); }
            public AutomationElement[] GetColumnHeaderItems() { return Table == null ? new AutomationElement[0] : Table.ColumnHeaders.Skip(Column).Take(ColumnSpan).ToArray(); }
        }
    }

    public class TogglePattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10015, "Toggle");
        private ToggleState m_State;
        private readonly bool m_ThreeState;

        public TogglePattern(ToggleState state, bool threeState = false)
        {
            m_State = state;
            m_ThreeState = threeState;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public TogglePatternInformation Current { get { Alive(); return new TogglePatternInformation(m_State); } }

        /// <summary>Off, On, then Indeterminate when the control has three states, then Off again.</summary>
        public void Toggle()
        {
            Enabled();
            m_State = m_State == ToggleState.Off ? ToggleState.On : m_State == ToggleState.On && m_ThreeState ? ToggleState.Indeterminate : ToggleState.Off;
        }

        public struct TogglePatternInformation
        {
            internal TogglePatternInformation(ToggleState state) { ToggleState = state; }
            public ToggleState ToggleState { get; }
        }
    }

    public class DockPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10011, "Dock");
        private DockPosition m_Position;

        public DockPattern(DockPosition position) { m_Position = position; }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public DockPatternInformation Current { get { Alive(); return new DockPatternInformation(m_Position); } }

        public void SetDockPosition(DockPosition dockPosition)
        {
            Enabled();
            m_Position = dockPosition;
        }

        public struct DockPatternInformation
        {
            internal DockPatternInformation(DockPosition position) { DockPosition = position; }
            public DockPosition DockPosition { get; }
        }
    }

    /// <summary>The views' ids are their positions in the list of names.</summary>
    public class MultipleViewPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10008, "MultipleView");
        private readonly string[] m_ViewNames;
        private int m_CurrentView;

        public MultipleViewPattern(int currentView, params string[] viewNames)
        {
            m_CurrentView = currentView;
            m_ViewNames = viewNames;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public MultipleViewPatternInformation Current { get { Alive(); return new MultipleViewPatternInformation(this); } }

        public string GetViewName(int viewId)
        {
            Alive();
            if (viewId < 0 || viewId >= m_ViewNames.Length) throw new ArgumentException(nameof(viewId));
            return m_ViewNames[viewId];
        }

        public void SetCurrentView(int viewId)
        {
            GetViewName(viewId);
            Enabled();
            m_CurrentView = viewId;
        }

        public struct MultipleViewPatternInformation
        {
            private readonly MultipleViewPattern m_Pattern;
            internal MultipleViewPatternInformation(MultipleViewPattern pattern) { m_Pattern = pattern; }
            public int CurrentView { get { return m_Pattern.m_CurrentView; } }
            public int[] GetSupportedViews() { return Enumerable.Range(0, m_Pattern.m_ViewNames.Length).ToArray(); }
        }
    }

    /// <summary>Moving and resizing change the element's bounding rectangle.</summary>
    public class TransformPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10016, "Transform");
        private readonly bool m_CanMove, m_CanResize, m_CanRotate;

        public TransformPattern(bool canMove, bool canResize, bool canRotate)
        {
            m_CanMove = canMove;
            m_CanResize = canResize;
            m_CanRotate = canRotate;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        /// <summary>The application's own angle, in degrees; UI Automation offers no way to read it.</summary>
        public double Rotation { get; private set; }

        public TransformPatternInformation Current { get { Alive(); return new TransformPatternInformation(this); } }

        public void Move(double x, double y)
        {
            Enabled();
            Require(m_CanMove);
            Rect bounds = Element.Current.BoundingRectangle;
            Element.Set(AutomationElement.BoundingRectangleProperty, new Rect(x, y, bounds.Width, bounds.Height));
        }

        public void Resize(double width, double height)
        {
            Enabled();
            Require(m_CanResize);
            Rect bounds = Element.Current.BoundingRectangle;
            Element.Set(AutomationElement.BoundingRectangleProperty, new Rect(bounds.X, bounds.Y, width, height));
        }

        public void Rotate(double degrees)
        {
            Enabled();
            Require(m_CanRotate);
            Rotation = (Rotation + degrees) % 360;
        }

        public struct TransformPatternInformation
        {
            private readonly TransformPattern m_Pattern;
            internal TransformPatternInformation(TransformPattern pattern) { m_Pattern = pattern; }
            public bool CanMove { get { return m_Pattern.m_CanMove; } }
            public bool CanResize { get { return m_Pattern.m_CanResize; } }
            public bool CanRotate { get { return m_Pattern.m_CanRotate; } }
        }
    }

    public class WindowPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10009, "Window");
        private readonly bool m_CanMaximize, m_CanMinimize, m_IsModal, m_IsTopmost;
        private WindowVisualState m_VisualState;
        private WindowInteractionState m_InteractionState;

        public WindowPattern(bool canMaximize, bool canMinimize, bool isModal, bool isTopmost, WindowInteractionState interactionState = WindowInteractionState.ReadyForUserInteraction)
        {
            m_CanMaximize = canMaximize;
            m_CanMinimize = canMinimize;
            m_IsModal = isModal;
            m_IsTopmost = isTopmost;
            m_InteractionState = interactionState;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public WindowPatternInformation Current { get { Alive(); return new WindowPatternInformation(this); } }

        public void SetWindowVisualState(WindowVisualState state)
        {
            Enabled();
            Require((state != WindowVisualState.Maximized || m_CanMaximize) && (state != WindowVisualState.Minimized || m_CanMinimize));
            m_VisualState = state;
        }

        /// <summary>True when the window is ready for input; the stand-in has no message loop to wait on.</summary>
        public bool WaitForInputIdle(int milliseconds)
        {
            Alive();
            // The timeout is ignored and the answer comes at once, where UI Automation's
            // WaitForInputIdle waits up to that many milliseconds for the window to go idle.
            return m_InteractionState == WindowInteractionState.ReadyForUserInteraction;
        }

        /// <summary>Closes the window: it leaves its handle, and its elements are no longer available.</summary>
        public void Close()
        {
            Alive();
            m_InteractionState = WindowInteractionState.Closing;
            Element.Remove();
        }

        public struct WindowPatternInformation
        {
            private readonly WindowPattern m_Pattern;
            internal WindowPatternInformation(WindowPattern pattern) { m_Pattern = pattern; }
            public bool CanMaximize { get { return m_Pattern.m_CanMaximize; } }
            public bool CanMinimize { get { return m_Pattern.m_CanMinimize; } }
            public bool IsModal { get { return m_Pattern.m_IsModal; } }
            public bool IsTopmost { get { return m_Pattern.m_IsTopmost; } }
            public WindowVisualState WindowVisualState { get { return m_Pattern.m_VisualState; } }
            public WindowInteractionState WindowInteractionState { get { return m_Pattern.m_InteractionState; } }
        }
    }

    /// <summary>Finds among all of the container's items, those not realized included.</summary>
    public class ItemContainerPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10019, "ItemContainer");

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        public AutomationElement FindItemByProperty(AutomationElement startAfter, AutomationProperty property, object value)
        {
            Alive();
            var items = Element.AllChildren.ToList();
            int start = startAfter == null ? 0 : items.IndexOf(startAfter) + 1;
            Require(start > 0 || startAfter == null);
            return items.Skip(start).FirstOrDefault(i => property == null || Equals(i.GetCurrentPropertyValue(property), value));
        }
    }

    /// <summary>A virtualized item is out of the control view until it is realized.</summary>
    public class VirtualizedItemPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10020, "VirtualizedItem");

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        internal bool Realized { get; private set; }

        public void Realize()
        {
            Alive();
            Realized = true;
        }
    }

    public class SynchronizedInputPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10021, "SynchronizedInput");

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        /// <summary>The input the element listens for, as the application sees it; null when it does not listen.</summary>
        public SynchronizedInputType? ListeningFor { get; private set; }

        public void StartListening(SynchronizedInputType inputType)
        {
            Enabled();
            Require(ListeningFor == null);
            ListeningFor = inputType;
        }

        public void Cancel()
        {
            Alive();
            ListeningFor = null;
        }
    }

    /// <summary>
    /// The document's text is the element's Value where it has one (an editable document), else
    /// the text that the application gave.
    /// </summary>
    public class TextPattern : BasePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10014, "Text");
        private readonly string m_Text;
        private readonly SupportedTextSelection m_SupportedSelection;
        internal TextPatternRange m_Selection;

        public TextPattern(string text, SupportedTextSelection supportedTextSelection = SupportedTextSelection.Single)
        {
            m_Text = text;
            m_SupportedSelection = supportedTextSelection;
        }

        internal override AutomationPattern[] Answers { get { return new[] { Pattern }; } }

        internal string Text
        {
            get
            {
                Alive();
                var value = Element.Pattern<ValuePattern>();
                return value == null ? m_Text : value.Current.Value;
            }
        }

        public TextPatternRange DocumentRange { get { return new TextPatternRange(this, 0, Text.Length); } }

        public SupportedTextSelection SupportedTextSelection { get { Alive(); return m_SupportedSelection; } }

        public TextPatternRange[] GetSelection()
        {
            Require(SupportedTextSelection != SupportedTextSelection.None);
            return m_Selection == null ? new TextPatternRange[0] : new[] { m_Selection };
        }

        public TextPatternRange[] GetVisibleRanges()
        {
            return Element.Current.IsOffscreen ? new TextPatternRange[0] : new[] { DocumentRange };
        }

        /// <summary>The range of the child's name within the text.</summary>
        public TextPatternRange RangeFromChild(AutomationElement childElement)
        {
            // A null child also ends here as InvalidOperationException, where UI Automation's
            // RangeFromChild throws ArgumentNullException.
            if (!Element.AllDescendants.Contains(childElement)) throw new InvalidOperationException();
            int start = Text.IndexOf(childElement.Current.Name, StringComparison.Ordinal);
            if (start < 0) throw new ArgumentException(nameof(childElement));
            return new TextPatternRange(this, start, start + childElement.Current.Name.Length);
        }

        /// <summary>The empty range at the character under the point, the text laid out on one line.</summary>
        public TextPatternRange RangeFromPoint(Point screenLocation)
        {
            Rect bounds = Element.Current.BoundingRectangle;
            if (!bounds.Contains(screenLocation)) throw new ArgumentException(nameof(screenLocation));
            int at = (int)Math.Round((screenLocation.X - bounds.X) / bounds.Width * Text.Length);
            return new TextPatternRange(this, at, at);
        }
    }
}

namespace System.Windows.Automation.Text
{
    public class TextPatternRange
    {
        private readonly TextPattern m_Pattern;
        private readonly int m_Start, m_End;

        internal TextPatternRange(TextPattern pattern, int start, int end)
        {
            m_Pattern = pattern;
            m_Start = start;
            m_End = end;
        }

        /// <param name="maxLength">The most characters to return; -1 for no limit.</param>
        public string GetText(int maxLength)
        {
            string text = m_Pattern.Text;
            int end = Math.Min(m_End, text.Length);
            int length = Math.Max(0, end - m_Start);
            // Any negative maxLength means no limit here, where UI Automation throws
            // ArgumentOutOfRangeException for values below -1.
            return text.Substring(Math.Min(m_Start, end), maxLength < 0 ? length : Math.Min(length, maxLength));
        }

        public void Select()
        {
            BasePattern.Require(m_Pattern.SupportedTextSelection != SupportedTextSelection.None);
            m_Pattern.m_Selection = this;
        }
    }
}
