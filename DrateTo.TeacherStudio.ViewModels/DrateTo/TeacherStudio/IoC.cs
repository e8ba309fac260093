using System;
using Microsoft.Extensions.DependencyInjection;

namespace DrateTo.TeacherStudio;

/// <summary>
/// The program's service container. Registrations go into Services until the first GetService
/// call, which builds the provider once; from then on IsInitialized is true.
/// </summary>
public static class IoC
{
    private static IServiceProvider _serviceProvider;

    public static IServiceCollection Services { get; } = new ServiceCollection();

    public static bool IsInitialized => _serviceProvider != null;

    /// <summary>
    /// Returns null for a type that was never registered.
    /// </summary>
    public static T GetService<T>()
    {
        _serviceProvider ??= Services.BuildServiceProvider();
        return _serviceProvider.GetService<T>();
    }
}
