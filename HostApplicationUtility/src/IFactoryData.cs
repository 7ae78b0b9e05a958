// 009's own missing code: a job-data object written to and read from an XML node.
internal interface IFactoryData
{
    bool AddToXml(ITS.CXMLNode node);

    bool SetFromXml(ITS.CXMLNode node);
}
