using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using DrateTo.TeacherStudio.Models;

namespace TeacherStudio.Converters
{
    public class AppointmentRuleRepetitionToStringConverter : IValueConverter
    {
        public Object? Convert(Object? value, Type targetType, Object? parameter, CultureInfo culture)
        {

            // Translation key per repetition kind ("AppointmentRuleRepition" and the enum name). Any other
            // value, null included, returns null, so the item shows no text.
            return value switch
            {
                AppointmentRuleRepetitionEnum repetition => Translations.Instance["AppointmentRuleRepition" + repetition],
                _ => null
            };
        }

        /// <summary>
        /// One-way only; the ComboBox selects enum items directly.
        /// </summary>
        public Object? ConvertBack(Object? value, Type targetType, Object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
