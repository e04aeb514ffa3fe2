/*
 * Animates a GridLength, such as a grid row or column size, from From to To by linear
 * interpolation on the clock's progress. Only the numeric values of From and To are used; the
 * static IsPegasusMode flag picks the unit of every result, pixels when set and star otherwise.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;

namespace RenvaVel
{
    public class GridLengthAnimation : AnimationTimeline
    {
        /// <summary>
        /// Shared by all instances and read on every frame, so changing it mid-animation switches
        /// the unit of running animations too.
        /// </summary>
        public static bool IsPegasusMode { get;set; }

        public override Type TargetPropertyType
        {
            get { return typeof(GridLength); }
        }

        /// <summary>
        /// Freezable calls this to make new instances, for example when the animation is cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new GridLengthAnimation();
        }

        /// <summary>
        /// From property
        /// </summary>
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.Register("From", typeof(GridLength), typeof(GridLengthAnimation));


        public GridLength From
        {
            get { return (GridLength)GetValue(GridLengthAnimation.FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        /// <summary>
        /// To Property
        /// </summary>
        public static readonly DependencyProperty ToProperty =
            DependencyProperty.Register("To", typeof(GridLength), typeof(GridLengthAnimation));

        public GridLength To
        {
            get { return (GridLength)GetValue(GridLengthAnimation.ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// GetCurrentValue override
        /// </summary>
        public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
        {
            // The units of From and To are dropped, and the default origin and destination are
            // ignored, so both From and To must be set.
            double fromValue = ((GridLength)GetValue(GridLengthAnimation.FromProperty)).Value; ;
            double toValue = ((GridLength)GetValue(GridLengthAnimation.ToProperty)).Value; ;
            double animationValue;

            if (fromValue > toValue)
            {
                // Both branches trace the same straight line from From to To; with From 200, To 50
                // and progress 0.25: (0.75 × 150) + 50 = 162.5.
                animationValue = ((1 - animationClock.CurrentProgress.Value) * (fromValue - toValue)) + toValue;
            }
            else
            {
                animationValue = (animationClock.CurrentProgress.Value * (toValue - fromValue)) + fromValue;
            }

            // In star mode 162.5 becomes a 162.5* proportional share rather than 162.5 pixels.
            if(IsPegasusMode)
            {
                return new GridLength(animationValue, GridUnitType.Pixel);
            }
            else
            {
                return new GridLength(animationValue, GridUnitType.Star);
            }
            
        }
    }
}
