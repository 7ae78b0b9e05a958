// Stand-in for the iLogic API: tells the rule browser to redraw. There is no rule browser here; the
// refreshes are only counted.
namespace iLogic.Panel
{
    public static class iLogicRuleBrowserNotify
    {
        public static int RefreshCount { get; private set; }

        public static void Refresh() => RefreshCount++;
    }
}
