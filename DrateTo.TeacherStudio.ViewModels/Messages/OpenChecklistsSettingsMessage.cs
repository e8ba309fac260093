namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks to open the checklist settings for the given kind of list.
    /// </summary>
    public class OpenChecklistsSettingsMessage : MessageBase
    {
        public OpenChecklistsSettingsMessage(ChecklistType checklistType)
        {
            ChecklistType = checklistType;
        }

        public ChecklistType ChecklistType { get; private set; }
    }
}
