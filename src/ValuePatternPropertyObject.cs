/*
 * Wraps a UI Automation ValuePattern and exposes an element's value string, its read-only flag,
 * and a setter that writes the value.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class ValuePatternPropertyObject
    {
        private ValuePattern m_Pattern = null;

        public ValuePatternPropertyObject(ValuePattern pattern)
        {
            m_Pattern = pattern;
        }

        public object Current
        {
            get
            {
                return m_Pattern.Current;
            }
        }

        public string ValueProperty
        {
            get
            {
                return m_Pattern.Current.Value;
            }
            // Writes through SetValue; check IsReadOnly first, because a read-only element rejects
            // the value.
            set
            {
                m_Pattern.SetValue(value);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return m_Pattern.Current.IsReadOnly;
            }
        }
    }
}
