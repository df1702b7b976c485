/*
 * Startup flags that are read once while the application is constructed.
 */
namespace Brarovo.Front.Main
{
    public sealed class AppStartupOptions
    {
        public bool EntitiesStorageDeletingRequested { get; init; }
        public bool HideWindowOnStart { get; init; }
    }
}
