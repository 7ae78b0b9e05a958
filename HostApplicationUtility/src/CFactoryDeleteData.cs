/*
 * Collects five string lists for a delete operation: the Inventor, factory, IFCDXF and PDF path
 * lists and a name list. AddToXml saves each list under the name from the matching DataMemberInfos
 * entry, and SetFromXml reads the same names back. A list is replaced only when its node exists.
 * The index used for each list must match its position in the DataMemberInfos getter, or a list
 * would be saved or loaded under another list's name. Copy shares list instances with the source.
 */
using System.Collections.Generic;
using System.Linq;

[CustomBinding(FactoryGenericDataType.FILE)]
internal class CFactoryDeleteData : CPersistentDataObject, IFactoryData
{
    /// <summary>
    /// Tag names passed to SaveStringListToXml: every list uses FILELIST. The four path lists use
    /// FILE for their items, while the name list uses NAME.
    /// </summary>
    const string XMLNODE_FILE_LIST = "FILELIST";
    const string XMLNODE_FILE = "FILE";
    const string XMLNODE_NAME = "NAME";

    public CFactoryDeleteData()
        : base()
    { }

    public override string ToString()
    {
        return "<<CFactoryDeleteData>>";
    }

    #region IFactoryData Members

    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        // Unlike CCreateSubLayoutData, no child node is created first; the parent node, the member
        // name and the tag names go straight to SaveStringListToXml. DataMemberInfos rebuilds its
        // list on each of the five accesses.
        CPersistentDataObject.SaveStringListToXml(node, m_lstInventorPath, DataMemberInfos[0].m_strName, XMLNODE_FILE_LIST, XMLNODE_FILE);
        CPersistentDataObject.SaveStringListToXml(node, m_lstFactoryPath, DataMemberInfos[1].m_strName, XMLNODE_FILE_LIST, XMLNODE_FILE);
        CPersistentDataObject.SaveStringListToXml(node, m_lstIFCDXFPath, DataMemberInfos[2].m_strName, XMLNODE_FILE_LIST, XMLNODE_FILE);
        CPersistentDataObject.SaveStringListToXml(node, m_lstPDFPath, DataMemberInfos[3].m_strName, XMLNODE_FILE_LIST, XMLNODE_FILE);
        CPersistentDataObject.SaveStringListToXml(node, m_lstName, DataMemberInfos[4].m_strName, XMLNODE_FILE_LIST, XMLNODE_NAME);
        return true;
    }

    /// <summary>
    /// Each block declares its own node1, keeping the five lookups separate. A missing node leaves
    /// that list as it was, so XML holding only some of the nodes updates only those lists.
    /// </summary>
    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        {
            ITS.CXMLNode node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[0].m_strName);
            if ((node1 != null))
            {
                this.m_lstInventorPath = CPersistentDataObject.GetStructuredList(node1);
            }
        }

        {
            ITS.CXMLNode node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[1].m_strName);
            if ((node1 != null))
            {
                this.m_lstFactoryPath = CPersistentDataObject.GetStructuredList(node1);
            }
        }

        {
            ITS.CXMLNode node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[2].m_strName);
            if ((node1 != null))
            {
                this.m_lstIFCDXFPath = CPersistentDataObject.GetStructuredList(node1);
            }
        }

        {
            ITS.CXMLNode node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[3].m_strName);
            if ((node1 != null))
            {
                this.m_lstPDFPath = CPersistentDataObject.GetStructuredList(node1);
            }
        }
        
        {
            ITS.CXMLNode node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[4].m_strName);
            if ((node1 != null))
            {
                this.m_lstName = CPersistentDataObject.GetStructuredList(node1);
            }
        }
        return true;
    }

    #endregion

    #region ICopyStructure Members

    /// <summary>
    /// Copies references, not contents: afterwards both objects hold the same five list instances,
    /// so clearing one object's list also clears the other's.
    /// </summary>
    public override bool Copy(Factory.ICopyStructure from)
    {
        this.m_lstInventorPath = ((CFactoryDeleteData)from).m_lstInventorPath;
        this.m_lstFactoryPath = ((CFactoryDeleteData)from).m_lstFactoryPath;
        this.m_lstIFCDXFPath = ((CFactoryDeleteData)from).m_lstIFCDXFPath;
        this.m_lstPDFPath = ((CFactoryDeleteData)from).m_lstPDFPath;
        this.m_lstName = ((CFactoryDeleteData)from).m_lstName;
        return true;
    }

    #endregion

    #region IFactoryDataStructure Members

    public override Factory.DataObjectTypeEnum FactoryType
    {
        get { return Factory.DataObjectTypeEnum.FactoryDeleteData; }
    }

    public override int ExtendedFactoryType
    {
        get { return (int)Factory.DataObjectTypeEnum.FactoryDeleteData; }
    }

    #endregion

    #region IDataMemberStructure Members

    public override List<CParameterInfo> DataMemberInfos
    {
        get
        {
            return new List<CParameterInfo>(new CParameterInfo[]
            {
                new CParameterInfo("m_lstInventorPath", this.m_lstInventorPath, CParameterDataType.List),
                new CParameterInfo("m_lstFactoryPath", this.m_lstFactoryPath, CParameterDataType.List),
                new CParameterInfo("m_lstIFCDXFPath", this.m_lstIFCDXFPath, CParameterDataType.List),
                new CParameterInfo("m_lstPDFPath", this.m_lstPDFPath, CParameterDataType.List),
                new CParameterInfo("m_lstName", this.m_lstName, CParameterDataType.List),
            });
        }
    }

    #endregion

    #region properties

    /// <summary>
    /// These read-only properties return the live lists, so callers can change their contents
    /// without a setter.
    /// </summary>
    public List<string> InventorPath
    {
        get { return m_lstInventorPath; }
    }

    public List<string> FactoryPath
    {
        get { return m_lstFactoryPath; }
    }

    public List<string> IFCDXFPath
    {
        get { return m_lstIFCDXFPath; }
    }

    public List<string> PDFPath
    {
        get { return m_lstPDFPath; }
    }
    public List<string> Name
    {
        get { return m_lstName; }
    }
    
    #endregion

    #region members

    private List<string> m_lstInventorPath = new List<string>();
    private List<string> m_lstFactoryPath = new List<string>();
    private List<string> m_lstIFCDXFPath = new List<string>();
    private List<string> m_lstPDFPath = new List<string>();
    private List<string> m_lstName = new List<string>();
    #endregion
}
