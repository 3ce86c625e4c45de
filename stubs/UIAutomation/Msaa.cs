// Stand-in for an application's Active Accessibility (MSAA) objects: Accessibility.IAccessible,
// which Mono's Accessibility.dll declares, implemented over a tree that the target application
// builds in code. A child made simple is no object of its own: its parent answers for it under
// its child id, as MSAA's simple elements are.
using System.Collections.Generic;
using System.Linq;
using Accessibility;

namespace System.Windows.Automation.StandIn
{
    public class AccessibleObject : IAccessible
    {
        public const int SelectedState = 0x2, TakeSelection = 0x2, AddSelection = 0x8, RemoveSelection = 0x10;

        private readonly List<AccessibleObject> m_Children = new List<AccessibleObject>();
        private readonly int m_Role;
        private string m_Name, m_Value;
        private readonly Rect m_Bounds;
        private AccessibleObject m_Parent;
        private bool m_Simple;

        public AccessibleObject(int role, string name, Rect bounds, int state = 0)
        {
            m_Role = role;
            m_Name = name;
            m_Bounds = bounds;
            State = state;
        }

        public int State { get; private set; }

        public AccessibleObject Add(params AccessibleObject[] children)
        {
            foreach (var child in children)
            {
                child.m_Parent = this;
                m_Children.Add(child);
            }
            return this;
        }

        /// <summary>Adds children that this object answers for under child ids 1, 2, ….</summary>
        public AccessibleObject AddSimple(params AccessibleObject[] children)
        {
            foreach (var child in children) child.m_Simple = true;
            return Add(children);
        }

        private AccessibleObject Of(object childId)
        {
            int id = Convert.ToInt32(childId);
            if (id == 0) return this;
            if (id < 1 || id > m_Children.Count) throw new ArgumentException(nameof(childId));
            return m_Children[id - 1];
        }

        public object accParent { get { return m_Parent; } }
        public int accChildCount { get { return m_Children.Count; } }
        public object get_accChild(object childID) { var child = Of(childID); return child.m_Simple ? null : child; }
        public string get_accName(object childID) { return Of(childID).m_Name; }
        public void set_accName(object childID, string name) { Of(childID).m_Name = name; }
        public string get_accValue(object childID) { return Of(childID).m_Value; }
        public void set_accValue(object childID, string value) { Of(childID).m_Value = value; }
        public object get_accRole(object childID) { return Of(childID).m_Role; }
        public object get_accState(object childID) { return Of(childID).State; }
        public string get_accDescription(object childID) { return null; }
        public string get_accHelp(object childID) { return null; }
        public int get_accHelpTopic(out string pszHelpFile, object childID) { pszHelpFile = null; return 0; }
        public string get_accKeyboardShortcut(object childID) { return null; }
        public string get_accDefaultAction(object childID) { return null; }
        public object accFocus { get { return null; } }
        public object accSelection { get { return null; } }
        public void accDoDefaultAction(object childID) { }
        public object accNavigate(int navDir, object childIDStart) { return null; }

        /// <summary>Take selection makes the element the only selected one among its siblings.</summary>
        public void accSelect(int flagsSelect, object childID)
        {
            var target = Of(childID);
            if ((flagsSelect & TakeSelection) != 0 && target.m_Parent != null)
                foreach (var sibling in target.m_Parent.m_Children) sibling.State &= ~SelectedState;
            if ((flagsSelect & (TakeSelection | AddSelection)) != 0) target.State |= SelectedState;
            if ((flagsSelect & RemoveSelection) != 0) target.State &= ~SelectedState;
        }

        public void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object childID)
        {
            Rect bounds = Of(childID).m_Bounds;
            pxLeft = (int)bounds.X;
            pyTop = (int)bounds.Y;
            pcxWidth = (int)bounds.Width;
            pcyHeight = (int)bounds.Height;
        }

        /// <summary>The child under the point (an object, or a simple child's id), 0 for this one, null off it.</summary>
        public object accHitTest(int xLeft, int yTop)
        {
            var point = new Point(xLeft, yTop);
            if (!m_Bounds.Contains(point)) return null;
            int index = m_Children.FindLastIndex(c => c.m_Bounds.Contains(point));
            if (index < 0) return 0;
            return m_Children[index].m_Simple ? (object)(index + 1) : m_Children[index];
        }
    }
}
