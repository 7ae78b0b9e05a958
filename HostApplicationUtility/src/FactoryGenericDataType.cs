// 009's own missing code: where a job-data object is kept (FILE: with the layout file).
internal enum FactoryGenericDataType
{
    FILE
}
