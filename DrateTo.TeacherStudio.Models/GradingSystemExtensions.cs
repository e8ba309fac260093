using System.Globalization;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// The grades of each grading system. A grade is stored (GradingRecord.grade) as its value in the
/// system's own scale times 100, so 2- of the German 1 - 6 scale with tendency (2.3) is 230, 15
/// points are 1500 and an A of the US scale (4.0) is 400. GetCalculatableValue turns it back into
/// the value that averages are taken over. The database names a system by its member name
/// (GetDBId), which is also what the GradingSystem table holds.
/// </summary>
public static class GradingSystemExtensions
{
    #region Grade tables

    /// <summary>
    /// One grade of a system: the stored value and the text shown for it.
    /// </summary>
    private readonly record struct GradeDefinition(int Grade, string Display);

    /// <summary>
    /// The grades of a system, best first, and whether a lower value is the better grade.
    /// </summary>
    private sealed class GradeTable
    {
        public GradeTable(IReadOnlyList<GradeDefinition> grades, bool lowerIsBetter)
        {
            Grades = grades;
            LowerIsBetter = lowerIsBetter;
            GradeValues = grades.Select(grade => grade.Grade).ToList();
            Ascending = grades.Select(grade => grade.Grade).OrderBy(grade => grade).ToArray();
        }

        public IReadOnlyList<GradeDefinition> Grades { get; }

        public bool LowerIsBetter { get; }

        public List<int> GradeValues { get; }

        public int[] Ascending { get; }
    }

    private const double TendencyStep = 0.3;

    private static Dictionary<GradingSystemEnum, GradeTable> CreateGradeTables()
    {
        return new Dictionary<GradingSystemEnum, GradeTable>
        {
            [GradingSystemEnum.Unknown] = new(Array.Empty<GradeDefinition>(), true),
            [GradingSystemEnum.Germany1To6] = Steps(1, 6, 1, "0", true),
            [GradingSystemEnum.Germany1To6Tendency] = Tendency(Numbers(1, 6), true),
            [GradingSystemEnum.Germany1To6QuarterGrades] = Steps(1, 6, 0.25, "0.00", true),
            [GradingSystemEnum.Germany15Points] = Steps(15, 0, 1, "0", false),
            [GradingSystemEnum.GermanyTertiary] = Listed(new[] { 1.0, 1.3, 1.7, 2.0, 2.3, 2.7, 3.0, 3.3, 3.7, 4.0, 5.0 }, "0.0", true),
            [GradingSystemEnum.GermanyDecimal] = Steps(1, 6, 0.1, "0.0", true),
            [GradingSystemEnum.Germany1To8Decimal] = Steps(1, 8, 0.1, "0.0", true),
            [GradingSystemEnum.GermanyHalf1To6] = Steps(1, 6, 0.5, "0.#", true),
            [GradingSystemEnum.GermanyHamburg] = Named(Hamburg, true),
            [GradingSystemEnum.GermanyHamburgTendency] = Tendency(Hamburg, true),
            [GradingSystemEnum.Germany1To10HalfGrades] = Steps(1, 10, 0.5, "0.#", true),
            [GradingSystemEnum.Austria1To5] = Steps(1, 5, 1, "0", true),
            [GradingSystemEnum.Austria1To5Tendency] = Tendency(Numbers(1, 5), true),
            [GradingSystemEnum.Austria1To5QuarterGrades] = Steps(1, 5, 0.25, "0.00", true),
            [GradingSystemEnum.Austria1vTo5gTendency] = Tendency(Austria1vTo5g, true),
            [GradingSystemEnum.Austria1vTo5gQuarterGrades] = Austria1vTo5gQuarters(),
            [GradingSystemEnum.Switzerland6To1] = Steps(6, 1, 1, "0", false),
            [GradingSystemEnum.Switzerland6To1HalfGrades] = Steps(6, 1, 0.5, "0.#", false),
            [GradingSystemEnum.Switzerland6To1QuarterGrades] = Steps(6, 1, 0.25, "0.00", false),
            [GradingSystemEnum.Switzerland6To1Decimal] = Steps(6, 1, 0.1, "0.0", false),
            [GradingSystemEnum.Percent] = Steps(100, 0, 1, "0'%'", false),
            [GradingSystemEnum.Germany0To20] = Steps(20, 0, 1, "0", false),
            [GradingSystemEnum.Germany0To15HalfGrades] = Steps(15, 0, 0.5, "0.#", false),
            [GradingSystemEnum.Germany1To5Tendency] = Tendency(Numbers(1, 5), true),
            [GradingSystemEnum.Germany1To7Tendency] = Tendency(Numbers(1, 7), true),
            [GradingSystemEnum.Germany1To8Tendency] = Tendency(Numbers(1, 8), true),
            [GradingSystemEnum.Germany1To8] = Steps(1, 8, 1, "0", true),
            [GradingSystemEnum.GermanyVToN] = Tendency(VToN, true),
            [GradingSystemEnum.UsaAToF] = Named(UsaAToF, false),
            [GradingSystemEnum.UsaAToFTendency] = Tendency(UsaAToF, false),
            [GradingSystemEnum.GreatBritainAToU] = Named(new[] { ("A*", 6.0), ("A", 5.0), ("B", 4.0), ("C", 3.0), ("D", 2.0), ("E", 1.0), ("U", 0.0) }, false),
            [GradingSystemEnum.Netherlands10To1] = Steps(10, 1, 1, "0", false),
            [GradingSystemEnum.Bulgaria6To1] = Steps(6, 1, 1, "0", false),
            [GradingSystemEnum.Denmark12ToMinus3] = Named(new[] { ("12", 12.0), ("10", 10.0), ("7", 7.0), ("4", 4.0), ("02", 2.0), ("00", 0.0), ("-3", -3.0) }, false),
            [GradingSystemEnum.Estoria5To1] = Steps(5, 1, 1, "0", false),
            [GradingSystemEnum.France20To0] = Steps(20, 0, 1, "0", false),
            [GradingSystemEnum.Austria4To0] = Steps(4, 0, 1, "0", false),
        };
    }

