/*
 * Holds one student row in an import list: editable personal fields, a selection flag and derived
 * display values. Setters raise change notifications for the derived DisplayName, DisplayBirthday
 * and GenderImage when their source fields change, so bindings to those read-only values refresh.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Globalization;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentToImportViewModel : ObservableObject
    {
        public StudentToImportViewModel()
        { }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool HasImage => false;

        /// <summary>
        /// If one part is null, the other still shows with the space: FirstName Ann and no LastName
        /// gives "Ann ", and both null give a single space.
        /// </summary>
        public string DisplayName => FirstName + " " + LastName;

        private string _firstName;

        public string FirstName
        {
            get => _firstName;
            set
            {
                // DisplayName is raised even when SetProperty finds the value unchanged; the same
                // holds for LastName and for DisplayBirthday in the Birthday setter.
                SetProperty(ref _firstName, value);
                OnPropertyChanged(nameof(DisplayName));
            }
        }
        private string _lastName;

        public string LastName
        {
            get => _lastName;
            set
            {
                SetProperty(ref _lastName, value);
                OnPropertyChanged(nameof(DisplayName));
            }
        }


        private DateTime? _birthday;

        public DateTime? Birthday
        {
            get => _birthday;
            set
            {
                SetProperty(ref _birthday, value);
                OnPropertyChanged(nameof(DisplayBirthday));
            }
        }

        private string _id;

        public string Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        private string _address;
        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        private string _gender;
        public string Gender
        {
            get => _gender;
            // Unlike the name setters, this one raises GenderImage only when the value actually
            // changed.
            set { if (SetProperty(ref _gender, value)) OnPropertyChanged(nameof(GenderImage)); }
        }

        public string DisplayBirthday
        {
            get
            {
                if (!_birthday.HasValue) return string.Empty;

                // Uses the current culture's short date pattern, so under en-US a birthday of 14
                // March 2015 reads 3/14/2015; with no value the result is an empty string.
                return _birthday.Value.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
            }
        }
        private string _phone;
        public string Phone
        {
            get => _phone;
            set => SetProperty(ref _phone, value);
        }
        private string _email;
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }


        public Uri GenderImage
        {
            get
            {
                if (_gender == null)
                    return null;

                // Case-insensitive through ToLowerInvariant: M or m gives the male asset, and w,
                // W, f or F give the female one. Any other value, like null, gives null.
                switch (_gender.ToLowerInvariant())
                {
                    case "m":
                        return new Uri("ms-appx:///Assets/Male.png");
                    case "w":
                    case "f":
                        return new Uri("ms-appx:///Assets/Female.png");
                }

                return null;
            }
        }
    }
}
