// 009's own missing code: the kind of a job-data member.
internal enum CParameterDataType
{
    String,
    List
}
