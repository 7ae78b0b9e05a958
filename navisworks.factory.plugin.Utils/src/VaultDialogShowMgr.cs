/*
 * Runs the file management system's pre-workflow action once, without interaction or delay, at the
 * next Navisworks idle event after the singleton is created and after each dialog-show setting
 * change; the idle handler then unsubscribes itself.
 */
using System;
using Autodesk.Factory.FileManagementSystem.Common;
using Autodesk.Factory.FileManagementSystem.Vault;
using Application = Autodesk.Navisworks.Api.Application;

namespace navisworks.factory.plugin.Utils;

public class VaultDialogShowMgr
{
    /// <summary>
    /// Records whether Application_Idle is subscribed, so repeated hook or unhook calls never add
    /// or remove it twice.
    /// </summary>
    private bool _isIdleHooked = false;

    private static VaultDialogShowMgr _instance = null;
    /// <summary>
    /// Creates the instance lazily on first access, which also subscribes to Idle.
    /// </summary>
    public static VaultDialogShowMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new VaultDialogShowMgr();
            }
            return _instance;
        }
    }

    private VaultDialogShowMgr()
    {
        HookIdle();
        VaultDialogUtils.DialogShowSettingChanged += VaultDialogUtils_DialogShowSettingChanged;
    }

    private void VaultDialogUtils_DialogShowSettingChanged(object sender, EventArgs e)
    {
        HookIdle();
    }

    /// <summary>
    /// Runs on the first idle after a hook, then unhooks, so each hook triggers the action once.
    /// </summary>
    private void Application_Idle(object sender, EventArgs e)
    {
        var settings = new FileManageActionExecuteSettings
        {
            DelayExecute = false,
            Interactable = false,
        };
        FactoryFileManagementSystem.PreWorkflowAction(settings);
        UnHookIdle();
    }

    private void UnHookIdle()
    {
        if (!_isIdleHooked)
        {
            return;
        }
        _isIdleHooked = false;
        Application.Idle -= Application_Idle;
    }

    private void HookIdle()
    {
        if (_isIdleHooked)
        {
            return;
        }
        _isIdleHooked = true;
        Application.Idle += Application_Idle;
    }
}
