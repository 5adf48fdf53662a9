/*
 * Drives a TestBar docked along the bottom of a shown, borderless 300 by 200 form, checking its
 * painted gradient, side line and grip, and when a grip drag resizes the parent. OnShownForm pumps
 * after showing, so each check reads real screen pixels and real sizes.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class BottomBarTests
    {
        static TestBar OnShownForm(out Form form)
        {
            var bar = new TestBar { Dock = DockStyle.Bottom };
            form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, Size = new Size(300, 200) };
            form.Controls.Add(bar);
            form.Show();
            UI.Pump();
            return bar;
        }

        [Fact]
        public void PaintsGradientSideLinesAndGripDots()
        {
            var bar = OnShownForm(out var form);
            using (form)
            {
                bar.BorderColor = Color.Red;
                // Only the left side has a width, so column 0 shows BorderColor while row 0, on
                // the zero-width top side, keeps the top gradient colour.
                bar.BorderLeft = 2;
                bar.BackgroundColorTop = Color.Black;
                UI.Pump();
                var shot = UI.Shot(bar);
                Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, 15).ToArgb());
                Assert.True(UI.Near(shot.GetPixel(150, 0), Color.Black), "no line on a side of width zero");
                Assert.True(UI.Near(shot.GetPixel(150, 29), bar.BackgroundColorBottom));
                // The grip dots near the bottom-right corner are painted only once
                // ControlGripResize is on.
                Assert.False(UI.Near(shot.GetPixel(294, 24), bar.GripReSizeColor, 8));

                bar.ControlGripResize = true;
                UI.Pump();
                Assert.Equal(bar.GripReSizeColor.ToArgb(), UI.Shot(bar).GetPixel(294, 24).ToArgb());
            }
        }

        [Fact]
        public void GripDragGivesTheParentTheFrameSize()
        {
            var bar = OnShownForm(out var form);
            using (form)
            {
                bar.Press(295, 25);
                bar.DragTo(395, 45);
                bar.Release(395, 45);
                Assert.Equal(new Size(300, 200), form.Size);

                // A press and release with no move between them leaves the size alone.
                bar.ControlGripResize = true;
                bar.Press(295, 25);
                bar.Release(295, 25);
                Assert.Equal(new Size(300, 200), form.Size);

                bar.Press(100, 25);
                bar.DragTo(395, 45);
                bar.Release(395, 45);
                Assert.Equal(new Size(300, 200), form.Size);

                // Only a drag that starts on the grip, with the grip enabled, resizes. The
                // expected 395 by 215 is where the pointer ends in form coordinates: x 395, and y
                // 170 + 45 for a 30-pixel bar at the bottom of a 200-pixel form.
                bar.Press(295, 25);
                bar.DragTo(395, 45);
                bar.Release(395, 45);
                Assert.Equal(new Size(395, 215), form.Size);
            }
        }
    }
}
