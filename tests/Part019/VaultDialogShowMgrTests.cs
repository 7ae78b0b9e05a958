/*
 * Checks that the dialog manager raises the pre-workflow action request once on the first
 * application idle, neither delayed nor interactive. After the dialog-show setting changes, it
 * must raise the request exactly once more, however many changes came before the next idle. The
 * handler is attached to a static event and detached in finally so it cannot count requests raised
 * by other tests.
 */
using System;
using Autodesk.Factory.FileManagementSystem.Common;
using Autodesk.Factory.FileManagementSystem.Vault;
using navisworks.factory.plugin.Utils;
using Xunit;
using NavisApplication = Autodesk.Navisworks.Api.Application;

namespace Factory.Tests.Part019
{
    public class VaultDialogShowMgrTests
    {
        [Fact]
        public void FirstIdleRunsPreWorkflowOnceAndSettingChangeHooksAgain()
        {
            int runs = 0;
            FileManageActionExecuteSettings seen = null;
            EventHandler<FileManageActionExecuteSettings> handler = (s, e) => { runs++; seen = e; };
            FactoryFileManagementSystem.PreWorkflowActionRequested += handler;
            try
            {
                Assert.NotNull(VaultDialogShowMgr.Instance);
                // The second idle proves the request is not repeated while the setting is
                // unchanged.
                NavisApplication.RaiseIdle();
                NavisApplication.RaiseIdle();
                Assert.Equal(1, runs);
                Assert.False(seen.DelayExecute);
                Assert.False(seen.Interactable);

                // Two changes before the next idle still run the step once.
                VaultDialogUtils.DialogShowSetting = !VaultDialogUtils.DialogShowSetting;
                VaultDialogUtils.DialogShowSetting = !VaultDialogUtils.DialogShowSetting;
                NavisApplication.RaiseIdle();
                NavisApplication.RaiseIdle();
                Assert.Equal(2, runs);
            }
            finally
            {
                FactoryFileManagementSystem.PreWorkflowActionRequested -= handler;
            }
        }
    }
}