    /// <summary>
    /// Hamburg's Stadtteilschule grades on two levels: E1 - E4 on the higher level go on into G3 -
    /// G6 on the basic one.
    /// </summary>
    private static readonly (string Display, double Value)[] Hamburg =
    {
        ("E1", 1), ("E2", 2), ("E3", 3), ("E4", 4), ("G3", 5), ("G4", 6), ("G5", 7), ("G6", 8)
    };

    /// <summary>
    /// Austria's Mittelschule grades on two levels: 1v - 4v (vertieft) go on into 3g - 5g
    /// (grundlegend).
    /// </summary>
    private static readonly (string Display, double Value)[] Austria1vTo5g =
    {
        ("1v", 1), ("2v", 2), ("3v", 3), ("4v", 4), ("3g", 5), ("4g", 6), ("5g", 7)
    };

    private static readonly (string Display, double Value)[] VToN =
    {
        ("v", 1), ("u", 2), ("t", 3), ("s", 4), ("r", 5), ("q", 6), ("p", 7), ("o", 8), ("n", 9)
    };

    private static readonly (string Display, double Value)[] UsaAToF =
    {
        ("A", 4), ("B", 3), ("C", 2), ("D", 1), ("F", 0)
    };

    // Declared after the grade lists above, whose initializers must run first.
    private static readonly Dictionary<GradingSystemEnum, GradeTable> GradeTables = CreateGradeTables();

    private static int ToGrade(double value) => (int)Math.Round(value * 100, MidpointRounding.AwayFromZero);

