/*
 * The example: shows the splash through Global.Splash while the main window, a FormStyle with a
 * BottomBar and its resize grip, opens, then closes the splash once the main window is shown.
 */
using System;
using System.Windows.Forms;
using DFU_Link;
using DFU_Link.Themes;
using SilverWebAPP;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Global.Splash = new Splash();
            Global.Splash.Show();
            Application.DoEvents();

            var form = new FormStyle { Text = "DFU_Link example" };
            form.Controls.Add(new BottomBar { Dock = DockStyle.Bottom, ControlGripResize = true });
            form.Shown += (sender, e) => Global.Splash.Close();
            Application.Run(form);
        }
    }
}
