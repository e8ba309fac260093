/*
 * Groups student grades under one date and column number; the constructor starts Grades empty so
 * callers can add without a null check.
 */
using System;
using System.Collections.Generic;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class DateTimeColumnAggregate
    {
        public DateTime Date { get; set; }
        public int Column { get; set; }
        public List<StudentGradeAggregate> Grades { get; set; }

        public DateTimeColumnAggregate()
        {
            Grades = new List<StudentGradeAggregate>();
        }
    }
}
