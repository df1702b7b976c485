namespace Brarovo.Front.Api
{
    /// <summary>
    /// The services the program's API offers to plugins.
    /// </summary>
    public static class ApiServiceProviderFactory
    {
        public static IFrontOfficeExtensionsService ExtensionsService { get; } = new FrontOfficeExtensionsService();
    }
}
