using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    /// <summary>
    /// Wrapper around IRangeValue.
    /// </summary>
    public class RangeValuePatternPropertyObject
    {
        private RangeValuePattern m_Pattern;

        /// <summary>
        /// Constructor for new RangeValuePatternPropertyObject.
        /// </summary>
        /// <param name="pattern">The .Net RangeValue pattern to wrap.</param>
        public RangeValuePatternPropertyObject(RangeValuePattern pattern)
        {
            m_Pattern = pattern;
        }

        /// <summary>
        /// Gets the Current state of RangeValuePattern.
        /// </summary>
        public object Current
        {
            get { return (m_Pattern.Current); }
        }

        /// <summary>
        /// Gets a value indicating whether the value of a control can be changed.
        /// </summary>
        public bool IsReadOnly
        {
            // Every property reads live from the provider with no caching.
            get { return (m_Pattern.Current.IsReadOnly); }
        }

        /// <summary>
        /// Gets the current state of the RangeValuePattern associated with a full page of the ConroleType = Slider
        /// </summary>
        public double LargeChange
        {
            get { return (m_Pattern.Current.LargeChange); }
        }

        /// <summary>
        /// Gets the value added to or subtracted from the control's value for a small change.
        /// </summary>
        public double SmallChange
        {
            get { return (m_Pattern.Current.SmallChange); }
        }

        /// <summary>
        /// Gets the maximum range value supported by the control, as defined by the provider.
        /// </summary>
        public double Maximum
        {
            get { return (m_Pattern.Current.Maximum); }
        }

        /// <summary>
        /// Gets the minimum range value supported by the control, as defined by the provider.
        /// </summary>
        public double Minimum
        {
            get { return (m_Pattern.Current.Minimum); }
        }

        /// <summary>
        /// Gets or sets the value of the control.
        /// </summary>
        public double ValueProperty
        {
            get { return (m_Pattern.Current.Value); }
            // Values outside Minimum to Maximum, or on a read-only control, can be rejected by the
            // provider with an exception.
            set { m_Pattern.SetValue(value); }
        }
    }
}
