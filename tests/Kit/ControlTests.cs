/*
 * Checks the kit's custom controls, either shown in a form or standing alone: the search box's
 * typed text against its hint, how often an image button repaints, the checked look of a checkable
 * text button, check box toggling when enabled and disabled, and title bar drag and close. The
 * Event and Mouse helpers call protected handlers by reflection, so each control is driven without
 * real input.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SOLRIFEN.Common;
using SOLRIFEN.Progress;
using Xunit;

namespace Tests.Kit
{
    /// <summary>
    /// xUnit never runs classes of the same collection in parallel, so forms of the Kit classes are
    /// not open at the same time.
    /// </summary>
    [Collection("Kit")]
    public class ControlTests
    {
        [Fact]
        public void SearchButton_TypedTextSurvivesRepaint_HintIsNeverTheSearchText()
        {
            using (Form form = new Form())
            {
                // The hint goes in as background text; with nothing typed, SearchText must be
                // empty rather than the hint.
                SearchButton search = new SearchButton();
                search.BackGroundText = "hint";
                form.Controls.Add(search);
                form.Show();
                search.Refresh();
                Assert.Equal("", search.SearchText);

                // Text is typed into the inner box named cTextBox; after a repaint and a message
                // pump, SearchText must still give the typed text.
                Ui.Find<TextBox>(search, "cTextBox").Text = "pipe";
                search.Refresh();
                Application.DoEvents();
                Assert.Equal("pipe", search.SearchText);
            }
        }

        class CountingButton : pushButton
        {
            /// <summary>
            /// Each call to OnPaint adds one, so a test can tell how often the button repainted.
            /// </summary>
            public int Paints;
            // Past 50 paints the base is skipped, so an endless repaint ends and the test fails.
            protected override void OnPaint(PaintEventArgs e) { if (++Paints <= 50) base.OnPaint(e); }
        }

        [Fact]
        public void ImageButton_PaintsOnlyWhenAsked()
        {
            using (Form form = new Form())
            {
                CountingButton button = new CountingButton { Type = pushButton.ButtonType.ImageButton, NormalImage = new Bitmap(8, 8) };
                form.Controls.Add(button);
                form.Show();
                // Messages are pumped for 800 ms. A button that keeps invalidating itself would
                // pass 10 paints in that time, while being shown once needs only a few.
                DateTime end = DateTime.Now.AddMilliseconds(800);
                while (DateTime.Now < end) Application.DoEvents();
                Assert.InRange(button.Paints, 1, 10);
            }
        }

        [Fact]
        public void CheckableTextButton_KeepsItsCheckedLookAfterHoverAndClick()
        {
            using (Form form = new Form())
            {
                pushButton button = new pushButton { Type = pushButton.ButtonType.LabelCheckText };
                form.Controls.Add(button);
                form.Show();
                button.LabelChecked = true;
                // The inner label named Text is the part the user hovers over and clicks.
                Label label = Ui.Find<Label>(button, "Text");

                // Hovering in and then out must restore Checked, not leave a hover or normal
                // state.
                Event(label, "OnMouseEnter");
                Event(label, "OnMouseLeave");
                Assert.Equal(pushButton.ButtonState.Checked, button.mainState);

                // A full hover, press and release at (5,5) must also end in Checked.
                Event(label, "OnMouseEnter");
                Mouse(label, "OnMouseDown", 5, 5);
                Mouse(label, "OnMouseUp", 5, 5);
                Assert.Equal(pushButton.ButtonState.Checked, button.mainState);
            }
        }

        [Fact]
        public void CheckBox_ClickTogglesAndReports_DisabledIgnoresClicks()
        {
            CCheckBox box = new CCheckBox();
            object sender = null;
            box.CheckStateChanged += (s, e) => sender = s;
            // Ui.Click raises OnClick directly, and the handler must receive the box itself as
            // sender.
            Ui.Click(box);
            Assert.True(box.IsChecked);
            Assert.Same(box, sender);

            // Once the box is disabled, a click must leave it checked and raise no event. sender
            // is reset first so a value left from the earlier click cannot pass.
            box.IsEnable = false;
            sender = null;
            Ui.Click(box);
            Assert.True(box.IsChecked);
            Assert.Null(sender);
        }

        /// <summary>
        /// Finds a protected handler such as OnMouseEnter by name on the runtime type and invokes
        /// it with EventArgs.Empty. A wrong name fails with an exception.
        /// </summary>
        static void Event(Control c, string method)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Works like Event, but passes a left-button, single-click mouse event at (x, y) with no
        /// wheel delta.
        /// </summary>
        static void Mouse(Control c, string method, int x, int y)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void TitleBar_DragReportsOffset_CloseButtonRaisesCloseClick()
        {
            TitleBar bar = new TitleBar { Size = new Size(300, 30), Minimized = false, Maximized = false };
            Point moved = Point.Empty;
            bool closed = false;
            bar.WidgetMove += (s, e) => moved = ((TitleBar)s).PositionOffset;
            bar.CloseClick += (s, e) => closed = true;

            // Dragging from (100,10) to (130,25) must report an offset of (130-100, 25-10) =
            // (30,15).
            Mouse(bar, "OnMouseDown", 100, 10);
            Mouse(bar, "OnMouseMove", 130, 25);
            Mouse(bar, "OnMouseUp", 130, 25);
            Assert.Equal(new Point(30, 15), moved);

            // On a bar 300 wide, a click at x=290 lands near the right end, and it must raise
            // CloseClick.
            Mouse(bar, "OnMouseClick", 290, 10);
            Assert.True(closed);
        }
    }
}
