/*
 * Checks the kit's message and input boxes. Each box is shown modally while a Ui.Answer timer
 * presses a named button, and the test then reads the dialog result or the typed text.
 */
using System.Windows.Forms;
using SOLRIFEN.Common;
using Xunit;

namespace Tests.Kit
{
    [Collection("Kit")]
    public class DialogTests
    {
        [Theory]
        [InlineData(CMessageBox.MessageType.Question, "btnOK", DialogResult.OK)]
        [InlineData(CMessageBox.MessageType.OKCancel, "btnCancel", DialogResult.Cancel)]
        public void MessageBox_TwoButtonTypes_ReturnTheButtonPressed(CMessageBox.MessageType type, string button, DialogResult expected)
        {
            // Each case pairs a box type with the button pressed and the dialog result that button
            // must give.
            using (CMessageBox box = new CMessageBox("Save the rule?", type, "Yes", "No"))
            using (Ui.Answer<CMessageBox>(button))
            {
                Assert.Equal(expected, Ui.ShowDialog(box));
            }
        }

        [Fact]
        public void MessageBox_ErrorShowsOnlyOK()
        {
            bool cancelShown = true;
            using (CMessageBox box = new CMessageBox("Failed", CMessageBox.MessageType.Error, "OK", "Cancel"))
            using (Ui.Answer<CMessageBox>("btnOK", b => cancelShown = Ui.Find<Control>(b, "btnCancel").Visible))
            {
                Assert.Equal(DialogResult.OK, Ui.ShowDialog(box));
            }
            Assert.False(cancelShown);
        }

        [Fact]
        public void InputBox_ReturnsTheTypedName()
        {
            using (CInputBox input = new CInputBox("Rule name", "Name", "OK", "Cancel"))
            using (Ui.Answer<CInputBox>("btnOK", b => Ui.Find<TextBox>(b, "textBox").Text = "rule 1"))
            {
                Assert.Equal(DialogResult.OK, Ui.ShowDialog(input));
                Assert.Equal("rule 1", input.EditText);
            }
        }
    }
}
