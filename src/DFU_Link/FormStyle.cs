/*
 * Draws the chrome of a borderless window itself and acts on mouse input over it. Each paint
 * clears the form and fills a 30-pixel gradient title bar with the form's Text. It then adds a
 * one-pixel border and up to three 30-pixel glyph buttons stacked leftward from the right edge.
 * Mouse moves test the cursor against those same fixed strips, switch the hover colour fields and
 * force an immediate repaint. Clicks on the strips close the form, toggle between maximized and
 * normal, or minimize it. A left press elsewhere in the bar becomes a native caption drag, after
 * which the form is clamped into its screen's working area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DFU_Link
{
    public class FormStyle : Form
    {
        #region libraries

        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a client-area press as a
        /// press on the caption, which starts the system's own window-move loop.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// OnMouseDown calls this before SendMessage because the button press gave the form mouse
        /// capture, and the system move loop cannot take over the pointer while the form still
        /// holds it.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("gdi32.dll")]
        static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, System.Drawing.CopyPixelOperation rop);

        [DllImport("user32.dll")]
        static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("gdi32.dll")]
        static extern IntPtr DeleteDC(IntPtr hDc);

        [DllImport("gdi32.dll")]
        static extern IntPtr DeleteObject(IntPtr hDc);

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr ptr);

        /// <summary>
        /// Backs ReDrawWindow, which passes only the flags below combined with a bitwise OR.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, RedrawWindowFlags flags);

        [Flags]
        public enum RedrawWindowFlags : uint
        {
            Invalidate = 0x1,
            InternalPaint = 0x2,
            Erase = 0x4,
            Validate = 0x8,
            NoInternalPaint = 0x10,
            NoErase = 0x20,
            NoChildren = 0x40,
            AllChildren = 0x80,
            UpdateNow = 0x100,
            EraseNow = 0x200,
            Frame = 0x400,
            NoFrame = 0x800
        }

        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int LeftRect,
            int TopRect,
            int RightRect,
            int BottomRect,
            int WidthEllipse,
            int HeightEllipse
        );

        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);

        /// <summary>
        /// Fields are passed by ref to DwmExtendFrameIntoClientArea in the declared order (left,
        /// right, top, bottom), so reordering them would hand the values to the wrong sides.
        /// </summary>
        public struct MARGINS
        {
            public int LeftWidth;
            public int RightWidth;
            public int TopHeight;
            public int BottomHeight;
        }
        #endregion

        /// <summary>
        /// When false, the CreateParams getter returns the base parameters untouched, so no
        /// composited style and no drop shadow are added; the value only matters before the window
        /// handle is created.
        /// </summary>
        public bool IsCreateParams
        {
            get; set;
        } = true;

        /// <summary>
        /// The colour fields below, not these flags, decide whether UpdateButtons repaints; each
        /// flag only gates the inner branch and can stay true after the call when the colour
        /// already matched.
        /// </summary>
        bool close_over = false; bool close_leave = false;

        bool maximize_restore_over = false; bool maximize_restore_leave = false;

        bool minimize_over = false; bool minimize_leave = false;

        /// <summary>
        /// Transparent means not hovered and OrangeRed means hovered; UpdateButtons compares
        /// against these exact values, so a new hover colour must be changed both where it is set
        /// and where it is compared.
        /// </summary>
        Color ControlBoxColor_Close = Color.Transparent;

        Color ControlBoxColor_Maximize_Restore = Color.Transparent;

        Color ControlBoxColor_Minimize = Color.Transparent;

        /// <summary>
        /// Each of these strings is drawn in the Webdings font, centred in its 30x30 button;
        /// DrawMaximizeRestore draws FormWindowState_Restore while the window is Normal and
        /// FormWindowState_Maximize while it is Maximized.
        /// </summary>
        string WindowButtons_Close = "r";

        string FormWindowState_Maximize = "2";

        string FormWindowState_Restore = "1";

        string WindowButtons_Minimize = "0";

        Point ClosePosition = new Point(0, 0);

        SizeF CloseSize = new SizeF(0, 0);

        Point Maximize_RestorePosition = new Point(0, 0);

        SizeF Maximize_RestoreSize = new SizeF(0, 0);

        Point MinimizePosition = new Point(0, 0);

        /// <summary>
        /// Each Draw method replaces its bitmap with a new one on every paint, so these fields hold
        /// only the image from the most recent paint.
        /// </summary>
        Bitmap ButtonClose = null;

        Bitmap ButtonMaximizeRestore = null;

        Bitmap ButtonMinimize = null;

        bool isMagnetForm
        {
            get; set;
        } = false;

        Color border_color = Color.FromArgb(26, 65, 117);

        /// <summary>
        /// Only DisplayRectangle reads this value; the painted bar, the button strips and the drag
        /// zone all use a literal 30.
        /// </summary>
        int top_bar_height = 30;

        Color title_bar_text_color = Color.WhiteSmoke;

        /// <summary>
        /// Kept static so the instance initializer of title_bar_color_top can refer to it, since an
        /// instance field initializer cannot read another instance field.
        /// </summary>
        static readonly Color ZallavanColor = Color.FromArgb(26, 65, 117);

        Color title_bar_color_top = ZallavanColor;

        /// <summary>
        /// DrawTitleBar uses a 90-degree gradient, so this colour fills the bottom edge of the bar
        /// and title_bar_color_top fills the top edge.
        /// </summary>
        Color title_bar_color_bottom = Color.FromArgb(12, 126, 192);

        bool control_maximize_restore = true;

        bool control_minimize = true;

        bool control_close = true;

        /// <summary>
        /// ResizeRedraw repaints the whole form on every resize, so the right-anchored buttons and
        /// the border move to the new edge instead of leaving stale pixels. With no system border,
        /// the painted chrome is the only frame. AeroEnabled stays false until the CreateParams
        /// getter computes it.
        /// </summary>
        public FormStyle()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            AeroEnabled = false;
            FormBorderStyle = FormBorderStyle.None;
            WindowState = System.Windows.Forms.FormWindowState.Normal;
            BackColor = Color.White;
        }

        /// <summary>
        /// Centres the form in the primary working area, except in the designer. If the form then
        /// matches or exceeds the full screen in either dimension, it is moved to the origin and
        /// sized to the working area. Example: on a 1920x1080 screen with a 1920x1040 working area,
        /// an 1920x1000 form passes the width test and becomes 1920x1040 at (0,0).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                CenterPrimaryScreen();
            }
            var sW = Screen.PrimaryScreen.Bounds.Width;
            var sH = Screen.PrimaryScreen.Bounds.Height;

            var wsW = Screen.PrimaryScreen.WorkingArea.Width;
            var wsH = Screen.PrimaryScreen.WorkingArea.Height;

            if(Width >= sW|| (Height >= sH))
            {
                Location = new Point(0, 0);
                Size = new Size(wsW, wsH);
            }
        }

        /// <summary>
        /// Uses only the working area's width and height, so the result is offset from the screen
        /// origin rather than from WorkingArea.Location. Example: an 800x600 form in a 1920x1040
        /// area lands at (560,220); a form larger than the area gets negative coordinates.
        /// </summary>
        private void CenterPrimaryScreen()
        {
            Location = new Point
            (
                (Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2
            );
        }

        /// <summary>
        /// Written by the CreateParams getter and read by OnPaintForeground to decide whether to
        /// apply the DWM frame calls.
        /// </summary>
        bool AeroEnabled;
        /// <summary>
        /// Class style that gives the window a system drop shadow; CreateParams adds it only when
        /// composition is reported off.
        /// </summary>
        const int CS_DROPSHADOW = 0x00020000;
        const int WM_ACTIVATEAPP = 0x001C;
        const int HTCLIENT = 0x1;

        /// <summary>
        /// Returns true only when the OS major version is at least 6 and DwmIsCompositionEnabled
        /// sets the flag to exactly 1. Below that version dwmapi is never called. The call's return
        /// code is ignored, so a failed call leaves enabled at 0 and yields false.
        /// </summary>
        private bool CheckAeroEnabled()
        {
            if (Environment.OSVersion.Version.Major >= 6)
            {
                int enabled = 0;
                DwmIsCompositionEnabled(ref enabled);
                return (enabled == 1);
            }
            return false;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        /// <summary>
        /// WinForms reads this whenever the handle is created or recreated, so the styles and the
        /// AeroEnabled value are recomputed each time. The IsCreateParams and DesignMode checks
        /// come first so the designer gets a plain window. WS_EX_COMPOSITED paints the window and
        /// its children double-buffered together. If any step throws, a message box appears and cp
        /// is returned with whatever bits were already applied.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                try
                {

                    if (!IsCreateParams)
                        return cp;
                    if (this.DesignMode)
                        return cp;
                    cp.ExStyle |= 0x02000000; //WS_EX_COMPOSITED

                    cp.ExStyle |= 0x00080000;
                    cp.Style &= ~0x08000000;

                    // When composition is on, the class shadow is skipped and OnPaintForeground
                    // extends the DWM frame instead.
                    AeroEnabled = CheckAeroEnabled();
                    if (!AeroEnabled)
                    {
                        cp.ClassStyle |= CS_DROPSHADOW;
                    }
                    return cp;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("exception S0x02: " + ex.Message);
                }
                return cp;
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message WindowsFormMessage)
        {
            try
            {
                base.WndProc(ref WindowsFormMessage);
            }
            catch (Exception ex)
            {
                Console.WriteLine("ReportError: " + ex.Message);
            }
        }

        /// <summary>
        /// Both parameters go unused; the cursor is re-read in client coordinates. Each strip is
        /// tested independently, and ReDrawWindow runs only when a colour actually changes, so
        /// moving within a strip causes no repaints. Example for Width 400: the close strip is x
        /// &gt; 370, maximize/restore is 340 &lt; x &lt; 370, and minimize is 310 &lt; x &lt; 340;
        /// all require y ≤ 30.
        /// </summary>
        private void UpdateButtons(MouseEventArgs e, bool up = false)
        {
           try
           {
                if (this.DesignMode)
                {
                    return;
                }
                if (this.IsDisposed) return;
                var x = this.PointToClient(Cursor.Position).X;
                var y = this.PointToClient(Cursor.Position).Y;
                if (control_close)
                {
                    if (x > 0 && y <= 30 && (x > this.Width - 30))
                    {
                        close_over = true;
                        if (ControlBoxColor_Close == Color.Transparent)
                            if (close_over == true)
                            {
                                ControlBoxColor_Close = Color.OrangeRed;
                                close_over = false;
                                ReDrawWindow();
                            }
                    }
                    else
                    {
                        close_leave = true;

                        if (ControlBoxColor_Close == Color.OrangeRed)
                            if (close_leave == true)
                            {
                                ControlBoxColor_Close = Color.Transparent;
                                close_leave = false;
                                ReDrawWindow();
                            }
                    }
                }

                if (control_maximize_restore)
                {
                    if (x > 0 && y <= 30 && (x > this.Width - 30 - 30 && x < this.Width - 30))
                    {
                        maximize_restore_over = true;
                        if (ControlBoxColor_Maximize_Restore == Color.Transparent)
                            if (maximize_restore_over == true)
                            {
                                ControlBoxColor_Maximize_Restore = Color.LightBlue;
                                maximize_restore_over = false;
                                ReDrawWindow();
                            }
                    }
                    else
                    {
                        maximize_restore_leave = true;

                        if (ControlBoxColor_Maximize_Restore == Color.LightBlue)
                            if (maximize_restore_leave == true)
                            {
                                ControlBoxColor_Maximize_Restore = Color.Transparent;
                                maximize_restore_leave = false;
                                ReDrawWindow();
                            }
                    }
                }

                if (control_minimize)
                {
                    // strip_left and strip_right are the distances from the right edge to the
                    // minimize strip's left and right sides. The close slot is always counted
                    // whether or not control_close is set, which matches where DrawMinimize puts
                    // the image: 90 to 60 with maximize shown, 60 to 30 without.
                    int strip_left = 0; int strip_right = 0;

                    if (control_maximize_restore)
                    {
                        strip_left = 30 * 3;
                        strip_right = 30 * 2;
                    }
                    else
                    {
                        strip_left = 30 * 2;
                        strip_right = 30;
                    }

                    if (x > 0 && y <= 30 && (x > this.Width - strip_left && x < this.Width - strip_right))
                    {
                        minimize_over = true;
                        if (ControlBoxColor_Minimize == Color.Transparent)
                            if (minimize_over == true)
                            {
                                ControlBoxColor_Minimize = Color.LightBlue;
                                minimize_over = false;
                                ReDrawWindow();
                            }
                    }
                    else
                    {
                        minimize_leave = true;

                        if (ControlBoxColor_Minimize == Color.LightBlue)
                            if (minimize_leave == true)
                            {
                                ControlBoxColor_Minimize = Color.Transparent;
                                minimize_leave = false;
                                ReDrawWindow();
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same strips as UpdateButtons and the Draw methods, so a change to button size
        /// or order must be made in all three places.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (IsDisposed) return;
            var x = this.PointToClient(Cursor.Position).X;
            var y = this.PointToClient(Cursor.Position).Y;

            if (control_close && x > 0 && y <= 30 && (x > this.Width - 30))
            {
                Close();
            }

            if (control_maximize_restore)
            {
                if (x > 0 && y <= 30 && (x > this.Width - 30 - 30 && x < this.Width - 30))
                {
                    // A borderless form maximizes over the whole screen, so MaximumSize is first
                    // limited to the working area, which keeps the taskbar visible. The limit
                    // remains after restoring and caps later resizing at that size.
                    if (WindowState == FormWindowState.Normal)
                    {                        
                        var sW = Screen.PrimaryScreen.WorkingArea.Width;
                        var sH = Screen.PrimaryScreen.WorkingArea.Height;
                        this.MaximumSize = new Size(sW, sH);
                        WindowState = FormWindowState.Maximized;
                    }
                    else if (WindowState == FormWindowState.Maximized)
                    {
                        WindowState = FormWindowState.Normal;
                    }
                }
            }

            if (control_minimize)
            {
                int strip_left = 0; int strip_right = 0;

                if (control_maximize_restore)
                {
                    strip_left = 30 * 3;
                    strip_right = 30 * 2;
                }
                else
                {
                    strip_left = 30 * 2;
                    strip_right = 30;
                }

                if (x > 0 && y <= 30 && (x > this.Width - strip_left && x < this.Width - strip_right))
                {
                    WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// Runs the hover hit-test on every move; repaints happen only when a button changes
        /// between hovered and plain.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            
                UpdateButtons(e, false);
        }

        /// <summary>
        /// Clears all three hover colours and repaints unconditionally, because once the pointer
        /// has left the form no further move arrives to clear a button that was still highlighted.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (DesignMode)
                return;
            if (this.IsDisposed) return;
            ControlBoxColor_Close = Color.Transparent;

            ControlBoxColor_Maximize_Restore = Color.Transparent;

            ControlBoxColor_Minimize = Color.Transparent;

            ReDrawWindow();
        }

        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet. The drag zone is x
        /// &lt; Width - 90 and 0 &lt; y &lt; 30, which always leaves out all three button slots
        /// even when some are hidden. Example for Width 400: pressing at x = 309 starts a drag, at
        /// x = 310 it does not.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            try
            {
                IntPtr Hwnd = Handle;

                if (this.IsDisposed || Hwnd == IntPtr.Zero) return;
                var x = this.PointToClient(Cursor.Position).X;
                var y = this.PointToClient(Cursor.Position).Y;

                if ((x < this.Width - 90) && (y > 0 && y < 30))
                {
                    Cursor.Current = Cursors.SizeAll;

                    if (e.Button == MouseButtons.Left)
                    {
                        ReleaseCapture();
                        // SendMessage does not return until the system move loop ends, so the
                        // CorrectBounds call below runs once the drag is over and pulls the window
                        // back inside the working area of the screen it now mostly occupies.
                        SendMessage(Hwnd, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                        CorrectBounds(Screen.FromControl(this).WorkingArea);
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception FS 0x00" + ex.Message);
            }
        }

        /// <summary>
        /// The hover colours are refreshed at release, before the MouseUp event is raised. In the
        /// designer it returns before base.OnMouseUp, so MouseUp is not raised there.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (DesignMode)
                return;
            UpdateButtons(e, true);
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shrinks the form first so that it fits, then clamps the left and top edges, then pushes
        /// it back from the right and bottom. Since the size already fits, the last step cannot
        /// move it past the left or top edge. Example: in bounds (0,0,1920,1040), an 800x600 form
        /// at (1500,-20) ends at (1120,0).
        /// </summary>
        private void CorrectBounds(Rectangle bounds)
        {
            if (Width > bounds.Width)
                Width = bounds.Width;

            if (Height > bounds.Height)
                Height = bounds.Height;

            var X = Location.X;
            var Y = Location.Y;

            if (X < bounds.X)
                X = bounds.X;

            if (Y < bounds.Y)
                Y = bounds.Y;

            var MaxX = bounds.X + bounds.Width;
            var MaxY = bounds.Y + bounds.Height;

            if (X + this.Width > MaxX)
                X = MaxX - Width;

            if (Y + this.Height > MaxY)
                Y = MaxY - Height;

            Location = new Point(X, Y);
        }

        /// <summary>
        /// Invalidate together with UpdateNow repaints synchronously before returning, so a hover
        /// change shows at once; Frame also covers the non-client area. Reading Handle here creates
        /// the handle, so the property setters that call this also force handle creation.
        /// </summary>
        protected void ReDrawWindow()
        {
            RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RedrawWindowFlags.Invalidate | RedrawWindowFlags.UpdateNow | RedrawWindowFlags.Frame);
        }

        /// <summary>
        /// The order matters: the background comes first and the gradient bar goes over it. The
        /// border is drawn over the bar's edges and the buttons last, covering the top border
        /// pixels in their 90-pixel slot. A Transparent hover colour fills nothing, so the gradient
        /// shows through an unhovered button.
        /// </summary>
        protected virtual void OnPaintForeground(PaintEventArgs e)
        {
            if (IsDisposed) return;
            // 清空图面
            e.Graphics.Clear(this.BackColor);
            // 自定义背景样式
            using (SolidBrush background = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(background, new RectangleF(0, 0, Width, Height));

            // These DWM calls run on every paint while composition is on, extending the frame by
            // one pixel on each side.
            if (AeroEnabled)
            {
                var v = 2;
                DwmSetWindowAttribute(Handle, 2, ref v, 4);
                MARGINS margins = new MARGINS()
                {
                    BottomHeight = 1,
                    LeftWidth = 1,
                    RightWidth = 1,
                    TopHeight = 1
                };
                DwmExtendFrameIntoClientArea(Handle, ref margins);
            }
            DrawTitleBar(e);

            DrawBorder(e);

            if (control_close)
                DrawClose(e);

            if (control_maximize_restore)
                DrawMaximizeRestore(e);

            if (control_minimize)
                DrawMinimize(e);
        }

        /// <summary>
        /// base.OnPaint raises the Paint event first, and OnPaintForeground then clears to
        /// BackColor, so anything Paint handlers drew is painted over by the chrome.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);     
            
            OnPaintForeground(e);
        }

        /// <summary>
        /// Builds a new 30x30 ARGB bitmap on each paint, fills it with the current hover colour and
        /// centres the glyph with TextRenderer in the title text colour. The bitmap is then placed
        /// flush with the right edge at x = Width - 30.
        /// </summary>
        private void DrawClose(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, 30, 30);

            ButtonClose?.Dispose();
            ButtonClose = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);

            using (Graphics g = Graphics.FromImage(ButtonClose))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (SolidBrush brush = new SolidBrush(ControlBoxColor_Close))
                {
                    g.FillRectangle(brush, bounds);
                }

                using (Font font = new Font("Webdings", 12f, FontStyle.Regular, GraphicsUnit.Pixel))
                using (SolidBrush brush = new SolidBrush(ControlBoxColor_Close))
                {
                    g.FillRectangle(brush, new RectangleF(0, 0, 30, 30));
                    TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
                    TextRenderer.DrawText(g, WindowButtons_Close, font, bounds, title_bar_text_color, flags);
                }
            }

            e.Graphics.DrawImage(ButtonClose, new PointF(Width - 30, 0));
        }

        /// <summary>
        /// The glyph follows WindowState: FormWindowState_Restore when Normal and
        /// FormWindowState_Maximize when Maximized; a Minimized form gets only the background fill.
        /// The image sits one slot left of close, at x = Width - 60.
        /// </summary>
        private void DrawMaximizeRestore(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, 30, 30);

            ButtonMaximizeRestore?.Dispose();
            ButtonMaximizeRestore = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);

            using (Graphics g = Graphics.FromImage(ButtonMaximizeRestore))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (SolidBrush brush = new SolidBrush(ControlBoxColor_Maximize_Restore))
                {
                    g.FillRectangle(brush, bounds);
                }

                using (Font font = new Font("Webdings", 12f, FontStyle.Regular, GraphicsUnit.Pixel))
                using (SolidBrush brush = new SolidBrush(ControlBoxColor_Maximize_Restore))
                {
                    g.FillRectangle(brush, new RectangleF(0, 0, 30, 30));
                    TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;

                    if (WindowState == System.Windows.Forms.FormWindowState.Normal)
                    {
                        TextRenderer.DrawText(g, FormWindowState_Restore, font, bounds, title_bar_text_color, flags);
                    }
                    else if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    {
                        TextRenderer.DrawText(g, FormWindowState_Maximize, font, bounds, title_bar_text_color, flags);
                    }                    
                }
            }

            e.Graphics.DrawImage(ButtonMaximizeRestore, new PointF(Width - 30 - 30, 0));
        }

        /// <summary>
        /// The image moves one slot to the right when maximize/restore is hidden. Its position
        /// always leaves room for the close slot, matching the minimize strip in UpdateButtons and
        /// OnMouseClick.
        /// </summary>
        private void DrawMinimize(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, 30, 30);

            ButtonMinimize?.Dispose();
            ButtonMinimize = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);

            using (Graphics g = Graphics.FromImage(ButtonMinimize))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (SolidBrush brush = new SolidBrush(ControlBoxColor_Minimize))
                {
                    g.FillRectangle(brush, bounds);
                }

                if (control_minimize)
                {
                    using (Font font = new Font("Webdings", 12f, FontStyle.Regular, GraphicsUnit.Pixel))
                    using (SolidBrush brush = new SolidBrush(ControlBoxColor_Minimize))
                    {
                        g.FillRectangle(brush, new RectangleF(0, 0, 30, 30));
                        TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
                        TextRenderer.DrawText(g, WindowButtons_Minimize, font, bounds, title_bar_text_color, flags);
                    }
                }
            }

            if (control_maximize_restore)
            {
                e.Graphics.DrawImage(ButtonMinimize, new PointF(Width - 30 - 30 - 30, 0));
            }
            else
            {
                e.Graphics.DrawImage(ButtonMinimize, new PointF(Width - 30 - 30, 0));
            }
        }

        /// <summary>
        /// A 1-pixel GDI+ pen outlines x through x + width inclusive, so the rectangle is reduced
        /// by one to keep the right and bottom lines inside the form.
        /// </summary>
        private void DrawBorder(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            using (Pen pen = new Pen(border_color, 1))
                e.Graphics.DrawRectangle(
                    pen,
                    new Rectangle(0, 0, Width - 1, Height - 1));
        }

        /// <summary>
        /// 绘制标题栏
        /// </summary>
        /// <param name="e"></param>
        private void DrawTitleBar(PaintEventArgs e)
        {
            // The title text starts at (10,5) in a box Width - 100 wide, which keeps it clear of
            // the 90 pixels of buttons on the right. It is drawn with StringFormat.GenericDefault,
            // so it is left-aligned.
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            var bounds = new Rectangle(0, 0, Width - 1, 30);

            using (LinearGradientBrush title_bar_brush = new LinearGradientBrush(
                bounds,
                title_bar_color_top,
                title_bar_color_bottom,
                90F))
                e.Graphics.FillRectangle(title_bar_brush, bounds);

            using (Font font = new Font("Calibri", 16f, FontStyle.Regular, GraphicsUnit.Pixel))
            using (SolidBrush brush = new SolidBrush(title_bar_text_color))
            {
                e.Graphics.DrawString(Text, font, brush, new RectangleF(10, 5, Width - 100, 100), StringFormat.GenericDefault);
            }
            e.Graphics.Flush();
        }

        /// <summary>
        /// Docked and anchored children are laid out inside the 1-pixel border and below
        /// top_bar_height. Example: a 400x300 form with the default height of 30 gives
        /// (1,30,398,269).
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(1, top_bar_height, Width - 2, Height - top_bar_height - 1); }
        }

        protected override Padding DefaultPadding
        {
            get { return new Padding(1, 1, 1, 1); }
        }

        /// <summary>
        /// The Style category groups these in the designer's property grid.
        /// </summary>
        [Category("Style")]
        public bool IsMagnetForm { get => isMagnetForm; set => isMagnetForm = value; }
        public new FormBorderStyle FormBorderStyle { get => base.FormBorderStyle; set => base.FormBorderStyle = value; }
        [Category("Style")]
        public Color BorderColor { get => border_color; set { border_color = value; ReDrawWindow(); } }
        /// <summary>
        /// Setting this relays out children through DisplayRectangle but does not repaint the bar,
        /// which stays 30 pixels tall.
        /// </summary>
        public int TOPBarHeight { get => top_bar_height; set => top_bar_height = value; }
        [Category("Style")]
        public Color TitleBarTextColor { get => title_bar_text_color; set { title_bar_text_color = value; ReDrawWindow(); } }
        [Category("Style")]
        public Color TitleBarColorTop { get => title_bar_color_top; set { title_bar_color_top = value; ReDrawWindow(); } }
        /// <summary>
        /// Like TitleBarColorTop, this setter repaints at once.
        /// </summary>
        [Category("Style")]
        public Color TitleBarColorBottom { get => title_bar_color_bottom; set { title_bar_color_bottom = value; ReDrawWindow(); } }

        /// <summary>
        /// These three setters repaint at once. Each flag controls both the drawing and the hover
        /// test of its button; the maximize flag also moves the minimize slot.
        /// </summary>
        [Category("Style")]
        public bool ControlMaximizeRestore { get => control_maximize_restore; set { control_maximize_restore = value; ReDrawWindow(); } }
        [Category("Style")]
        public bool ControlMinimize { get => control_minimize; set { control_minimize = value; ReDrawWindow(); } }
        [Category("Style")]
        public bool ControlClose { get => control_close; set { control_close = value; ReDrawWindow(); } }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStyle));
            this.SuspendLayout();
            // 
            // FormStyle
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStyle";
            this.ResumeLayout(false);
        }
    }
}
