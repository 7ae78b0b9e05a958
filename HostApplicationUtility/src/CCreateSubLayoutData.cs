/*
 * Holds three string lists for sub-layout creation: source synchronous workplanes, target
 * sub-layouts and a constraint set. Each list is saved to and loaded from an XML child node named
 * after the matching DataMemberInfos entry. The order of entries in that getter therefore fixes
 * which list goes with which node. Copy shares the source's list instances rather than duplicating
 * them.
 */
using System.Collections.Generic;
using System.Linq;

[CustomBinding(FactoryGenericDataType.FILE)]
internal class CCreateSubLayoutData : CPersistentDataObject, IFactoryData
{
    /// <summary>
    /// Passed as the last argument to SaveStringListToXml for their lists; SetFromXml does not use
    /// them.
    /// </summary>
    string SOURCE_SYNCHRONOUS_WORKPLANE = "SourceSynchronousWorkplane";
    string TARGET_SUBLAYOUT = "SourceSynchronousWorkplane";
    string CONSTRAINT_SET = "ConstraintSet";

    public CCreateSubLayoutData()
        : base()
    { }

    #region IFactoryData Members

    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        // Indexes 0, 1 and 2 must stay in step with the order in DataMemberInfos; each access
        // builds a fresh list, but only the name is used. The child node is created first, then
        // fetched back by name through node.XMLNode to receive the list. A null node throws here.
        node.CreateChildNode(DataMemberInfos[0].m_strName);
        CPersistentDataObject.SaveStringListToXml(node.XMLNode(DataMemberInfos[0].m_strName), m_lstSourceSynchWorkPln, DataMemberInfos[0].m_strName, SOURCE_SYNCHRONOUS_WORKPLANE);
        node.CreateChildNode(DataMemberInfos[1].m_strName);
        CPersistentDataObject.SaveStringListToXml(node.XMLNode(DataMemberInfos[1].m_strName), m_lstTargetSubLayout, DataMemberInfos[1].m_strName, TARGET_SUBLAYOUT);
        node.CreateChildNode(DataMemberInfos[2].m_strName);
        CPersistentDataObject.SaveStringListToXml(node.XMLNode(DataMemberInfos[2].m_strName), m_lstConstraintSet, DataMemberInfos[2].m_strName, CONSTRAINT_SET);
        return true;
    }

    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        // A missing child leaves the current list unchanged, so loading XML that lacks a node
        // keeps whatever the object already held, such as the empty default list.
        ITS.CXMLNode node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[0].m_strName);
        if ((node1 != null))
        {
            this.m_lstSourceSynchWorkPln = CPersistentDataObject.GetStructuredList(node1);
        }

        node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[1].m_strName);
        if ((node1 != null))
        {
            this.m_lstTargetSubLayout = CPersistentDataObject.GetStructuredList(node1);
        }

        node1 = CPersistentDataObject.GetXmlNode(node, DataMemberInfos[2].m_strName);
        if ((node1 != null))
        {
            this.m_lstConstraintSet = CPersistentDataObject.GetStructuredList(node1);
        }
        return true;
    }

    #endregion

    #region ICopyStructure Members

    /// <summary>
    /// Goes through the public properties and copies list references, so both objects then share
    /// the same lists. A source of another type makes the cast throw.
    /// </summary>
    public override bool Copy(Factory.ICopyStructure from)
    {
        this.m_lstSourceSynchWorkPln = ((CCreateSubLayoutData)from).LstSourceSynchWorkPln;
        this.m_lstTargetSubLayout = ((CCreateSubLayoutData)from).LstTargetSubLayout;
        this.m_lstConstraintSet = ((CCreateSubLayoutData)from).LstConstraintSet;
        return true;
    }

    #endregion

    #region IFactoryDataStructure Members

    public override Factory.DataObjectTypeEnum FactoryType
    {
        get { return Factory.DataObjectTypeEnum.FactoryCreateSubLayoutData; }
    }

    public override int ExtendedFactoryType
    {
        get { return (int)Factory.DataObjectTypeEnum.FactoryCreateSubLayoutData; }
    }

    #endregion

    #region IDataMemberStructure Members

    public override List<CParameterInfo> DataMemberInfos
    {
        get
        {
            return new List<CParameterInfo>(new CParameterInfo[]
            {
                new CParameterInfo("m_lstSourceSynchWorkPln", this.m_lstSourceSynchWorkPln, CParameterDataType.List),
                new CParameterInfo("m_lstTargetSubLayout", this.m_lstTargetSubLayout, CParameterDataType.List),
                new CParameterInfo("m_lstConstraintSet", this.m_lstConstraintSet, CParameterDataType.List),
            });
        }
    }

    #endregion

    #region properties

    public List<string> LstSourceSynchWorkPln
    {
        set { m_lstSourceSynchWorkPln = value; }
        get { return m_lstSourceSynchWorkPln; }
    }

    public List<string> LstTargetSubLayout
    {
        set { m_lstTargetSubLayout = value; }
        get { return m_lstTargetSubLayout; }
    }

    public List<string> LstConstraintSet
    {
        set { m_lstConstraintSet = value; }
        get { return m_lstConstraintSet; }
    }

    #endregion

    #region members

    private List<string> m_lstSourceSynchWorkPln = new List<string>();
    private List<string> m_lstTargetSubLayout = new List<string>();
    private List<string> m_lstConstraintSet = new List<string>();
    #endregion
}
