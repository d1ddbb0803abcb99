using System;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// Window services shared by the viewer's forms.
    /// </summary>
    public static class hkLayoutManager
    {
        /// <summary>
        /// The help file or URL that F1 opens.
        /// </summary>
        public static string HelpNamespace = "help/index.html";

        /// <summary>
        /// While form is open, F1 pressed in it opens the help. The returned handler, run on
        /// FormClosed, stops the watch.
        /// </summary>
        public static FormClosedEventHandler MonitorGlobalF1Key(Form form)
        {
            KeyEventHandler keyDown = delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.F1)
                {
                    Help.ShowHelp(form, HelpNamespace);
                    e.Handled = true;
                }
            };
            form.KeyDown += keyDown;
            return delegate(object sender, FormClosedEventArgs e)
            {
                form.KeyDown -= keyDown;
            };
        }
    }
}
