/*
 * Stores a BOM guid string and writes it to XML under a child node named BOM, with the inherited
 * m_Guid under a DATASHEET_GUID child. SetFromXml reads the FILE_NAME value back from each child.
 * Copy and DataMemberInfos carry only the BOM guid. Both XML methods return false and do nothing
 * when given a null node.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[CustomBinding(FactoryGenericDataType.FILE)]
internal class CBomAssetControlData : CPersistentDataObject, IFactoryData
{
    const string XMLNODE_BOM = "BOM";
    const string XMLNODE_QUANTITY_GUID = "QUANTITY_GUID";
    const string XMLNODE_DATASHEET_GUID = "DATASHEET_GUID";
    const string XMLNODE_FILE_NAME = "FILE_NAME";

    public CBomAssetControlData()
        : base()
    { }

    #region IFactoryData Members

    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        if (node != null)
        {
            // The BOM child receives strBomGuid with both the QUANTITY_GUID and FILE_NAME tag
            // names passed, but SetFromXml looks only under FILE_NAME when reading it back.
            ITS.CXMLNode bomGuid = node.CreateChildNode(XMLNODE_BOM);
            CPersistentDataObject.AddStringToXml(bomGuid, strBomGuid, XMLNODE_QUANTITY_GUID, XMLNODE_FILE_NAME);

            ITS.CXMLNode DatasheetGuid = node.CreateChildNode(XMLNODE_DATASHEET_GUID);
            CPersistentDataObject.AddStringToXml(DatasheetGuid, this.m_Guid, XMLNODE_FILE_NAME);

            return true;
        }

        return false;
    }

    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        if (node != null)
        {
            ITS.CXMLNode optionGuid = CPersistentDataObject.GetXmlNode(node, XMLNODE_BOM);
            this.strBomGuid = CPersistentDataObject.GetXmlNodeData(optionGuid, XMLNODE_FILE_NAME);

            ITS.CXMLNode datasheetGuid = CPersistentDataObject.GetXmlNode(node, XMLNODE_DATASHEET_GUID);
            this.m_Guid = CPersistentDataObject.GetXmlNodeData(datasheetGuid, XMLNODE_FILE_NAME);
            return true;

        }

        return false;
    }

    #endregion

    #region ICopyStructure Members

    /// <summary>
    /// Only strBomGuid is taken from the source; m_Guid keeps this object's current value.
    /// </summary>
    public override bool Copy(Factory.ICopyStructure from)
    {
        this.strBomGuid = ((CBomAssetControlData)from).strBomGuid;
        return true;
    }

    #endregion

    #region IFactoryDataStructure Members

    public override Factory.DataObjectTypeEnum FactoryType
    {
        get { return Factory.DataObjectTypeEnum.FactoryBOMAssetControlData; }
    }

    public override int ExtendedFactoryType
    {
        get { return (int)Factory.DataObjectTypeEnum.FactoryBOMAssetControlData; }
    }

    #endregion

    #region IDataMemberStructure Members

    public override List<CParameterInfo> DataMemberInfos
    {
        get
        {
            return new List<CParameterInfo>(new CParameterInfo[]
            {
                new CParameterInfo("strBomGuid", this.strBomGuid, CParameterDataType.String),

            });
        }
    }

    #endregion

    #region properties

    public string BomGuid
    {
        set { this.strBomGuid = value; }
        get { return this.strBomGuid; }
    }

    #endregion

    #region members
    /// <summary>
    /// Empty until set through BomGuid, Copy or SetFromXml.
    /// </summary>
    private string strBomGuid = "";
    #endregion
}