    private static (string Display, double Value)[] Numbers(int best, int worst)
    {
        return Enumerable.Range(best, worst - best + 1)
            .Select(number => (number.ToString(CultureInfo.InvariantCulture), (double)number))
            .ToArray();
    }

    /// <summary>
    /// Every grade from best to worst in equal steps, shown with the given number format.
    /// </summary>
    private static GradeTable Steps(double best, double worst, double step, string format, bool lowerIsBetter)
    {
        var count = (int)Math.Round(Math.Abs(worst - best) / step) + 1;
        var direction = worst > best ? 1 : -1;
        var grades = Enumerable.Range(0, count)
            .Select(index => Math.Round(best + direction * index * step, 2))
            .Select(value => new GradeDefinition(ToGrade(value), value.ToString(format, CultureInfo.InvariantCulture)))
            .ToList();
        return new GradeTable(grades, lowerIsBetter);
    }

    private static GradeTable Listed(double[] values, string format, bool lowerIsBetter)
    {
        return new GradeTable(
            values.Select(value => new GradeDefinition(ToGrade(value), value.ToString(format, CultureInfo.InvariantCulture))).ToList(),
            lowerIsBetter);
    }

    private static GradeTable Named((string Display, double Value)[] grades, bool lowerIsBetter)
    {
        return new GradeTable(grades.Select(grade => new GradeDefinition(ToGrade(grade.Value), grade.Display)).ToList(), lowerIsBetter);
    }

    /// <summary>
    /// Each grade with a "+" (better by 0.3), itself and a "-" (worse by 0.3); the worst grade
    /// has neither.
    /// </summary>
    private static GradeTable Tendency((string Display, double Value)[] grades, bool lowerIsBetter)
    {
        var better = lowerIsBetter ? -TendencyStep : TendencyStep;
        var result = new List<GradeDefinition>();
        for (var i = 0; i < grades.Length; i++)
        {
            var (display, value) = grades[i];
            if (i == grades.Length - 1)
            {
                result.Add(new GradeDefinition(ToGrade(value), display));
                break;
            }

            result.Add(new GradeDefinition(ToGrade(value + better), display + "+"));
            result.Add(new GradeDefinition(ToGrade(value), display));
            result.Add(new GradeDefinition(ToGrade(value - better), display + "-"));
        }

        return new GradeTable(result, lowerIsBetter);
    }

    /// <summary>
    /// Quarter steps from 1.00v to 4.00v, then from 3.00g to 5.00g; 3g follows 4v as in
    /// Austria1vTo5g.
    /// </summary>
    private static GradeTable Austria1vTo5gQuarters()
    {
        var grades = new List<GradeDefinition>();
        for (var value = 1.0; value <= 4.0; value += 0.25)
        {
            grades.Add(new GradeDefinition(ToGrade(value), value.ToString("0.00", CultureInfo.InvariantCulture) + "v"));
        }

        for (var value = 3.0; value <= 5.0; value += 0.25)
        {
            grades.Add(new GradeDefinition(ToGrade(value + 2), value.ToString("0.00", CultureInfo.InvariantCulture) + "g"));
        }

        return new GradeTable(grades, true);
    }

    private static GradeTable GetTable(GradingSystemEnum gradingSystem)
    {
        return GradeTables.TryGetValue(gradingSystem, out var table) ? table : GradeTables[GradingSystemEnum.Unknown];
    }

    #endregion Grade tables

    #region Public Methods

    /// <summary>
    /// The string kept in gradingsystemFK / gradingSystemFK and in the GradingSystem table: the
    /// member name.
    /// </summary>
    public static string GetDBId(this GradingSystemEnum gradingSystem)
    {
        return gradingSystem.ToString();
    }

    /// <summary>
    /// Reads a string written by GetDBId; anything else, null included, is Unknown.
    /// </summary>
    public static GradingSystemEnum GetGradingSystem(this string gradingSystemId)
    {
        if (string.IsNullOrEmpty(gradingSystemId)) return GradingSystemEnum.Unknown;
        return Enum.TryParse(gradingSystemId, out GradingSystemEnum gradingSystem) && Enum.IsDefined(gradingSystem)
            ? gradingSystem
            : GradingSystemEnum.Unknown;
    }

