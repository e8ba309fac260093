/*
 * Names the supported grading scales. Values are implicit integers from 0 to 37 in declaration
 * order, so inserting or reordering members changes the number of every later member.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum GradingSystemEnum
{
    /// <summary>
    /// Zero, so an unset or default value of this type reads as Unknown.
    /// </summary>
    Unknown,
    Germany1To6,
    Germany1To6Tendency,
    Germany1To6QuarterGrades,
    Germany15Points,
    GermanyTertiary,
    GermanyDecimal,
    Germany1To8Decimal,
    GermanyHalf1To6,
    GermanyHamburg,
    GermanyHamburgTendency,
    Germany1To10HalfGrades,
    Austria1To5,
    Austria1To5Tendency,
    Austria1To5QuarterGrades,
    Austria1vTo5gTendency,
    Austria1vTo5gQuarterGrades,
    Switzerland6To1,
    Switzerland6To1HalfGrades,
    Switzerland6To1QuarterGrades,
    Switzerland6To1Decimal,
    Percent,
    Germany0To20,
    Germany0To15HalfGrades,
    Germany1To5Tendency,
    Germany1To7Tendency,
    Germany1To8Tendency,
    Germany1To8,
    GermanyVToN,
    UsaAToF,
    UsaAToFTendency,
    GreatBritainAToU,
    Netherlands10To1,
    Bulgaria6To1,
    Denmark12ToMinus3,
    Estoria5To1,
    France20To0,
    Austria4To0
}
