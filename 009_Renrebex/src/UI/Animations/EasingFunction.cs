/*
 * Names easing curves: eleven families, each in In, Out and InOut forms, then Linear.
 */
using System.Collections.Generic; using System;

namespace Renrebex.UI.Animations
{
    public enum EasingFunction
    {
        /// <summary>
        /// Members are numbered from zero in order, so each family takes three values in a row, for
        /// example CubicEaseIn is 9.
        /// </summary>
        BackEaseIn,

        BackEaseOut,

        BackEaseInOut,

        BounceEaseIn,

        BounceEaseOut,

        BounceEaseInOut,

        CircleEaseIn,

        CircleEaseOut,

        CircleEaseInOut,

        CubicEaseIn,

        CubicEaseOut,

        CubicEaseInOut,

        ElasticEaseIn,

        ElasticEaseOut,

        ElasticEaseInOut,

        ExponentialEaseIn,

        ExponentialEaseOut,

        ExponentialEaseInOut,

        PowerEaseIn,

        PowerEaseOut,

        PowerEaseInOut,

        QuadraticEaseIn,

        QuadraticEaseOut,

        QuadraticEaseInOut,

        QuarticEaseIn,

        QuarticEaseOut,

        QuarticEaseInOut,

        QuinticEaseIn,

        QuinticEaseOut,

        QuinticEaseInOut,

        SineEaseIn,

        SineEaseOut,

        SineEaseInOut,

        /// <summary>
        /// Linear is 33, after the 33 family members, so default(EasingFunction), which is zero, is
        /// BackEaseIn and not Linear.
        /// </summary>
        Linear
    }
}
