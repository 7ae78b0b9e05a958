// Stand-in for the Inventor API: a part's components referenced from other files (derived parts and assemblies only).
namespace Inventor
{
    public interface ReferenceComponents
    {
        DerivedPartComponents DerivedPartComponents { get; }
        DerivedAssemblyComponents DerivedAssemblyComponents { get; }
    }

    public interface DerivedPartComponents
    {
        DerivedPartUniformScaleDef CreateDefinition(string FullDocumentName);
        DerivedPartComponent Add(DerivedPartDefinition Definition);
    }

    public interface DerivedAssemblyComponents
    {
        DerivedAssemblyDefinition CreateDefinition(string FullDocumentName);
        DerivedAssemblyComponent Add(DerivedAssemblyDefinition Definition);
    }

    public interface DerivedPartUniformScaleDef { }
    public interface DerivedPartDefinition { }
    public interface DerivedPartComponent { }
    public interface DerivedAssemblyDefinition { }
    public interface DerivedAssemblyComponent { }
}
