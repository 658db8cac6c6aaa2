using System;
using System.Windows.Forms;

/// <summary>
/// Starts the Yargis Server Configuration Dialog.
/// </summary>
static class Program
{
    /// <summary>
    /// Registers the level rotation editor, then shows the main form, with the settings file
    /// named on the command line if one is given.
    /// </summary>
    /// <param name="args">An optional path of a settings file to open.</param>
    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        RotationListTypeProvider.RegisterRotationListProvider();

        MainForm form = new MainForm();
        if (args.Length > 0)
        {
            form.LoadSettingsFile(args[0]);
        }

        Application.Run(form);
    }
}
