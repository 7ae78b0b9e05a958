/*
 * Holds the settings for a Vault file dialog: its title, filter, help context, revision and
 * check-out flags, and the option-button handlers. It can show help for the stored context, and it
 * is disposed through the standard Dispose pattern.
 */
using Autodesk.Factory.Design;
using Autodesk.Factory.FileManagementSystem.Vault;
using System;
using System.Windows.Forms;

internal class VaultDialogHelper : IDisposable
{
    protected string m_cstrDlgTitle;
    protected string m_cstrDlgFilter;
    /// <summary>
    /// Starts at 0 unless a subclass assigns it, and ShowHelp passes this value unchanged.
    /// </summary>
    protected int m_helpContext = 0;

    protected bool m_bIsRevisionSupport;
    protected bool m_bIsCheckOutSupport;
    protected OptionButtonClickHandler m_clickHandler;
    protected OptionButtonEnableHandler m_isEnableHandler;

    #region Dispose
    private void ReleaseManagedResources()
    {
    }

    public void SetRevisionEnable(bool isRevisionSupport)
    {
        m_bIsRevisionSupport = isRevisionSupport;
    }

    protected void ShowHelp()
    {
        GlobalFunction.ShowHelp(m_helpContext);
    }

    // Protected implementation of Dispose pattern.
    protected virtual void Dispose(bool disposing)
    {
        // Managed cleanup runs only when called through the public Dispose, never during
        // finalization.
        if (disposing)
        {
            // Free any other managed objects here.
            ReleaseManagedResources();
        }
    }

    public void Dispose()
    {
        // Dispose of unmanaged resources.
        Dispose(true);
        // Suppress finalization.
        GC.SuppressFinalize(this);
    }
    #endregion
}
