/*
 * Wraps student view models as check-box rows for choosing whom to grade. Each row passes through
 * the name, initials and image of its StudentViewModel, carries an optional attendance, and keeps
 * its own selection flag. SelectedStudents filters the rows by that flag each time it is read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The students offered in "SelectStudentsToGradeTemplate" (SelectStudentsToGradeControl), each
/// with a check box.
/// </summary>
public class SelectStudentsToGradeViewModel : ObservableObject
{
    public SelectStudentsToGradeViewModel(IEnumerable<StudentToGradeViewModel> students)
    {
        // The given sequence is copied once, so later changes to the source are not seen here.
        Students = new ObservableCollection<StudentToGradeViewModel>(students);
    }

    public ObservableCollection<StudentToGradeViewModel> Students { get; }

    /// <summary>
    /// Builds a new list on each read and raises no change notification of its own; read it when
    /// the choice is confirmed.
    /// </summary>
    public List<StudentToGradeViewModel> SelectedStudents => Students.Where(student => student.IsSelected).ToList();
}

/// <summary>
/// One student to choose for grading, with the attendance the grade will belong to.
/// </summary>
public class StudentToGradeViewModel : ObservableObject
{
    private bool _isSelected;

    public StudentToGradeViewModel(StudentViewModel student, Attendance? attendance)
    {
        StudentViewModel = student;
        Attendance = attendance;
    }

    public StudentViewModel StudentViewModel { get; }

    public Student Student => StudentViewModel.Student;

    /// <summary>
    /// May be null; it is kept exactly as passed in.
    /// </summary>
    public Attendance? Attendance { get; }

    public string Name => StudentViewModel.DisplayName;

    public string Initials => StudentViewModel.Initials;

    public object? Image => StudentViewModel.ImageSource;

    public bool IsSelected
    {
        get => _isSelected;
        // SetProperty raises PropertyChanged only when the value actually differs.
        set => SetProperty(ref _isSelected, value);
    }
}
