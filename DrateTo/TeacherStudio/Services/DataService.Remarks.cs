/*
 * Records and queries remarks, which link one attendance to one remark status, and queues events
 * for later application. Reads filter the in-memory lists _attendanceRemarks and _remarkStatuus,
 * while writes go through _connection, InsertObject and DeleteObject. The public add path resolves
 * or creates the attendance, saves it if new, then inserts the link. Status lookups collect the
 * attendances' remark links and map them back to RemarkStatus rows.
 */
using System.Collections.Immutable;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using SQLite;
using System.Text.Json;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
  public IList<AttendanceRemark> GetAttendanceRemarks(Attendance attendance) =>
    _attendanceRemarks.Where(attendanceRemark => attendanceRemark.attendanceFK == attendance.id).ToList();

  private Attendance AddAttendanceRemark(int remarkStatusId, int appointmentId, int courseMembershipId)
  {
    var remarkStatus = _connection.Get<RemarkStatus>(remarkStatusId);
    var attendance = GetAttendance(courseMembershipId, appointmentId, true);
    return AddAttendanceRemark(remarkStatus, attendance);
  }

  public Attendance AddAttendanceRemark(RemarkStatus remarkStatus, Appointment appointment,
    CourseMembership courseMembership)
  {
    var attendance = GetAttendance(courseMembership, appointment, true);
    return AddAttendanceRemark(remarkStatus, attendance);
  }

  /// <summary>
  /// Saves a new attendance first so that its id exists before the remark's attendanceFK takes it.
  /// A status already linked to this attendance is not inserted again, so repeated calls leave one
  /// remark per status.
  /// </summary>
  private Attendance AddAttendanceRemark(RemarkStatus remarkStatus, Attendance attendance)
  {
    if (attendance.IsNew)
    {
      attendance.IsNew = false;
      InsertObject(attendance);
    }

    var attendanceRemark = GetAttendanceRemarks(attendance).FirstOrDefault(attendanceRemark_ =>
      attendanceRemark_.remarkStatusFK == remarkStatus.id && attendanceRemark_.attendanceFK == attendance.id);
    if (attendanceRemark is null)
    {
      attendanceRemark = new AttendanceRemark
      {
        attendanceFK = attendance.id,
        remarkStatusFK = remarkStatus.id
      };
      InsertObject(attendanceRemark);
    }

    return attendance;
  }

  /// <summary>
  /// A status id with no matching row does nothing; the attendance is loaded only after the status
  /// is found.
  /// </summary>
  private void RemoveAttendanceRemark(int remarkStatusId, int attendanceId)
  {
    var remarkStatus = _connection.Table<RemarkStatus>().SingleOrDefault(rs => rs.id == remarkStatusId);
    if (remarkStatus is not null)
    {
      var attendance = _connection.Get<Attendance>(attendanceId);
      RemoveAttendanceRemark(remarkStatus, attendance);
    }
  }

  private void RemoveAttendanceRemark(RemarkStatus remarkStatus, Attendance attendance)
  {
    var attendanceRemark = GetAttendanceRemarks(attendance).FirstOrDefault(attendanceRemark_ =>
      attendanceRemark_.remarkStatusFK == remarkStatus.id && attendanceRemark_.attendanceFK == attendance.id);
    if (attendanceRemark is not null)
    {
      DeleteObject(attendanceRemark);
    }
  }

  private void DeleteRemarkStatus(int remarkStatusId)
  {
    var remarkStatus = _connection.Get<RemarkStatus>(remarkStatusId);
    DeleteObject(remarkStatus);
  }

  public RemarkStatus GetRemarkStatus(int id)
  {
    return _remarkStatuus.SingleOrDefault(remarkStatus => remarkStatus.id == id);
  }

  /// <summary>
  /// Counts remark links with this status over the membership's attendances. For example, with
  /// three attendances where two carry the status, the result is 2.
  /// </summary>
  public int GetAttendanceRemarksSum(Student student, CourseMembership courseMembership, RemarkStatus remarkStatus)
  {
    var attendances = GetAttendances(courseMembership, false);
    return _attendanceRemarks.Where(attendanceRemark =>
      attendanceRemark.remarkStatusFK == remarkStatus.id &&
      attendances.Any(attendance => attendance.id == attendanceRemark.attendanceFK)).Count();
  }

  public List<RemarkStatus> GetRemarkStatuses(Attendance attendance)
  {
    // Reduces the links to one per status; the result keeps the order of _remarkStatuus, not the
    // order of the remarks.
    var attendanceRemarks = GetAttendanceRemarks(attendance).DistinctBy(attendanceRemark => attendanceRemark.remarkStatusFK);
    return _remarkStatuus.Where(remarkStatus =>
      attendanceRemarks.Any(attendanceRemark => attendanceRemark.remarkStatusFK == remarkStatus.id)).ToList();
  }

  public List<RemarkStatus> GetRemarkStatuses(Student student, CourseMembership courseMembership)
  {
    var attendances = GetAttendances(courseMembership, false);
    // Gathers every link belonging to any of the membership's attendances, one per status.
    var attendanceRemarks = _attendanceRemarks.Where(attendanceRemark => attendances.Any(attendance => attendance.id == attendanceRemark.attendanceFK)).DistinctBy(attendanceRemark => attendanceRemark.remarkStatusFK);
    return _remarkStatuus.Where(remarkStatus_ =>
      attendanceRemarks.Any(attendanceRemark => attendanceRemark.remarkStatusFK == remarkStatus_.id)).ToList();
  }

  /// <summary>
  /// Always queues the event. When _applyEvents is set, it returns the result of ApplyEvents;
  /// otherwise it returns null.
  /// </summary>
  public async Task<object> AddEvent(Event @event)
  {
    _events.Add(@event);
    if (_applyEvents)
    {
      return await ApplyEvents();
    }

    return null;
  }

  /// <summary>
  /// An event matches T only when its type string equals T's full name; only then is its JSON
  /// content deserialized into T.
  /// </summary>
  private bool IsEvent<T>(Event @event, out T content)
  {
    if (@event.type == typeof(T).FullName)
    {
      content = JsonSerializer.Deserialize<T>(@event.content);
      return true;
    }

    content = default;
    return false;
  }

}
