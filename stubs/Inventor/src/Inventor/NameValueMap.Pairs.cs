// Stand-in for the Inventor API: name/value pairs (rule arguments, parameter values to set).
namespace Inventor
{
    public partial interface NameValueMap
    {
        int Count { get; }
        void Add(string Name, object Value);
        string get_Name(int Index);
        object get_Value(object Index);
    }
}
