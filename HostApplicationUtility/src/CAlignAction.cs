/*
 * Defines the concrete alignment and distribution commands, each a small subclass that supplies a
 * display name id. Where a subclass overrides Execute, it hands the target object and its vectors
 * or distances to the matching AlignTools routine and passes back that routine's integer result.
 * The position actions override only the id, the orientation actions work on vectors and the
 * distribution actions work on distances. IsDistribution sets the interval variants apart from the
 * edge and center ones.
 */
using FactoryCommon;

/// <summary>
/// The six position actions override only DisplayNameId and inherit all other behaviour from
/// CAlignPositionAction.
/// </summary>
class CAlignPosHoriLeftAction : CAlignPositionAction
{
    public override int DisplayNameId { get { return 30082; } }
}

class CAlignPosHoriCenterAction : CAlignPositionAction
{
    public override int DisplayNameId { get { return 30078; } }
}

class CAlignPosHoriRightAction : CAlignPositionAction
{
    public override int DisplayNameId { get { return 30080; } }
}

class CAlignPosVertTopAction : CAlignPositionAction
{
    public override int DisplayNameId { get { return 30083; } }
}

class CAlignPosVertCenterAction : CAlignPositionAction
{
    public override int DisplayNameId { get { return 30079; } }
}

class CAlignPosVertBottomAction : CAlignPositionAction
{
    public override int DisplayNameId { get { return 30081; } }
}

class CAlignOrientationXAction : CAlignDirectionAction
{
    public override int DisplayNameId { get { return 30075; } }

    /// <summary>
    /// Returns the integer from AlignTools.AlignOrientationX unchanged; the Y action below differs
    /// only in calling AlignOrientationY.
    /// </summary>
    public override int Execute(CAlignObject alignObject, Vector[] vectors)
    {
        int num = AlignTools.AlignOrientationX(alignObject, vectors);
        return num;
    }
}


class CAlignOrientationYAction : CAlignDirectionAction
{
    public override int DisplayNameId { get { return 30076; } }

    public override int Execute(CAlignObject alignObject, Vector[] vectors)
    {
        int num = AlignTools.AlignOrientationY(alignObject, vectors);
        return num;
    }

}

/// <summary>
/// Base for the distribution actions: its own Execute ignores its inputs and returns 0, and
/// IsDistribution reports false. Subclasses that do not override these keep the defaults.
/// </summary>
class CAlignDistributionAction : CFactoryExecute
{
    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        return 0;
    }

    public override bool IsDistribution()
    {
        return false;
    }

}

class CAlignDisHoriLeftAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30090; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeHoriLeft(alignObject, distances);
        return num;
    }
}

class CAlignDisHoriCenterAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30088; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeHoriCenter(alignObject, distances);
        return num;
    }

}

class CAlignDisHoriRightAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30089; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeHoriRight(alignObject, distances);
        return num;
    }
}

/// <summary>
/// Runs the same AlignTools.DistributeHoriLeft call as CAlignDisHoriLeftAction; the only
/// behavioural difference is that IsDistribution returns true.
/// </summary>
class CAlignDisHoriIntervalAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30094; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeHoriLeft(alignObject, distances);
        return num;
    }

    public override bool IsDistribution()
    {
        return true;
    }

}

class CAlignDisVertTopAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30095; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeVertTop(alignObject, distances);
        return num;
    }
}

class CAlignDisVertCenterAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30093; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeVertCenter(alignObject, distances);
        return num;
    }

}

class CAlignDisVertBottomAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30091; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeVertBottom(alignObject, distances);
        return num;
    }

}

/// <summary>
/// Mirrors the horizontal interval action: it reuses AlignTools.DistributeVertBottom, as
/// CAlignDisVertBottomAction does, and returns true from IsDistribution.
/// </summary>
class CAlignDisVertIntervalAction : CAlignDistributionAction
{
    public override int DisplayNameId { get { return 30096; } }

    public override int Execute(CAlignObject alignObject, double[] distances)
    {
        int num = AlignTools.DistributeVertBottom(alignObject, distances);
        return num;
    }

    public override bool IsDistribution()
    {
        return true;
    }

}
