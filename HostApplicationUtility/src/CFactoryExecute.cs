// 009's own missing code: the base of the align and distribute actions (the dialog shows
// DisplayNameId; an action that does not apply returns 0).
using FactoryCommon;

internal abstract class CFactoryExecute
{
    public virtual int DisplayNameId { get { return 0; } }

    public virtual int Execute(CAlignObject alignObject, Vector[] vectors)
    {
        return 0;
    }

    public virtual int Execute(CAlignObject alignObject, double[] distances)
    {
        return 0;
    }

    public virtual bool IsDistribution()
    {
        return false;
    }
}
