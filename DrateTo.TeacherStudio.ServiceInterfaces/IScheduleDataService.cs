/*
 * Same name as IDataService.GetAllNotBlockedAppointments, but returns a List of
 * AppointmentAggregate instead of an IList of Appointment.
 */
using System.Collections.Generic;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IScheduleDataService
    {
        List<AppointmentAggregate> GetAllNotBlockedAppointments();

    }
}
