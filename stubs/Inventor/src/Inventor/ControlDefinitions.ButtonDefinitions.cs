// Stand-in for the Inventor API: adding a button command.
namespace Inventor
{
    public partial interface ControlDefinitions
    {
        ButtonDefinition AddButtonDefinition(string DisplayName, string InternalName, CommandTypesEnum Classification,
            object ClientId = null, string DescriptionText = "", string ToolTipText = "");
    }
}
