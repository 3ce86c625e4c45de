using System;
using Accessibility;
using R = AutoMate.Resources.Accessibility.R;

namespace AutoMate.Accessibility.Toolkits.ActiveAccessibility
{
    /// <summary>
    /// A tab of a page tab list; selected through accSelect, its state read from accState.
    /// </summary>
    internal class AAPageTab : AANode, ISelectable
    {
        public AAPageTab(AAWindow window, IAccessible iacc, int childId) : base(window, iacc, childId)
        {
        }

        public override string Description { get { return R.PageTab; } }

        public string Text { get { return IAcc.get_accName(ChildId); } }

        /// <summary>
        /// Setting true takes the selection; a tab cannot be unselected by itself.
        /// </summary>
        public bool IsSelected
        {
            get { return (Convert.ToInt32(IAcc.get_accState(ChildId)) & (int)API.STATE.SYSTEM_SELECTED) != 0; }
            set { if (value) IAcc.accSelect((int)API.SELFLAG.TAKESELECTION, ChildId); }
        }
    }
}
