using System;
using System.Collections.Generic;
using Accessibility;
using R = AutoMate.Resources.Accessibility.R;

namespace AutoMate.Accessibility.Toolkits.ActiveAccessibility
{
    /// <summary>
    /// An Active Accessibility element: an accessible object, or a simple element that stands as
    /// its parent's object and a child id.
    /// </summary>
    internal class AANode : INode
    {
        private readonly AAWindow m_Window;

        public AANode(AAWindow window, IAccessible iacc, int childId)
        {
            m_Window = window;
            IAcc = iacc;
            ChildId = childId;
        }

        /// <summary>
        /// Makes the node class for the element's role.
        /// </summary>
        public static AANode Create(AAWindow window, IAccessible iacc, int childId)
        {
            switch (RoleOf(iacc, childId))
            {
                case API.ROLE.SYSTEM_PAGETABLIST: return new AAPageTabList(window, iacc, childId);
                case API.ROLE.SYSTEM_PAGETAB: return new AAPageTab(window, iacc, childId);
                default: return new AANode(window, iacc, childId);
            }
        }

        private static API.ROLE RoleOf(IAccessible iacc, int childId)
        {
            return (API.ROLE)Convert.ToInt32(iacc.get_accRole(childId));
        }

        public IAccessible IAcc { get; private set; }
        public int ChildId { get; private set; }
        public API.ROLE Role { get { return RoleOf(IAcc, ChildId); } }
        public virtual IWindow Window { get { return m_Window; } }
        public virtual string Description { get { return R.Custom; } }

        /// <summary>
        /// A simple element's parent is its object; an object's is its accessible parent.
        /// </summary>
        public virtual INode Parent
        {
            get
            {
                if (ChildId != API.CHILDID_SELF) return Create(m_Window, IAcc, API.CHILDID_SELF);
                IAccessible parent = IAcc.accParent as IAccessible;
                return parent == null ? null : Create(m_Window, parent, API.CHILDID_SELF);
            }
        }

        public IEnumerable<INode> Children
        {
            get
            {
                if (ChildId != API.CHILDID_SELF) yield break;
                int count = IAcc.accChildCount;
                for (int i = 1; i <= count; i++)
                {
                    IAccessible child = IAcc.get_accChild(i) as IAccessible;
                    yield return child != null ? Create(m_Window, child, API.CHILDID_SELF) : Create(m_Window, IAcc, i);
                }
            }
        }
    }
}
