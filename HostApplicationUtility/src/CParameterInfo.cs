// 009's own missing code: one job-data member (its XML name, its current value and kind).
internal class CParameterInfo
{
    public string m_strName;
    public object m_value;
    public CParameterDataType m_type;

    public CParameterInfo(string name, object value, CParameterDataType type)
    {
        m_strName = name;
        m_value = value;
        m_type = type;
    }
}
