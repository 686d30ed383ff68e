using System;
using Windows.UI.Xaml.Data;
using System.Globalization;
using Windows.UI.Xaml;

namespace Renrebex.UI.Converters
{
    /// <summary>
    /// Multiplies a double by a factor given as the converter parameter, where 0.5 means 50%.
    /// </summary>
    public class PercentageConverter : IValueConverter
    {
        /// <summary>
        /// Return converted value.
        /// This method uses default uniform percentage. If you wish to use non-uniform percentage, use converter parameter
        /// </summary>
        /// <param name="value">Value by which the conversion runs</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">Uniform percentage by which the conversion runs. 
        /// Parameter should be of type double or be parsable as double
        /// </param>
        /// <param name="language">language info</param>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Forward direction multiplies by the factor.
            return Convert(value, parameter, false);
        }



        /// <summary>
        /// Return converted back value.
        /// This method uses default uniform percentage. If you wish to use non-uniform percentage, use converter parameter
        /// </summary>
        /// <param name="value">Value by which the back conversion runs</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">Uniform percentage by which the conversion runs. 
        /// Parameter should be of type double or be parsable as double
        /// </param>
        /// <param name="language">language info</param>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Back direction divides by the factor, so a value converted and back returns where it
            // started.
            return Convert(value, parameter, true);
        }


        /// <summary>
        /// Conversion method
        /// </summary>
        private static object Convert(object value, object parameter, bool reverse)
        {
            // Only a boxed double matches; an int or a string value falls through and is returned
            // unchanged.
            double? valueAsDouble = value as double?;
            double? parameterAsDouble = parameter as double?;
            double usedPercentage = 1.0;
            if (parameterAsDouble.HasValue)
            {
                //if the param is double, just use it
                usedPercentage = parameterAsDouble.Value;

            }
            else if (parameter != null)
            {
                //if param is not double nor null, try parsing it
                usedPercentage = double.Parse(parameter.ToString(), CultureInfo.InvariantCulture);
            }
            else
            {
                //it is 100% if no percentage is provided
                usedPercentage = 1.0;
            }

            if (reverse)
            {
                //if the reverse mode runs, divide by the percentage,
                //e.g for 50% take 1/0.5 which is 2
                usedPercentage = 1.0 / usedPercentage;
            }

            if (valueAsDouble.HasValue)
            {
                //if the given value could be understood as double, multiply it.
                //e.g, initial value is 200, + 50% percentage -> return 100
                //e.g, reverse mode, initial value is 100 + 50% percentage -> return 200
                return valueAsDouble.Value * usedPercentage;
            }

            //if the value coudln't be understood as double, just return it
            return value;
        }
    }

    /// <summary>
    /// Halves a double forward and doubles it back; e.g. 300 becomes 150 and 150 returns to 300.
    /// </summary>
    public class HalfConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value != null)
            {
                // The cast throws InvalidCastException for any non-null value that is not a boxed
                // double, such as an int.
                value = (double)value * 0.5;
                return value;
            }
            else
            {
                // Null is treated as 0 instead of being passed through.
                return 0.0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return value != null ? (double)value * 2 : 0.0;
        }

    }
}
