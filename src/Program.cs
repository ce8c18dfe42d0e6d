/*
 * Shows a splash form and paints it, lets it load the forms, closes it, then runs the message loop
 * on FormCollection.mainForm.
 */
using System;
using System.Windows.Forms;

namespace SmartDeviceSuDoku
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            frmSplash splash = new frmSplash();
            splash.Show();
            splash.Refresh();
            splash.LoadForms();
            splash.Close();
            Application.Run(FormCollection.mainForm);
        }
    }
}
