using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.FileManagementSystem.Common;

public sealed class MgdPublishUtility: IPublishUtilities, IDisposable
{
    public MgdPublishUtility()
    {
    }

    private void Cleanup()
    {
    }

    public bool AddRenamedParameterDataToFamily(Inventor.Document document, Family family)
    {
        ICollection<InventorParameter> parameters = new Collection<InventorParameter>();

        // The helper fills parameters; the family changes only when it reports them found.
        var found= AssetVariantsHelper.GetInventorDocumentRenamedParameters(document, parameters);

        if (found)
        {
            foreach(var parameter in parameters)
            {
                // Appended without checking for parameters the family already holds.
                family.FamilyParameters.Add(parameter);
            }
        }

        return found;
    }

    /// <summary>
    /// Only marks the file editable in the vault, returning that call's result.
    /// </summary>
    public bool UploadToVault(string fullFileName)
    {
        return FactoryFileManagementSystem.MakeFileEditable(fullFileName, false);
    }

    protected void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
