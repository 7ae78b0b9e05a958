/*
 * Keeps an output file name and a BOM job guid as factory data. XML serialization is handed to the
 * base class, while Copy and DataMemberInfos handle the two strings directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[CustomBinding(FactoryGenericDataType.FILE)]
internal class CFactoryBOMData : CPersistentDataObject, IFactoryData
{
    public CFactoryBOMData()
        : base()
    { }

    #region IFactoryData Members

    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        base.AddToXml(node);
        return true;
    }

    /// <summary>
    /// Returns true without checking what the base read; the two strings are not read here.
    /// </summary>
    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        base.SetFromXml(node);
        return true;
    }

    #endregion

    #region ICopyStructure Members

    /// <summary>
    /// Assigns through the setters; a source that is not a CFactoryBOMData makes the first cast
    /// throw before any field changes.
    /// </summary>
    public override bool Copy(Factory.ICopyStructure from)
    {
        OutPutFileName = ((CFactoryBOMData)from).OutPutFileName;
        BomJobGuid = ((CFactoryBOMData)from).BomJobGuid;

        return true;
    }

    #endregion

    #region IFactoryDataStructure Members

    public override Factory.DataObjectTypeEnum FactoryType
    {
        get { return Factory.DataObjectTypeEnum.FactoryBOMData; }
    }

    public override int ExtendedFactoryType
    {
        get { return (int)Factory.DataObjectTypeEnum.FactoryBOMData; }
    }

    #endregion

    #region IDataMemberStructure Members

    public override List<CParameterInfo> DataMemberInfos
    {
        get
        {
            return new List<CParameterInfo>(new CParameterInfo[]
            {
                new CParameterInfo("OutPutFileName", this.OutPutFileName, CParameterDataType.String),
                new CParameterInfo("BomJobGuid", this.BomJobGuid, CParameterDataType.String)

            });
        }
    }

    #endregion

    #region properties

    public string OutPutFileName
    {
        set { m_strOutPutFileName = value; }
        get { return m_strOutPutFileName; }
    }

    public string BomJobGuid
    {
        set { m_strBomJobGuid = value; }
        get { return m_strBomJobGuid; }
    }

    #endregion

    #region members

    /// <summary>
    /// Both default to empty strings rather than null.
    /// </summary>
    private string m_strOutPutFileName = "";
    private string m_strBomJobGuid = "";

    #endregion
}
