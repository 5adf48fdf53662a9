/*
 * Paints the panel as a vertical gradient from BackgroundColorTop to BackgroundColorBottom, with
 * optional edge lines in BorderColor, and can act as a resize handle for the control that contains
 * it. When ControlGripResize is on, a left press in the bottom-right 15-pixel corner starts a
 * drag. Mouse moves then draw a dashed reversible frame on screen from the parent's client origin
 * to the cursor, and release erases it and applies its size to the parent. IsDrag, StartPoint and
 * OnRectangle carry the drag state across the press, move and release handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DFU_Link.Themes
{
    [DesignerCategory("Code")]
    public class BottomBar : Panel
    {
        /// <summary>
        /// Default top gradient colour, shared by every instance.
        /// </summary>
        private static readonly Color ZallavanColor = Color.FromArgb(26, 65, 117);
        /// <summary>
        /// Screen position of the parent's client-area origin, captured on press; the fixed corner
        /// of the resize frame.
        /// </summary>
        private Point StartPoint;
        /// <summary>
        /// True from a press on the grip until the next release; only then do moves redraw the
        /// frame.
        /// </summary>
        private bool IsDrag = false;
        /// <summary>
        /// Last frame drawn on screen, in screen coordinates, kept so the next reversible draw can
        /// erase it; reset to all zeros after a resize, so an empty rectangle means there is
        /// nothing to apply.
        /// </summary>
        private Rectangle OnRectangle = new Rectangle(new Point(), new Size());
        private Color grip_resize_color = Color.WhiteSmoke;
        /// <summary>
        /// Turns on the grip dots, the corner hit area and the resizing; when false, every mouse
        /// handler skips the grip logic.
        /// </summary>
        private bool control_grip_resize = false;
        private Color border_color = Color.Transparent;
        private Color backgroundColor_color_top = ZallavanColor;
        private Color backgroundColor_color_bottom = Color.FromArgb(12, 126, 192);
        /// <summary>
        /// Border widths in pixels per side; zero or less draws no line on that side.
        /// </summary>
        private int border_top = 0;
        private int border_bottom = 0;
        private int border_right = 0;
        private int border_left = 0;

        public BottomBar()
        {
            BackColor = ColorList.Default;
            Width = 200;
            Height = 30;
            BorderStyle = BorderStyle.None;
            // Double buffering with AllPaintingInWmPaint paints the gradient off-screen in one
            // pass, so repaints during a drag don't flicker.
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.EnableNotifyMessage, true);
        }

        #region Events

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
                Control p = Parent;
                if (control_grip_resize){
                    Point PointPosition = PointToClient(Cursor.Position);
                    // The grip area is the bottom-right 15 by 15 pixels: on a 200 by 30 bar the
                    // press must land at X of at least 185 and Y of at least 15.
                    if (e.Button == MouseButtons.Left && PointPosition.X >= Width - 15 && PointPosition.Y >= Height - 15 && p != null){
                        IsDrag = true;
                        Cursor.Current = Cursors.SizeNWSE;
                        // The parent's client origin in screen terms anchors the frame, so its
                        // width and height run from there to the cursor.
                        StartPoint = p.PointToScreen(new Point(0, 0));
                    }
                }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (control_grip_resize){
                Point point = new Point(e.X, e.Y);
                // The resize cursor is shown whenever the pointer is over the grip, even before
                // any press.
                if (point.X >= Width - 15 && point.Y >= Height - 15){
                    Cursor.Current = Cursors.SizeNWSE;
                }
                // Each step draws the old OnRectangle again to erase it, then draws the new one.
                // Example: StartPoint at screen (100, 50) and the cursor at screen (500, 350) give
                // a 400 by 300 frame.
                if (IsDrag){
                    //Vider buffer | Clear buffer
                    ControlPaint.DrawReversibleFrame(OnRectangle, BackColor, FrameStyle.Dashed);
                    {
                        //Convertir point local en point screen (coordonnées globales)
                        Point ScreenPoint = this.PointToScreen(new Point(e.X, e.Y));
                        //Définir largeur
                        int FrameWidth = ScreenPoint.X - StartPoint.X;
                        //Définir hauteur
                        int FrameHeight = ScreenPoint.Y - StartPoint.Y;
                        //Définir rectangle 
                        OnRectangle = new Rectangle(StartPoint.X, StartPoint.Y, FrameWidth, FrameHeight);
                    }
                    //Appliquer rectangle
                    ControlPaint.DrawReversibleFrame(OnRectangle, BackColor, FrameStyle.Dashed);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (control_grip_resize){
                // Runs on any release while the grip is on, not only after a drag; EventResize
                // does nothing while OnRectangle is still empty.
                IsDrag = false;
                Cursor.Current = Cursors.Default;
                //Vider buffer
                ControlPaint.DrawReversibleFrame(OnRectangle, BackColor, FrameStyle.Dashed);
                //Démarrer événement
                EventResize();
            }
        }

        private void EventResize()
        {
            //Vérifications
            if (control_grip_resize)
            {
                // Gives the parent the frame's width and height as its ClientSize (the frame runs
                // from the parent's client origin) and redraws it at once. It then clears
                // OnRectangle so a later click without a drag changes nothing. Any exception from
                // the size change is shown in a message box instead of leaving the mouse handler.
                try
                {
                    //Objets
                    Control p = Parent;
                    if (OnRectangle.IsEmpty || p == null) return;
                    p.ClientSize = OnRectangle.Size;
                    p.Refresh();
                    OnRectangle = new Rectangle(0, 0, 0, 0);
                }
                catch (Exception exception)
                {
                    MessageBox.Show($@"Exception FS0x01: {exception.Message}");
                }
            }
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Each style setter stores its value and calls Invalidate, so the change appears on the
        /// next paint.
        /// </summary>
        [Category("Style")]
        public Color GripReSizeColor
        {
            get => grip_resize_color; set
            {
                grip_resize_color = value;
                Invalidate();
            }
        }

        [Category("Style")]
        public bool ControlGripResize
        {
            get => control_grip_resize; set
            {
                control_grip_resize = value;
                Invalidate();
            }
        }

        [Category("Style")]
        public Color BorderColor
        {
            get => border_color; set
            {
                border_color = value;
                Invalidate();
            }
        }

        [Category("Style")]
        public Color BackgroundColorTop
        {
            get => backgroundColor_color_top; set
            {
                backgroundColor_color_top = value;
                Invalidate();
            }
        }

        [Category("Style")]
        public Color BackgroundColorBottom
        {
            get => backgroundColor_color_bottom; set
            {
                backgroundColor_color_bottom = value;
                Invalidate();
            }
        }


        [Category("Style")]
        public int BorderTop
        {
            get => border_top; set
            {
                border_top = value;
                Invalidate();
            }
        }

        [Category("Style")]
        public int BorderBottom
        {
            get => border_bottom; set
            {
                border_bottom = value;
                Invalidate();
            }
        }

        [Category("Style")]
        public int BorderRight
        {
            get => border_right; set
            {
                border_right = value;
                Invalidate();
            }
        }

        [Category("Style")]
        public int BorderLeft
        {
            get => border_left; set
            {
                border_left = value;
                Invalidate();
            }
        }

        #endregion

        #region Pintura

        protected override void OnPaint(PaintEventArgs e)
        {
            // A 90 degree angle runs the gradient downward, with BackgroundColorTop at the top
            // edge and BackgroundColorBottom at the bottom.
            base.OnPaint(e);
            //Objetos - Objects
            using (LinearGradientBrush Gradient = new LinearGradientBrush(ClientRectangle, backgroundColor_color_top, backgroundColor_color_bottom, 90f))
                //Fondo 
                e.Graphics.FillRectangle(Gradient, ClientRectangle);
            //Left
            using (Pen left_pen = new Pen(border_color, border_left)){
                // In GDI+ a pen of width zero still draws one pixel, so each side is checked
                // first; the pen width equals the border value, and the line runs along the
                // outermost pixel column or row.
                if (border_left > 0)
                {
                    int h = ClientSize.Height - 1;
                    e.Graphics.DrawLine(left_pen, 0, h, 0, 0);
                }

            }

            using (Pen right_pen = new Pen(border_color, border_right)){
                if (border_right > 0)
                {
                    // Width minus one is the last pixel column inside the client area; the
                    // bottom edge uses Height minus one the same way.
                    int x = ClientSize.Width - 1;
                    e.Graphics.DrawLine(right_pen, x, 0, x, ClientSize.Height - 1);
                }
            }

            using (Pen top_pen = new Pen(border_color, border_top)){
                if (border_top > 0)
                {
                    int y = 0;
                    e.Graphics.DrawLine(top_pen, ClientSize.Width - 1, y, 0, y);
                }

            }

            using (Pen bottom_pen = new Pen(border_color, border_bottom)){
                if (border_bottom > 0)
                {
                    int y = ClientSize.Height - 1;
                    e.Graphics.DrawLine(bottom_pen, ClientSize.Width - 1, y, 0, y);
                }
            }
            // The grip is painted last so it sits above the gradient and the borders.
            if (control_grip_resize)
            {
                GripReSize(e);
            }
        }

        private void GripReSize(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush b = new SolidBrush(grip_resize_color))
            {
                // Six 2 by 2 squares offset 6, 10 and 14 pixels from the bottom-right corner form
                // a stepped triangle; on a 200 by 30 bar the nearest starts at (194, 24) and the
                // outermost at (186, 24) and (194, 16).
                Size s = new Size(2, 2);
                e.Graphics.FillRectangles(b, new Rectangle[]
                {
                    new Rectangle(new Point(ClientRectangle.Width - 6, ClientRectangle.Height - 6), s),
                    new Rectangle(new Point(ClientRectangle.Width - 10, ClientRectangle.Height - 10), s),
                    new Rectangle(new Point(ClientRectangle.Width - 10, ClientRectangle.Height - 6), s),
                    new Rectangle(new Point(ClientRectangle.Width - 6, ClientRectangle.Height - 10), s),
                    new Rectangle(new Point(ClientRectangle.Width - 14, ClientRectangle.Height - 6), s),
                    new Rectangle(new Point(ClientRectangle.Width - 6, ClientRectangle.Height - 14), s)
                });
            }
        }

        #endregion

        #region Desactivar Scroll Especifico

        /// <summary>
        /// Returning the current display location stops the panel from scrolling to bring a focused
        /// child into view.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }

        #endregion
    }
}