    public static string GetTitle(this GradingSystemEnum gradingSystem)
    {
        return gradingSystem switch
        {
            GradingSystemEnum.Germany1To6 => Resources.GradingSystemGermany1To6,
            GradingSystemEnum.Germany1To6Tendency => Resources.GradingSystemGermany1To6Tendency,
            GradingSystemEnum.Germany1To6QuarterGrades => Resources.GradingSystemGermany1To6QuarterGrades,
            GradingSystemEnum.Germany15Points => Resources.GradingSystemGermany15Points,
            GradingSystemEnum.GermanyTertiary => Resources.GradingSystemGermanyTertiary,
            GradingSystemEnum.GermanyDecimal => Resources.GradingSystemGermanyDecimal,
            GradingSystemEnum.Germany1To8Decimal => Resources.GradingSystemGermany1To8Decimal,
            GradingSystemEnum.GermanyHalf1To6 => Resources.GradingSystemGermanyHalf1To6,
            GradingSystemEnum.GermanyHamburg => Resources.GradingSystemGermanyHamburg,
            GradingSystemEnum.GermanyHamburgTendency => Resources.GradingSystemGermanyHamburgTendency,
            GradingSystemEnum.Germany1To10HalfGrades => Resources.GradingSystemGermany1To10HalfGrades,
            GradingSystemEnum.Austria1To5 => Resources.GradingSystemAustria1To5,
            GradingSystemEnum.Austria1To5Tendency => Resources.GradingSystemAustria1To5Tendency,
            GradingSystemEnum.Austria1To5QuarterGrades => Resources.GradingSystemAustria1To5QuarterGrades,
            GradingSystemEnum.Austria1vTo5gTendency => Resources.GradingSystemAustria1vTo5gTendency,
            GradingSystemEnum.Austria1vTo5gQuarterGrades => Resources.GradingSystemAustria1vTo5gQuarterGrades,
            GradingSystemEnum.Switzerland6To1 => Resources.GradingSystemSwitzerland6To1,
            GradingSystemEnum.Switzerland6To1HalfGrades => Resources.GradingSystemSwitzerland6To1HalfGrades,
            GradingSystemEnum.Switzerland6To1QuarterGrades => Resources.GradingSystemSwitzerland6To1QuarterGrades,
            GradingSystemEnum.Switzerland6To1Decimal => Resources.GradingSystemSwitzerland6To1Decimal,
            GradingSystemEnum.Percent => Resources.GradingSystemPercent,
            GradingSystemEnum.Germany0To20 => Resources.GradingSystemGermany0To20,
            GradingSystemEnum.Germany0To15HalfGrades => Resources.GradingSystemGermany0To15HalfGrades,
            GradingSystemEnum.Germany1To5Tendency => Resources.GradingSystemGermany1To5Tendency,
            GradingSystemEnum.Germany1To7Tendency => Resources.GradingSystemGermany1To7Tendency,
            GradingSystemEnum.Germany1To8Tendency => Resources.GradingSystemGermany1To8Tendency,
            GradingSystemEnum.Germany1To8 => Resources.GradingSystemGermany1To8,
            GradingSystemEnum.GermanyVToN => Resources.GradingSystemGermanyVToN,
            GradingSystemEnum.UsaAToF => Resources.GradingSystemUsaAToF,
            GradingSystemEnum.UsaAToFTendency => Resources.GradingSystemUsaAToFTendency,
            GradingSystemEnum.GreatBritainAToU => Resources.GradingSystemGreatBritainAToU,
            GradingSystemEnum.Netherlands10To1 => Resources.GradingSystemNetherlands10To1,
            GradingSystemEnum.Bulgaria6To1 => Resources.GradingSystemBulgaria6To1,
            GradingSystemEnum.Denmark12ToMinus3 => Resources.GradingSystemDenmark12ToMinus3,
            GradingSystemEnum.Estoria5To1 => Resources.GradingSystemEstoria5To1,
            GradingSystemEnum.France20To0 => Resources.GradingSystemFrance20To0,
            GradingSystemEnum.Austria4To0 => Resources.GradingSystemAustria4To0,
            _ => string.Empty,
        };
    }

