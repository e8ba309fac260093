using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Platform;
using Avalonia.Platform.Storage;

namespace TeacherStudio.Tests;

/// <summary>
/// The storage provider of the headless window (the headless platform has none): paths resolve to
/// Avalonia's own file-system items, as on the desktop, and a file or folder picker answers with the
/// next path a test queued in <see cref="PickedPaths"/>, as if the user had chosen it (nothing queued
/// = the user cancelled). IStorageProvider can't be implemented in code, so a DispatchProxy answers it.
/// </summary>
public class TestStorageProvider : IStorageProviderFactory
{
    public static readonly Queue<string> PickedPaths = new();

    /// <summary>Makes every window take this provider (Avalonia's registration point for custom providers).</summary>
    public static void Register()
    {
        const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        var locator = typeof(AvaloniaLocator).GetProperty("CurrentMutable", any)!.GetValue(null)!;
        var binding = locator.GetType().GetMethod("Bind", any)!.MakeGenericMethod(typeof(IStorageProviderFactory)).Invoke(locator, null)!;
        binding.GetType().GetMethod("ToConstant", any)!.MakeGenericMethod(typeof(TestStorageProvider)).Invoke(binding, new object[] { new TestStorageProvider() });
    }

    public IStorageProvider CreateProvider(TopLevel topLevel) => DispatchProxy.Create<IStorageProvider, Provider>();

    private static readonly Type BclFile = typeof(IStorageFile).Assembly.GetType("Avalonia.Platform.Storage.FileIO.BclStorageFile", true)!;
    private static readonly Type BclFolder = typeof(IStorageFile).Assembly.GetType("Avalonia.Platform.Storage.FileIO.BclStorageFolder", true)!;

    public static IStorageFile File(string path) => (IStorageFile)Activator.CreateInstance(BclFile, new FileInfo(path))!;

    public static IStorageFolder Folder(string path) => (IStorageFolder)Activator.CreateInstance(BclFolder, new DirectoryInfo(path))!;

    public class Provider : DispatchProxy
    {
        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            PickedPaths.TryPeek(out var picked);
            switch (method!.Name)
            {
                case "get_CanOpen" or "get_CanSave" or "get_CanPickFolder":
                    return true;
                case "OpenFilePickerAsync":
                    return Task.FromResult<IReadOnlyList<IStorageFile>>(PickedPaths.TryDequeue(out _) ? new[] { File(picked!) } : Array.Empty<IStorageFile>());
                case "SaveFilePickerAsync":
                    return Task.FromResult(PickedPaths.TryDequeue(out _) ? File(picked!) : null);
                case "OpenFolderPickerAsync":
                    return Task.FromResult<IReadOnlyList<IStorageFolder>>(PickedPaths.TryDequeue(out _) ? new[] { Folder(picked!) } : Array.Empty<IStorageFolder>());
                case "TryGetFileFromPathAsync":
                    var file = ((Uri)args![0]!).LocalPath;
                    return Task.FromResult(System.IO.File.Exists(file) ? File(file) : null);
                case "TryGetFolderFromPathAsync":
                    var folder = ((Uri)args![0]!).LocalPath;
                    return Task.FromResult(Directory.Exists(folder) ? Folder(folder) : null);
                default:
                    throw new NotSupportedException(method.Name);
            }
        }
    }
}
