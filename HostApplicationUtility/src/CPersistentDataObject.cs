// 009's own missing code: the base of the job-data classes and the XML helpers they use.
// A list is written as <name><listNode><itemNode>value</itemNode>...</listNode></name> (or without the
// list node), a string as <name>...<itemNode>value</itemNode></name>; reading takes the leaf values.
using System.Collections.Generic;

internal abstract class CPersistentDataObject : Factory.ICopyStructure
{
    protected string m_Guid = string.Empty;

    public abstract bool Copy(Factory.ICopyStructure from);

    public abstract Factory.DataObjectTypeEnum FactoryType { get; }

    public abstract int ExtendedFactoryType { get; }

    public abstract List<CParameterInfo> DataMemberInfos { get; }

    /// <summary>Writes every member of DataMemberInfos under its name.</summary>
    public virtual bool AddToXml(ITS.CXMLNode node)
    {
        if (node == null)
            return false;
        foreach (CParameterInfo info in DataMemberInfos)
        {
            if (info.m_type == CParameterDataType.List)
                SaveStringListToXml(node, (List<string>)info.m_value, info.m_strName, "ITEM");
            else
                AddStringToXml(node, (string)info.m_value, info.m_strName);
        }
        return true;
    }

    /// <summary>Reads back the list members of DataMemberInfos (filled in place); a member whose node
    /// is missing keeps its value.</summary>
    public virtual bool SetFromXml(ITS.CXMLNode node)
    {
        if (node == null)
            return false;
        foreach (CParameterInfo info in DataMemberInfos)
        {
            ITS.CXMLNode child = GetXmlNode(node, info.m_strName);
            List<string> list = info.m_value as List<string>;
            if (child != null && list != null)
            {
                list.Clear();
                list.AddRange(GetStructuredList(child));
            }
        }
        return true;
    }

    public static ITS.CXMLNode GetXmlNode(ITS.CXMLNode node, string name)
    {
        return node == null ? null : node.XMLNode(name);
    }

    /// <summary>The value of the first node with the name at any depth under node; null when node is
    /// null or holds no such node.</summary>
    public static string GetXmlNodeData(ITS.CXMLNode node, string name)
    {
        if (node == null)
            return null;
        foreach (ITS.CXMLNode child in node.Children)
        {
            if (child.Name == name)
                return child.Text ?? string.Empty;
            string inner = GetXmlNodeData(child, name);
            if (inner != null)
                return inner;
        }
        return null;
    }

    /// <summary>The leaf values under node, in order.</summary>
    public static List<string> GetStructuredList(ITS.CXMLNode node)
    {
        List<string> values = new List<string>();
        foreach (ITS.CXMLNode child in node.Children)
        {
            if (child.HasValue)
                values.Add(child.Text);
            else
                values.AddRange(GetStructuredList(child));
        }
        return values;
    }

    public static void SaveStringListToXml(ITS.CXMLNode node, List<string> list, string name, string listNodeName, string itemNodeName)
    {
        ITS.CXMLNode listNode = node.CreateChildNode(name).CreateChildNode(listNodeName);
        foreach (string value in list)
            listNode.CreateChildNode(itemNodeName).Text = value;
    }

    public static void SaveStringListToXml(ITS.CXMLNode node, List<string> list, string name, string itemNodeName)
    {
        ITS.CXMLNode listNode = node.CreateChildNode(name);
        foreach (string value in list)
            listNode.CreateChildNode(itemNodeName).Text = value;
    }

    public static void AddStringToXml(ITS.CXMLNode node, string value, string name, string valueNodeName)
    {
        node.CreateChildNode(name).CreateChildNode(valueNodeName).Text = value;
    }

    public static void AddStringToXml(ITS.CXMLNode node, string value, string name)
    {
        node.CreateChildNode(name).Text = value;
    }
}
