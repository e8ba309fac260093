/*
 * Declares on/off and pause/resume switches for automatic syncing, plus two awaitable sync calls.
 */
namespace DrateTo.TeacherStudio.ServiceInterfaces;

public interface IAutoSyncService
{
    void Activate();
    void Deactivate();
    Task ForceAutoSync();
    Task EnsureAutoSyncUploadOnClose(bool showUI);
    void Pause();
    void Resume();
}
