using System;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// Opens the asset viewer over the sample tree; Ctrl+F opens the Find/Select dialog.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            hkAssetViewer av = new hkAssetViewer();
            hkSampleAssets.Fill(av);
            // There is no property grid here: print the property the dialog asks it to show.
            hkMessagePump.Register("DataGridViewSelectProperty", delegate(object sender, object[] args)
            {
                Console.WriteLine("DataGridViewSelectProperty " + args[0]);
            });
            Application.Run(av);
        }
    }
}
