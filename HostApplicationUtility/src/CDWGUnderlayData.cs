/*
 * Carries a DWG model file name as factory data. XML reading and writing are not supported and
 * both report false, so the name moves between objects only through Copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[CustomBinding(FactoryGenericDataType.FILE)]
internal class CDWGUnderlayData : CPersistentDataObject, IFactoryData
{
    public CDWGUnderlayData()
        : base()
    { }

    public override string ToString()
    {
        return "<<CDWGUnderlayData>>";
    }

    #region IFactoryData Members

    /// <summary>
    /// Writes nothing and returns false; SetFromXml likewise leaves the object untouched.
    /// </summary>
    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        return false;
    }

    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        return false;
    }

    #endregion

    #region ICopyStructure Members

    public override bool Copy(Factory.ICopyStructure from)
    {
        this.m_strDWGModelFileName = ((CDWGUnderlayData)from).DWGModelFileName;
        return true;
    }

    #endregion

    #region IFactoryDataStructure Members

    public override Factory.DataObjectTypeEnum FactoryType
    {
        get { return Factory.DataObjectTypeEnum.FactoryDWGUnderlayData; }
    }

    public override int ExtendedFactoryType
    {
        get { return (int)Factory.DataObjectTypeEnum.FactoryDWGUnderlayData; }
    }

    #endregion

    #region IDataMemberStructure Members

    public override List<CParameterInfo> DataMemberInfos
    {
        get
        {
            return new List<CParameterInfo>(new CParameterInfo[]
            {
                new CParameterInfo("m_strDWGModelFileName", this.m_strDWGModelFileName, CParameterDataType.String),
            });
        }
    }

    #endregion

    #region properties

    /// <summary>
    /// Read-only: within this class only Copy assigns the backing field, so a new instance reports
    /// an empty string.
    /// </summary>
    public string DWGModelFileName
    {
        get { return m_strDWGModelFileName; }
    }

    #endregion

    #region members

    private string m_strDWGModelFileName = "";

    #endregion
}
