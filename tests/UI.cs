/*
 * What the tests share: pumping the message queue while the X server answers, reading what is
 * on screen, and the subclasses that reach the protected mouse handlers as Windows Forms calls them.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DFU_Link;
using DFU_Link.Themes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class UI
    {
        public static void Pump(int milliseconds = 300)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Pumps until the condition holds, for three seconds at the most.</summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(3);
            while (!condition() && DateTime.Now < end) Pump(50);
            return condition();
        }

        /// <summary>What the screen shows of the control, in its client coordinates.</summary>
        public static Bitmap Shot(Control control)
        {
            var shot = new Bitmap(control.Width, control.Height);
            using (var g = Graphics.FromImage(shot))
                g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, shot.Size);
            return shot;
        }

        public static bool Near(Color a, Color b, int tolerance = 24) =>
            Math.Abs(a.R - b.R) <= tolerance && Math.Abs(a.G - b.G) <= tolerance && Math.Abs(a.B - b.B) <= tolerance;

        /// <summary>Whether a light glyph stroke lies in the 30-pixel slot that starts at x.</summary>
        public static bool HasGlyph(Bitmap shot, int x)
        {
            for (int i = x; i < x + 30; i++)
                for (int j = 0; j < 30; j++)
                    if (shot.GetPixel(i, j).GetBrightness() > 0.8f) return true;
            return false;
        }
    }

    class TestForm : FormStyle
    {
        public TestForm()
        {
            Size = new Size(400, 300);
            Text = "Test";
        }

        public CreateParams Params => CreateParams;

        /// <summary>Puts the pointer at a point of the form, as the handlers read it from Cursor.Position.</summary>
        public void Point(int x, int y) => Cursor.Position = PointToScreen(new Point(x, y));

        public void ClickAt(int x, int y) { Point(x, y); OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }

        public void PressAt(int x, int y) { Point(x, y); OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
    }

    class TestBar : BottomBar
    {
        public void Press(int x, int y)
        {
            Cursor.Position = PointToScreen(new Point(x, y));
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public void DragTo(int x, int y) => OnMouseMove(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));

        public void Release(int x, int y) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
    }
}
