// 009's own missing code: the orientation-align actions.
internal class CAlignDirectionAction : CFactoryExecute
{
}