    /// <summary>
    /// The grades of the system as stored, best first. Unknown has none.
    /// </summary>
    public static List<int> GetGrades(this GradingSystemEnum gradingSystem)
    {
        return new List<int>(GetTable(gradingSystem).GradeValues);
    }

    /// <summary>
    /// Whether a lower value is the better grade (1 - 6) or a higher one (points, percent, 6 - 1).
    /// </summary>
    public static bool IsLowerBetter(this GradingSystemEnum gradingSystem)
    {
        return GetTable(gradingSystem).LowerIsBetter;
    }

    /// <summary>
    /// The text of a stored grade, e.g. "2-" or "15". No grade gives an empty text; a value that
    /// is not one of the system's grades is shown as its number.
    /// </summary>
    public static string GetDisplayValue(this GradingSystemEnum gradingSystem, int? grade)
    {
        if (!grade.HasValue) return string.Empty;
        foreach (var definition in GetTable(gradingSystem).Grades)
        {
            if (definition.Grade == grade.Value) return definition.Display;
        }

        return GetCalculatableValue(gradingSystem, grade.Value).ToString("0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The text of a grading record: with a grading key the grade its points earn, otherwise the
    /// grade entered. Empty when there is neither.
    /// </summary>
    public static string GetDisplayValue(this GradingSystemEnum gradingSystem, GradingCriteria gradingCriteria,
        GradingKey gradingKey, GradingRecord gradingRecord)
    {
        if (gradingRecord == null) return string.Empty;
        if (gradingCriteria != null && gradingCriteria.UsesGradingKey && gradingKey != null)
        {
            if (!gradingRecord.Points.HasValue) return string.Empty;
            var maxPoints = gradingCriteria.gradingKeyMaxPoints ?? gradingKey.maxPoints.GetValueOrDefault();
            var grade = gradingSystem.CalculateGradeFromPoints(gradingRecord.Points.Value, gradingKey, maxPoints);
            return grade == double.MinValue
                ? string.Empty
                : gradingSystem.GetDisplayValue(gradingSystem.GetRoundedGrade(grade, RoundingBehavior.Real));
        }

        return gradingSystem.GetDisplayValue(gradingRecord.grade);
    }

    /// <summary>
    /// The value of a stored grade in the system's own scale, the one averages are taken over.
    /// </summary>
    public static double GetCalculatableValue(this GradingSystemEnum gradingSystem, int grade)
    {
        return grade / 100d;
    }

    /// <summary>
    /// The grade of the system nearest to a calculated value. Real rounds a value half-way between
    /// two grades up, RealPreferBetterGrade to the better of the two; Up always takes the next
    /// higher and Down the next lower grade. Values outside the scale give its first or last grade.
    /// </summary>
    public static int GetRoundedGrade(this GradingSystemEnum gradingSystem, double exactGrade, RoundingBehavior roundingBehavior)
    {
        var table = GetTable(gradingSystem);
        var grades = table.Ascending;
        if (grades.Length == 0) return ToGrade(exactGrade);

        var value = Math.Round(exactGrade * 100, 6);
        if (value <= grades[0]) return grades[0];
        if (value >= grades[^1]) return grades[^1];

        var upperIndex = 0;
        while (grades[upperIndex] < value) upperIndex++;
        var upper = grades[upperIndex];
        if (upper == value) return upper;
        var lower = grades[upperIndex - 1];

        switch (roundingBehavior)
        {
            case RoundingBehavior.Up:
                return upper;
            case RoundingBehavior.Down:
                return lower;
            default:
                var toLower = value - lower;
                var toUpper = upper - value;
                if (Math.Abs(toLower - toUpper) < 1e-6)
                {
                    if (roundingBehavior == RoundingBehavior.RealPreferBetterGrade)
                        return table.LowerIsBetter ? lower : upper;
                    return upper;
                }

                return toLower < toUpper ? lower : upper;
        }
    }

    /// <summary>
    /// The grade of a weighted sum: combinedGrade is the sum of weight times value, weightsCombined
    /// the sum of the weights. The average is then cut or rounded as the calculation behaviour says;
    /// the *Grade behaviours round it to a grade of the system with roundingBehavior (RoundGrade),
    /// always up (RoundUpGrade) or always down (RoundDownGrade).
    /// </summary>
    public static double CalculateGrade(this GradingSystemEnum gradingSystem, GradeCalculationBehavior gradeCalculationBehavior,
        double combinedGrade, double weightsCombined, RoundingBehavior roundingBehavior)
    {
        if (weightsCombined <= 0) return double.MinValue;
        var average = combinedGrade / weightsCombined;

        return gradeCalculationBehavior switch
        {
            GradeCalculationBehavior.Round100 => Math.Round(average, 2, MidpointRounding.AwayFromZero),
            GradeCalculationBehavior.Round10 => Math.Round(average, 1, MidpointRounding.AwayFromZero),
            GradeCalculationBehavior.Trunc100 => Math.Truncate(Math.Round(average * 100, 6)) / 100,
            GradeCalculationBehavior.Trunc10 => Math.Truncate(Math.Round(average * 10, 6)) / 10,
            GradeCalculationBehavior.Trunc => Math.Truncate(Math.Round(average, 6)),
            GradeCalculationBehavior.RoundGrade => gradingSystem.GetCalculatableValue(gradingSystem.GetRoundedGrade(average, roundingBehavior)),
            GradeCalculationBehavior.RoundUpGrade => gradingSystem.GetCalculatableValue(gradingSystem.GetRoundedGrade(average, RoundingBehavior.Up)),
            GradeCalculationBehavior.RoundDownGrade => gradingSystem.GetCalculatableValue(gradingSystem.GetRoundedGrade(average, RoundingBehavior.Down)),
            _ => average,
        };
    }

    /// <summary>
    /// The value of the grade that points earn under a grading key. The key's limits are the least
    /// share of the maximum points, in percent, for each grade of GetGrades in turn (best first);
    /// the first limit reached gives the grade, and below all of them the worst grade counts.
    /// Without maximum points the points are read as percent. double.MinValue if the key has no
    /// limits.
    /// </summary>
    public static double CalculateGradeFromPoints(this GradingSystemEnum gradingSystem, float points, GradingKey gradingKey, int maxPoints)
    {
        var grades = gradingSystem.GetGrades();
        var limits = ParseLimits(gradingKey?.limits);
        var count = Math.Min(grades.Count, limits.Count);
        if (count == 0) return double.MinValue;

        var percent = maxPoints > 0 ? points * 100d / maxPoints : points;
        // Rounded so that points entered as the limit itself (e.g. 2/3 of 30) reach it.
        percent = Math.Round(percent, 6);
        for (var i = 0; i < count; i++)
        {
            if (percent >= limits[i]) return gradingSystem.GetCalculatableValue(grades[i]);
        }

        return gradingSystem.GetCalculatableValue(grades[count - 1]);
    }

    #endregion Public Methods

    private static List<double> ParseLimits(string limits)
    {
        var result = new List<double>();
        if (string.IsNullOrWhiteSpace(limits)) return result;
        foreach (var part in limits.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            if (!double.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out var limit)) break;
            result.Add(limit);
        }

        return result;
    }
}
