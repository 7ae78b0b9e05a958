// 009's own missing code: marks a job-data class with where its data is kept.
using System;

[AttributeUsage(AttributeTargets.Class)]
internal sealed class CustomBindingAttribute : Attribute
{
    public CustomBindingAttribute(FactoryGenericDataType dataType)
    {
        DataType = dataType;
    }

    public FactoryGenericDataType DataType { get; }
}
