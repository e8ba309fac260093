using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Converters
{
    public class AppointmentRuleDurationToStringConverter : IValueConverter
    {
        public Object? Convert(Object? value, Type targetType, Object? parameter, CultureInfo culture)
        {

            // Only these three units get a translated label. Any other value, null included,
            // yields null and an empty item text.
            return value switch
            {
                ScheduleDurationUnitViewModel.Week => Translations.Instance["Weeks"],
                ScheduleDurationUnitViewModel.Day => Translations.Instance["Days"],
                ScheduleDurationUnitViewModel.Hour => Translations.Instance["Hours"],
                _ => null
            };
        }

        /// <summary>
        /// Display only: selection binds to the enum items themselves.
        /// </summary>
        public Object? ConvertBack(Object? value, Type targetType, Object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
