namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks to open the options of the given kind.
    /// </summary>
    public class OpenOptionsMessage : MessageBase
    {
        public OpenOptionsMessage(OptionsType optionsType)
        {
            OptionsType = optionsType;
        }

        public OptionsType OptionsType { get; private set; }
    }
}
