/*
 * Wraps a top-level window's accessible object as the root of an Active Accessibility node tree:
 * it is its own Window, has no Parent, and answers title, class and hit tests.
 */
using System;
using Accessibility;
using AutoMate.Accessibility.Toolkits.UIAutomation;
using R = AutoMate.Resources.Accessibility.R;

namespace AutoMate.Accessibility.Toolkits.ActiveAccessibility
{
    /// <summary>
    /// A window read through its accessible object.
    /// </summary>
    internal class AAWindow : AANode, IWindow
    {
        /// <summary>
        /// The base gets a null window because this object cannot be passed in before it exists;
        /// the Window override returns this instead.
        /// </summary>
        public AAWindow(IAccessible iacc, IntPtr handle) : base(null, iacc, API.CHILDID_SELF)
        {
            Handle = handle;
        }

        public override IWindow Window { get { return this; } }
        public override INode Parent { get { return null; } }
        public override string Description { get { return R.Window; } }

        public string Title { get { return IAcc.get_accName(API.CHILDID_SELF); } }
        public string Class { get { return WinAPI.GetWindowClass(Handle); } }
        public IntPtr Handle { get; private set; }
        public AccessibilityEngine SupportedEngines { get { return AccessibilityEngine.ActiveAccessibility; } }

        /// <summary>
        /// Hit tests down through the objects to the deepest element; null off the window.
        /// </summary>
        public INode GetAtScreenCoords(int x, int y)
        {
            IAccessible iacc = IAcc;
            object hit = iacc.accHitTest(x, y);
            // accHitTest returns an IAccessible while the point lies on a child object, so the
            // loop descends until it gets a child id or null.
            while (hit is IAccessible)
            {
                iacc = (IAccessible)hit;
                hit = iacc.accHitTest(x, y);
            }
            return hit == null ? null : Create(this, iacc, Convert.ToInt32(hit));
        }
    }
}
