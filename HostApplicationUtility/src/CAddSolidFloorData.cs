/*
 * Holds three string lists (Modify, Enable, Objects) and an array of LineRow entries as persistent
 * factory data. XML reading and writing are left to the base class. Copy takes the lists by
 * reference but rebuilds the LineRow array element by element. DataMemberInfos reports only the
 * three lists.
 */
using System.Collections.Generic;
using System.Linq;

[CustomBinding(FactoryGenericDataType.FILE)]
internal class CAddSolidFloorData : CPersistentDataObject, IFactoryData
{
    public CAddSolidFloorData()
        : base()
    { }

    #region IFactoryData Members

    /// <summary>
    /// Writes nothing of its own and returns true without checking the base call.
    /// </summary>
    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        base.AddToXml(node);
        return true;
    }

    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        base.SetFromXml(node);
        return true;
    }

    #endregion

    #region ICopyStructure Members

    public override bool Copy(Factory.ICopyStructure from)
    {
        // Assignment shares the source's list instances, so later edits made through either object
        // show up in both. The argument must be a CAddSolidFloorData, or the cast throws
        // InvalidCastException.
        this.m_lstModify = ((CAddSolidFloorData)from).m_lstModify;
        this.m_lstEnable = ((CAddSolidFloorData)from).m_lstEnable;
        this.m_lstObjects = ((CAddSolidFloorData)from).m_lstObjects;
        // Unlike the lists, LineRows is deep-copied. For a source array of length 3, a new array
        // of 3 gets three fresh LineRow objects, each filled by LineRow.Copy. The source array
        // must not be null.
        int length = ((CAddSolidFloorData)from).LineRows.GetLength(0);
        this.LineRows = new LineRow[length];
        for (int i = 0; i < length; i++)
        {
            this.LineRows[i] = new LineRow();
            this.LineRows[i].Copy(((CAddSolidFloorData)from).LineRows[i]);
        }
        return true;
    }

    #endregion

    #region IFactoryDataStructure Members

    public override Factory.DataObjectTypeEnum FactoryType
    {
        get { return Factory.DataObjectTypeEnum.FactoryAddSolidFloorData; }
    }

    public override int ExtendedFactoryType
    {
        get { return (int)Factory.DataObjectTypeEnum.FactoryAddSolidFloorData; }
    }

    #endregion

    #region IDataMemberStructure Members

    /// <summary>
    /// A new list is built on each read, and LineRows is not among the reported members.
    /// </summary>
    public override List<CParameterInfo> DataMemberInfos
    {
        get
        {
            return new List<CParameterInfo>(new CParameterInfo[]
            {
                new CParameterInfo("Modify", this.m_lstModify, CParameterDataType.List),
                new CParameterInfo("Enable", this.m_lstEnable, CParameterDataType.List),
                new CParameterInfo("Objects", this.m_lstObjects, CParameterDataType.List),
            });
        }
    }

    #endregion

    #region properties

    public List<string> Modify
    {
        get { return m_lstModify; }
    }

    public List<string> Enable
    {
        get { return m_lstEnable; }
    }
    public List<string> Objects
    {
        get { return m_lstObjects; }
    }
    public LineRow[] LineRows
    {
        get { return this.m_LineRows; }
        set { this.m_LineRows = value; }
    }

    #endregion

    #region members

    private List<string> m_lstModify = new List<string>();
    private List<string> m_lstEnable = new List<string>();
    private List<string> m_lstObjects = new List<string>();
    /// <summary>
    /// Starts with one slot holding null until LineRows is set or Copy replaces the array.
    /// </summary>
    private LineRow[] m_LineRows = new LineRow[1];
    #endregion
}
