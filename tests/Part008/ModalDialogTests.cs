using Autodesk.Factory.Common.UI;
using System.Windows.Forms;
using Xunit;

namespace Factory.Tests.Part008
{
    public class ModalDialogTests
    {
        /// <summary>A dialog whose OK only applies its changes, as the asset properties and publish dialogs do.</summary>
        private sealed class ApplyingDialog : CommonModalDialog
        {
            public bool Applied;

            protected override void OnOkButton()
            {
                Applied = true;
            }
        }

        [Fact]
        public void Ok_closes_a_dialog_that_only_applies_its_changes_with_OK()
        {
            using (var dialog = new ApplyingDialog())
            {
                dialog.Shown += (s, e) =>
                {
                    dialog.OkButton.PerformClick();
                    if (dialog.DialogResult == DialogResult.None)
                        dialog.DialogResult = DialogResult.Abort;   // not closed: end the test
                };

                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.True(dialog.Applied);
            }
        }
    }
}
