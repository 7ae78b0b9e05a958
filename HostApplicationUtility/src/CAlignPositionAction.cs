// 009's own missing code: the position-align actions (their work is done by the native align command).
internal class CAlignPositionAction : CFactoryExecute
{
}
