/*
 * Wraps a UI Automation TransformPattern and exposes whether an element can move, resize or
 * rotate, along with the actions that do so. AutomationCoordinate values are unpacked with XColumn
 * as the horizontal value and YRow as the vertical value.
 */
using System.Windows.Automation;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    public class TransformPatternPropertyObject
    {
        private TransformPattern m_Pattern = null;

        public TransformPatternPropertyObject(TransformPattern pattern)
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

        public bool CanMove
        {
            get
            {
                return m_Pattern.Current.CanMove;
            }
        }

        public bool CanResize
        {
            get
            {
                return m_Pattern.Current.CanResize;
            }
        }

        public bool CanRotate
        {
            get
            {
                return m_Pattern.Current.CanRotate;
            }
        }

        /// <summary>
        /// XColumn becomes the x position and YRow the y position passed to the pattern.
        /// </summary>
        public void Move(AutomationCoordinate<double> coordinates)
        {
            m_Pattern.Move(coordinates.XColumn, coordinates.YRow);
        }

        /// <summary>
        /// XColumn becomes the width and YRow the height, so (300, 200) asks for a 300-wide,
        /// 200-high element.
        /// </summary>
        public void Resize(AutomationCoordinate<double> dimensions)
        {
            m_Pattern.Resize(dimensions.XColumn, dimensions.YRow);
        }

        /// <summary>
        /// Degrees are passed through unchanged; check CanRotate before calling.
        /// </summary>
        public void Rotate(double degrees)
        {
            m_Pattern.Rotate(degrees);
        }
    }
}
