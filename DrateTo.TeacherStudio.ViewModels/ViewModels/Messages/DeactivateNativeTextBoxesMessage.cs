using DrateTo.TeacherStudio.ViewModels;

namespace ViewModels.Messages
{
	
	// published when request scope closes to ensure they can't remain visible
	// in the event that GC doesn't happen
	public class DeactivateNativeTextBoxesMessage : MessageBase
    {

	}
}
