/*
 * Drives MainForm through its menu items and checks what its PropertyGrid shows and what a save
 * writes. xUnit makes a new instance for each test, so every test gets its own form and temporary
 * settings file, and Dispose removes both.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;
using YargisServer;

// The tests share one Windows Forms thread state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainFormTests : IDisposable
{
    private readonly string settingsFile = Path.GetTempFileName();
    private readonly MainForm form = new MainForm();

    public void Dispose()
    {
        form.Dispose();
        File.Delete(settingsFile);
    }

    /// <summary>
    /// Searches only the items one level below each top-level menu; Single fails the test when no
    /// item, or more than one, has the name.
    /// </summary>
    private void Click(string itemName)
    {
        form.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
            .SelectMany(menu => menu.DropDownItems.OfType<ToolStripMenuItem>())
            .Single(item => item.Name == itemName).PerformClick();
    }

    private ServerSettings GridSettings()
    {
        return (ServerSettings) form.Controls.OfType<PropertyGrid>().Single().SelectedObject;
    }

    private void LoadTestFile()
    {
        // The file sets only ServerName and Port and has no line breaks; it is loaded before Show.
        File.WriteAllText(settingsFile, "{\"ServerName\":\"Test\",\"Port\":1234}");
        form.LoadSettingsFile(settingsFile);
        form.Show();
    }

    [Fact]
    public void Start_ShowsDefaultSettings()
    {
        form.Show();

        Assert.Equal(new ServerSettings(true).ServerName, GridSettings().ServerName);
    }

    [Fact]
    public void FileLoadedBeforeStart_IsKept_AndSaveWritesItBackIndentedWithVersion()
    {
        LoadTestFile();
        Assert.Equal(1234, GridSettings().Port);

        Click("saveToolStripMenuItem");

        string json = File.ReadAllText(settingsFile);
        // A line break can only come from the save, since the loaded file had none.
        Assert.Contains("\n", json);
        ServerSettings saved = JsonConvert.DeserializeObject<ServerSettings>(json);
        Assert.Equal("Test", saved.ServerName);
        Assert.Equal(Application.ProductVersion, saved.SettingsVersion);
    }

    [Fact]
    public void New_AfterLoad_ShowsDefaultSettings()
    {
        LoadTestFile();

        Click("newToolStripMenuItem");

        Assert.Equal(new ServerSettings(true).Port, GridSettings().Port);
    }

    [Fact]
    public void ServiceControl_ClosedWindow_ShowsAgain()
    {
        form.Show();
        Click("open_settings_ui");
        ServiceControlForm controller = Application.OpenForms.OfType<ServiceControlForm>().Single();

        // Closing must only hide the window: the same instance stays open, and the second click
        // shows it again.
        controller.Close();
        Assert.False(controller.Visible);
        Click("open_settings_ui");

        Assert.Same(controller, Application.OpenForms.OfType<ServiceControlForm>().Single());
        Assert.True(controller.Visible);
        controller.Dispose();
    }

    [Fact]
    public void HelpAbout_ClosedDialog_IsDisposed()
    {
        form.Show();
        AboutForm about = null;
        // If the menu item shows the dialog modally, the click returns only after it closes; this
        // timer ticks inside that dialog's message loop, stops after its first tick and closes the
        // dialog, which must then be disposed.
        using (Timer timer = new Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                about = Application.OpenForms.OfType<AboutForm>().Single();
                timer.Stop();
                about.Close();
            };
            timer.Start();
            Click("help_about_config");
        }

        Assert.True(about.IsDisposed);
    }
}
