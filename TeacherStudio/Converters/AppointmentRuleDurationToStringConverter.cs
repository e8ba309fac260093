/*
 * Turns a TimeSpan lesson duration into a translated label for display in one direction only, with
 * each known length mapped to its own translation key.
 */
using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters
{
    public class AppointmentRuleDurationToStringConverter : IValueConverter
    {
        /// <summary>
        /// Cases match on exact TotalMinutes, so a TimeSpan of 30 minutes and 10 seconds
        /// (TotalMinutes 30.1666…) matches no case and falls through to null.
        /// </summary>
        public Object? Convert(Object? value, Type targetType, Object? parameter, CultureInfo culture)
        {

            // Only the durations the add-lesson dialog offers get a translated label. Any other value,
            // null included, yields null and an empty item text.
            return value switch
            {
                TimeSpan { TotalMinutes: 30 } => Translations.Instance["AppointmentDurationThirtyMinutes"],
                TimeSpan { TotalMinutes: 45 } => Translations.Instance["AppointmentDurationFourtyFiveMinutes"],
                TimeSpan { TotalMinutes: 60 } => Translations.Instance["AppointmentDurationOneHour"],
                TimeSpan { TotalMinutes: 90 } => Translations.Instance["AppointmentDurationNinetyMinutes"],
                TimeSpan { TotalMinutes: 120 } => Translations.Instance["AppointmentDurationTwoHours"],
                _ => null
            };
        }

        /// <summary>
        /// Returns null for any input, so this converter cannot turn a label back into a TimeSpan.
        /// </summary>
        public Object? ConvertBack(Object? value, Type targetType, Object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
