using System;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a seating plan was saved. Creating the message records the time in SeatingPlanUpdate,
    /// so views built before that time know that their seating plan is out of date.
    /// </summary>
    public class SeatingPlanUpdatedMessage : MessageBase
    {
        public SeatingPlanUpdatedMessage()
        {
            SeatingPlanUpdate = DateTime.Now;
        }

        /// <summary>
        /// Null until a seating plan was updated in this run of the program.
        /// </summary>
        public static DateTime? SeatingPlanUpdate { get; private set; }
    }
}
