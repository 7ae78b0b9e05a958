namespace Autodesk.Factory.Core.Main
{
    /// <summary>The product's shared services.</summary>
    public static class FactoryCore
    {
        /// <summary>Shows messages; a host with a user interface sets its own.</summary>
        public static IDialogService DialogService { get; set; } = new TraceDialogService();
    }
}
