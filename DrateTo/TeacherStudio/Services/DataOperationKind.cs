/*
 * Names three kinds of data change, each pinned to a fixed integer value.
 */
namespace DrateTo.TeacherStudio.Services {
    
    
    public enum DataOperationKind {
        
        Insert = 0,
        
        Update = 1,
        
        Remove = 2,
    }
}
