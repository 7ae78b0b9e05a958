/*
 * A factory data type with no fields of its own: it reports its factory type and delegates XML
 * writing to the base class. Every other operation returns success without changing anything.
 */
using System.Collections.Generic;
using System.Linq;

[CustomBinding(FactoryGenericDataType.FILE)]
internal class CConvertFactoryData : CPersistentDataObject, IFactoryData
{
    public CConvertFactoryData()
        : base()
    { }

    public override string ToString()
    {
        return "<<CConvertFactoryData>>";
    }

    /// <summary>
    /// Both node methods ignore their argument and return 0.
    /// </summary>
    public int ValidateConvertFactoryNode(ITS.CXMLNode node)
    {
        return 0;
    }

    public int SaveConvertFactoryNode(ITS.CXMLNode node)
    {
        return 0;
    }

    #region IFactoryData Members

    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        base.AddToXml(node);
        return true;
    }

    /// <summary>
    /// Reads nothing, not even base data, although AddToXml writes base data.
    /// </summary>
    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        return true;
    }

    #endregion

    #region ICopyStructure Members

    public override bool Copy(Factory.ICopyStructure from)
    {
        return true;
    }

    #endregion

    #region IFactoryDataStructure Members

    public override Factory.DataObjectTypeEnum FactoryType
    {
        get { return Factory.DataObjectTypeEnum.FactoryConvertData; }
    }

    public override int ExtendedFactoryType
    {
        get { return (int)Factory.DataObjectTypeEnum.FactoryConvertData; }
    }

    #endregion

    #region IDataMemberStructure Members

    /// <summary>
    /// Always empty, since the class has no members to describe.
    /// </summary>
    public override List<CParameterInfo> DataMemberInfos
    {
        get
        {
            return new List<CParameterInfo>(new CParameterInfo[]
            {
  
            });
        }
    }

    #endregion


}
