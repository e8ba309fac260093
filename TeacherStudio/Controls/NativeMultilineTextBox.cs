using System;

namespace TeacherStudio.Controls
{
    /// <summary>
    /// A NativeTextBox over a multi-line platform text field. GetMultilineImplementation must be set
    /// before it is used, as GetImplementation for the single-line field.
    /// </summary>
    public class NativeMultilineTextBox : NativeTextBox
    {
        public static Func<INativeTextBox> GetMultilineImplementation { get; set; } = null!;

        protected override INativeTextBox GetInstance()
        {
            return _instance ??= GetMultilineImplementation.Invoke();
        }
    }
}
