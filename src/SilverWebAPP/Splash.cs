/*
 * The program's splash window: a small borderless window centred on the screen that says the
 * program is loading. Global.Splash holds it so that any code can show it and close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SilverWebAPP
{
    public class Splash : Form
    {
        public Splash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 100);
            BackColor = Color.FromArgb(26, 65, 117);
            Controls.Add(new Label
            {
                Text = "Loading...",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.WhiteSmoke
            });
        }
    }
}
