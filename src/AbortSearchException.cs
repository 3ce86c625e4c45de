using System;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Thrown inside a search when its search delegate asks to stop.
    /// </summary>
    internal class AbortSearchException : Exception
    {
    }
}
