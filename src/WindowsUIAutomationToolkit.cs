/*
 * Provides one shared, lazily created UI Automation toolkit instance and decides which window
 * handles it accepts as windows.
 */
using System;
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class WindowsUIAutomationToolkit : Toolkit
    {
        private static object m_Lock = new object();
        private static WindowsUIAutomationToolkit m_Toolkit = null;

        public static WindowsUIAutomationToolkit Toolkit
        {
            get
            {
                // The lock makes concurrent first calls create only one instance.
                lock (m_Lock)
                {
                    if (m_Toolkit == null)
                    {
                        m_Toolkit = new WindowsUIAutomationToolkit();
                    }
                }
                return m_Toolkit;
            }
        }

        private WindowsUIAutomationToolkit()
        {
            IsAvailable = true;
        }

        public override bool IsValidWindow(IntPtr hwnd)
        {
            try
            {
                AutomationElement ae = AutomationElement.FromHandle(hwnd);
                // A handle qualifies when its element's control type is Window; for the one class
                // name tested here a Pane also qualifies. Any exception while reading the element,
                // such as for a stale or invalid handle, yields false.
                ControlType type = ae.GetCurrentPropertyValue(AutomationElement.ControlTypeProperty) as ControlType;

                // For chrome, the control type is set to either Pane or Window
                if (ae.Current.ClassName == "Chrome_WidgetWin_1") {
                    return type == ControlType.Pane || type == ControlType.Window;
                } else {
                    return type == ControlType.Window;
                }
            }
            catch (Exception)
            { // element doesn't exist or invalid handle
                return false;
            }
        }
    }
}
