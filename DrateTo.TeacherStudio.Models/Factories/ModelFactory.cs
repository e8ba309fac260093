/*
 * Builds new grading criteria, grading records and seats, filling their foreign keys and flags
 * from the arguments. Each method returns a fresh object, and properties not listed in its
 * initializer are not assigned here.
 */
namespace DrateTo.TeacherStudio.Models.Factories;

public interface IModelFactory
{
	GradingCriteria CreateRootGradingCriteria(int _courseFK, string _gradingSystemFK, int _weight = 1);
	GradingCriteria CreateChildGradingCriteria(string _gradingSystemFK, int _gradingcriteriaFK, bool _isCategory, int _weight = 1);
	GradingRecord CreateGradingRecord(int gradingCriteriaFK_, int courseMembershipFK_, int studentFk_);
	Seat CreateSeatingPlan(CourseMembership membership, int? studentColumn, int? studentRow);
}

public class ModelFactory : IModelFactory
{
	/// <summary>
	/// A root criterion is always a category tied to a course, and no parent criterion is set.
	/// </summary>
	public GradingCriteria CreateRootGradingCriteria(int _courseFK, string _gradingSystemFK, int _weight = 1)
	{
		return new GradingCriteria()
		{
			courseFK = _courseFK,
			gradingsystemFK = _gradingSystemFK,
			isCategory = true,
			weight = _weight
		};
	}
	
	/// <summary>
	/// A child gets a parent criterion but no course key.
	/// </summary>
	public GradingCriteria CreateChildGradingCriteria(string _gradingSystemFK, int _gradingcriteriaFK, bool _isCategory, int _weight = 1)
	{
		return new GradingCriteria()
		{
			gradingsystemFK = _gradingSystemFK,
			gradingcriteriaFK = _gradingcriteriaFK,
			isCategory = _isCategory,
			weight = _weight
		};
	}

	public GradingRecord CreateGradingRecord(int gradingCriteriaFK_, int courseMembershipFK_, int studentFk_)
	{
		return new GradingRecord()
		{
			gradingcriteriaFK = gradingCriteriaFK_,
			coursemembershipFK = courseMembershipFK_,
			studentFk = studentFk_
		};
	}
	
	/// <summary>
	/// Reads only membership.id, and a null column or row is passed through unchanged.
	/// </summary>
	public Seat CreateSeatingPlan(CourseMembership membership, int? studentColumn, int? studentRow)
	{
		return new Seat
		{
			courseMembershipFK = membership.id,
			column = studentColumn,
			row = studentRow
		};
	}
}
