namespace Autodesk.Factory.Common.MachineKit
{
    /// <summary>
    /// Reasons a connector's parameter mapping can fail; None means no issue.
    /// </summary>
    internal enum IssueType
    {
        None,

        /// <summary>
        /// Unable to locate a connector on the selected object.
        /// </summary>
        NoConnector,

        /// <summary>
        /// Asset is missing required parameters. Please check the asset in the content center library.
        /// </summary>
        MissingAssetParameter,

        /// <summary>
        /// Unable to locate connector class or connector class file. Please verify the connector class information entered.
        /// </summary>
        NoParameterMappingFound,

        /// <summary>
        /// No parameter mappings could be found because the connector class could not be determined.
        /// </summary>
        UnspecifiedConnectorClass
    }
}
