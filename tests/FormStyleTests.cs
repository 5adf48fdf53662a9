/*
 * Checks FormStyle through a 400 by 300 TestForm: its painted title bar, border and caption
 * buttons, hover, button clicks, pulling back into the working area, centring on load, child
 * layout and creation flags. Shown first parks the pointer at the screen origin so that no button
 * starts hovered. Caption buttons sit in 30-pixel slots counted from the right: close at x 370,
 * maximize or restore at 340, minimize at 310.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FormStyleTests
    {
        static TestForm Shown()
        {
            Cursor.Position = Point.Empty;
            var form = new TestForm();
            form.Show();
            UI.Pump();
            return form;
        }

        [Fact]
        public void PaintsTitleBarBorderAndButtons()
        {
            using (var form = Shown())
            {
                var shot = UI.Shot(form);
                Assert.True(UI.Near(shot.GetPixel(200, 1), form.TitleBarColorTop), "top of the bar");
                Assert.True(UI.Near(shot.GetPixel(200, 28), form.TitleBarColorBottom), "bottom of the bar");
                Assert.True(UI.HasGlyph(shot, 10), "title text");
                // The border is one pixel wide on the left, right and bottom edges, and the client
                // area inside it stays white.
                Assert.Equal(form.BorderColor.ToArgb(), shot.GetPixel(0, 150).ToArgb());
                Assert.Equal(form.BorderColor.ToArgb(), shot.GetPixel(399, 150).ToArgb());
                Assert.Equal(form.BorderColor.ToArgb(), shot.GetPixel(200, 299).ToArgb());
                Assert.Equal(Color.White.ToArgb(), shot.GetPixel(200, 150).ToArgb());
                Assert.True(UI.HasGlyph(shot, 370) && UI.HasGlyph(shot, 340) && UI.HasGlyph(shot, 310));
                Assert.False(UI.HasGlyph(shot, 280));

                form.ControlMaximizeRestore = false;
                UI.Pump();
                shot = UI.Shot(form);
                // Hiding maximize closes the gap, so minimize takes the 340 slot and 310 goes
                // empty.
                Assert.True(UI.HasGlyph(shot, 340), "minimize moves one slot right");
                Assert.False(UI.HasGlyph(shot, 310));

                form.ControlClose = false;
                form.ControlMinimize = false;
                UI.Pump();
                shot = UI.Shot(form);
                Assert.False(UI.HasGlyph(shot, 370) || UI.HasGlyph(shot, 340));
            }
        }

        [Fact]
        public void HoverFillsTheStripUnderThePointerAndLeavingClearsIt()
        {
            using (var form = Shown())
            {
                // Row 3 of each slot shows the hover fill: OrangeRed for close, LightBlue for the
                // other buttons.
                Color closeSlot() => UI.Shot(form).GetPixel(372, 3);
                Color maximizeSlot() => UI.Shot(form).GetPixel(342, 3);
                Color minimizeSlot() => UI.Shot(form).GetPixel(312, 3);
                var plain = closeSlot();

                form.Point(385, 15);
                UI.Pump();
                Assert.Equal(Color.OrangeRed.ToArgb(), closeSlot().ToArgb());

                form.Point(355, 15);
                UI.Pump();
                Assert.Equal(Color.LightBlue.ToArgb(), maximizeSlot().ToArgb());
                // Moving to another slot clears the close slot's fill.
                Assert.Equal(plain.ToArgb(), closeSlot().ToArgb());

                form.Point(325, 15);
                UI.Pump();
                Assert.Equal(Color.LightBlue.ToArgb(), minimizeSlot().ToArgb());

                form.Point(200, 150);
                UI.Pump();
                Assert.NotEqual(Color.LightBlue.ToArgb(), minimizeSlot().ToArgb());

                // With maximize hidden, slot 340 belongs to minimize, so pointing there still
                // fills it LightBlue.
                form.ControlMaximizeRestore = false;
                form.Point(355, 15);
                UI.Pump();
                Assert.Equal(Color.LightBlue.ToArgb(), maximizeSlot().ToArgb());

                Cursor.Position = new Point(form.Right + 50, form.Bottom + 50);
                UI.Pump();
                Assert.Equal(plain.ToArgb(), maximizeSlot().ToArgb());
            }
        }

        [Fact]
        public void ClicksCloseMaximizeRestoreAndMinimize()
        {
            using (var form = Shown())
            {
                var area = Screen.PrimaryScreen.WorkingArea;
                form.ClickAt(355, 15);
                // Maximizing sets MaximumSize to the working-area size, so the maximized width
                // equals the working area's.
                Assert.Equal(area.Size, form.MaximumSize);
                Assert.True(UI.PumpUntil(() => form.WindowState == FormWindowState.Maximized));
                Assert.True(UI.PumpUntil(() => form.Width == area.Width));

                // While maximized, the buttons follow the right edge; Width - 45 is the middle of
                // the maximize/restore slot, and clicking it restores the 400-pixel width.
                form.ClickAt(form.Width - 45, 15);
                Assert.True(UI.PumpUntil(() => form.WindowState == FormWindowState.Normal));
                Assert.True(UI.PumpUntil(() => form.Width == 400));

                form.ClickAt(325, 15);
                Assert.True(UI.PumpUntil(() => form.WindowState == FormWindowState.Minimized));
            }
            using (var form = Shown())
            {
                form.ClickAt(200, 15);
                Assert.False(form.IsDisposed);
                form.ControlClose = false;
                form.ClickAt(385, 15);
                Assert.False(form.IsDisposed, "no close button, no close");
                form.ControlClose = true;
                form.ClickAt(385, 15);
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void PressOnTheTitleBarBringsTheFormBackIntoTheWorkingArea()
        {
            using (var form = Shown())
            {
                var area = Screen.FromControl(form).WorkingArea;
                var outside = new Point(area.X - 100, area.Bottom - 100);
                // Places the form 100 pixels left of the working area, and low enough that its
                // lower 200 pixels hang below it.
                form.Location = outside;
                UI.Pump();

                // A press on a button slot (x 350 lies in the 340 slot) leaves the form where it
                // is.
                form.PressAt(350, 15);
                Assert.Equal(outside, form.Location);

                // A press elsewhere on the title bar pulls the form in: left edge to area.X, and
                // up until its bottom meets the working area's, so its top is at area.Bottom -
                // 300.
                form.PressAt(150, 15);
                Assert.Equal(new Point(area.X, area.Bottom - 300), form.Location);

                // A form wider than the working area is also cut down to that width.
                form.Size = new Size(area.Width + 100, 300);
                UI.Pump();
                form.PressAt(150, 15);
                Assert.Equal(new Rectangle(area.X, area.Bottom - 300, area.Width, 300), form.Bounds);
            }
        }

        [Fact]
        public void LoadCentresTheFormAndFitsAScreenSizedOne()
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            using (var form = Shown())
                Assert.Equal(new Point((area.Width - 400) / 2, (area.Height - 300) / 2), form.Location);

            // A form as wide as the whole screen is fitted on load to the full working area,
            // height included.
            using (var form = new TestForm { Size = new Size(Screen.PrimaryScreen.Bounds.Width, 300) })
            {
                form.Show();
                UI.Pump();
                Assert.Equal(new Rectangle(Point.Empty, area.Size), form.Bounds);
            }
        }

        [Fact]
        public void DockedChildFillsBelowTheBarInsideTheBorder()
        {
            using (var form = new TestForm())
            {
                var child = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(child);
                // The child fills what lies below the 30-pixel title bar and inside the 1-pixel
                // border: 400 - 2 = 398 wide and 300 - 30 - 1 = 269 high.
                Assert.Equal(new Rectangle(1, 30, 398, 269), child.Bounds);

                // The test lays out again after changing TOPBarHeight; a 50-pixel bar leaves 300 -
                // 50 - 1 = 249.
                form.TOPBarHeight = 50;
                form.PerformLayout();
                Assert.Equal(new Rectangle(1, 50, 398, 249), child.Bounds);
            }
        }

        [Fact]
        public void CreateParamsAddsCompositedAndShadowOnlyWhenAsked()
        {
            // These are the Win32 flags for composited painting in the extended style and for a
            // drop shadow in the class style.
            const int WS_EX_COMPOSITED = 0x02000000, CS_DROPSHADOW = 0x00020000;
            using (var form = new TestForm())
            {
                var styled = form.Params;
                Assert.NotEqual(0, styled.ExStyle & WS_EX_COMPOSITED);
                Assert.NotEqual(0, styled.ClassStyle & CS_DROPSHADOW);

                form.IsCreateParams = false;
                var plain = form.Params;
                Assert.Equal(0, plain.ExStyle & WS_EX_COMPOSITED);
                Assert.Equal(0, plain.ClassStyle & CS_DROPSHADOW);
            }
        }

        [Fact]
        public void StyleSettersRepaintAtOnce()
        {
            using (var form = Shown())
            {
                form.TitleBarColorTop = Color.Green;
                UI.Pump();
                Assert.True(UI.Near(UI.Shot(form).GetPixel(200, 1), Color.Green));

                form.TitleBarColorBottom = Color.Red;
                UI.Pump();
                Assert.True(UI.Near(UI.Shot(form).GetPixel(200, 28), Color.Red));

                form.BorderColor = Color.Yellow;
                UI.Pump();
                Assert.Equal(Color.Yellow.ToArgb(), UI.Shot(form).GetPixel(0, 150).ToArgb());

                // Black title text leaves no stroke bright enough for HasGlyph in the slot that
                // starts at x 10.
                form.TitleBarTextColor = Color.Black;
                UI.Pump();
                Assert.False(UI.HasGlyph(UI.Shot(form), 10));
            }
        }
    }
}
