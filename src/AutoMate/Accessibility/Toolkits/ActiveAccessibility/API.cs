/*
 * Holds the MSAA values that the Active Accessibility nodes test: the tab roles AANode.Create
 * dispatches on, the flag AAPageTab sets to take the selection, and the state bit it reads for
 * IsSelected.
 */
using System;

namespace AutoMate.Accessibility.Toolkits.ActiveAccessibility
{
    /// <summary>
    /// Active Accessibility (MSAA) constants, with their documented values.
    /// </summary>
    internal static class API
    {
        public const int CHILDID_SELF = 0;

        public enum ROLE
        {
            SYSTEM_PAGETAB = 0x25,
            SYSTEM_PAGETABLIST = 0x3C,
        }

        [Flags]
        public enum SELFLAG
        {
            TAKESELECTION = 0x2,
        }

        [Flags]
        public enum STATE
        {
            SYSTEM_SELECTED = 0x2,
        }
    }
}
