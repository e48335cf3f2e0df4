using System;
using System.Windows.Forms;

namespace CapiControl
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
