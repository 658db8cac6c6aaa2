using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

using YargisServer;
using YargisEditor.UI.Utility;
using System.IO;
using PlazSharp.Serialization;
using System.Diagnostics;

/// <summary>
/// A Form which displays the Yargis Server Configuration Dialog.
/// </summary>
public sealed class MainForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PropertyGrid properties;
    private System.Windows.Forms.MenuStrip main_menu;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem help_File;
    private System.Windows.Forms.ToolStripMenuItem help_about;
    private System.Windows.Forms.ToolStripMenuItem help_about_config;
    private System.Windows.Forms.ToolStripMenuItem settingsFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem open_settings_ui;
    private System.Windows.Forms.OpenFileDialog openSettingsFileDialog;
    private System.Windows.Forms.SaveFileDialog saveSettingsFileDialog;
    private System.Windows.Forms.ToolStripMenuItem open_settings_external;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tournament_File;
    private System.Windows.Forms.ToolStripMenuItem open_level_rot;
    private System.Windows.Forms.OpenFileDialog openTournamentFileDialog;

    /// <summary>
    /// The settings object shown in the property grid; null only until OnLoad creates defaults.
    /// </summary>
    private ServerSettings _settingsfilecontents;
    private string _settingsfile;
    private bool _settingsmodified;
    private ServiceControlForm settingsController;

    /// <summary>
    /// The application version and product name prefixed to the GUI window's title.
    /// </summary>
    private static readonly string apptitle = StringLookup.GetString(255064489);		
	
	/// <summary>
	/// Frees resources used by the application GUI.
	/// </summary>
	/// <param name="disposing">If true, all unmanaged resources are requesting to be freed.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Initializes the various GUI components of this Form, then
    /// sets up the user interface and embedded controllers.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		this.properties = new System.Windows.Forms.PropertyGrid();
		this.main_menu = new System.Windows.Forms.MenuStrip();
		this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.settingsFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.open_settings_ui = new System.Windows.Forms.ToolStripMenuItem();
		this.open_settings_external = new System.Windows.Forms.ToolStripMenuItem();
		this.tournament_File = new System.Windows.Forms.ToolStripMenuItem();
		this.open_level_rot = new System.Windows.Forms.ToolStripMenuItem();
		this.help_File = new System.Windows.Forms.ToolStripMenuItem();
		this.help_about = new System.Windows.Forms.ToolStripMenuItem();
		this.help_about_config = new System.Windows.Forms.ToolStripMenuItem();
		this.openSettingsFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.saveSettingsFileDialog = new System.Windows.Forms.SaveFileDialog();
		this.openTournamentFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.main_menu.SuspendLayout();
		this.SuspendLayout();
		// 
		// properties
		// 
		this.properties.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.properties.Location = new System.Drawing.Point(12, 38);
		this.properties.Name = "properties";
		this.properties.Size = new System.Drawing.Size(418, 401);
		this.properties.TabIndex = 0;
		this.properties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.EvtPropertyValueChanged);
		// 
		// main_menu
		// 
		this.main_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fileToolStripMenuItem,
        this.aboutToolStripMenuItem,
        this.settingsFileToolStripMenuItem,
        this.tournament_File,
        this.help_File});
		this.main_menu.Location = new System.Drawing.Point(0, 0);
		this.main_menu.Name = "main_menu";
		this.main_menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.main_menu.Size = new System.Drawing.Size(442, 24);
		this.main_menu.TabIndex = 1;
		this.main_menu.Text = "main_menu";
		// 
		// fileToolStripMenuItem
		// 
		this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.newToolStripMenuItem,
        this.openToolStripMenuItem,
        this.saveToolStripMenuItem,
        this.saveAsToolStripMenuItem,
        this.quitToolStripMenuItem});
		this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
		this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
		this.fileToolStripMenuItem.Text = "&File";
		// 
		// newToolStripMenuItem
		// 
		this.newToolStripMenuItem.Name = "newToolStripMenuItem";
		this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
		this.newToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
		this.newToolStripMenuItem.Text = "&New";
		this.newToolStripMenuItem.Click += new System.EventHandler(this.EvtFileNew_Click);
		// 
		// openToolStripMenuItem
		// 
		this.openToolStripMenuItem.Name = "openToolStripMenuItem";
		this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
		this.openToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
		this.openToolStripMenuItem.Text = "&Open...";
		this.openToolStripMenuItem.Click += new System.EventHandler(this.EvtFileOpen_Click);
		// 
		// saveToolStripMenuItem
		// 
		this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
		this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
		this.saveToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
		this.saveToolStripMenuItem.Text = "&Save";
		this.saveToolStripMenuItem.Click += new System.EventHandler(this.EvtFileSave_Click);
		// 
		// saveAsToolStripMenuItem
		// 
		this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
		this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
        | System.Windows.Forms.Keys.S)));
		this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
		this.saveAsToolStripMenuItem.Text = "Save &As...";
		this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.EvtFileSaveAs_Click);
		// 
		// quitToolStripMenuItem
		// 
		this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
		this.quitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
		this.quitToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
		this.quitToolStripMenuItem.Text = "E&xit";
		this.quitToolStripMenuItem.Click += new System.EventHandler(this.EvtFileExit_Click);
		// 
		// aboutToolStripMenuItem
		// 
		this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
		this.aboutToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
		this.aboutToolStripMenuItem.Text = "About Norlerel ---";
		this.aboutToolStripMenuItem.Visible = false;
		// 
		// settingsFileToolStripMenuItem
		// 
		this.settingsFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.open_settings_ui,
        this.open_settings_external});
		this.settingsFileToolStripMenuItem.Name = "settingsFileToolStripMenuItem";
		this.settingsFileToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
		this.settingsFileToolStripMenuItem.Text = "Main";
		// 
		// open_settings_ui
		// 
		this.open_settings_ui.Name = "open_settings_ui";
		this.open_settings_ui.Size = new System.Drawing.Size(211, 22);
		this.open_settings_ui.Text = "&Edit using this Configurator";
		this.open_settings_ui.Click += new System.EventHandler(this.OpenMainSettingsEditor);
		// 
		// open_settings_external
		// 
		this.open_settings_external.Name = "open_settings_external";
		this.open_settings_external.Size = new System.Drawing.Size(211, 22);
		this.open_settings_external.Text = "Edit in &External Editor";
		this.open_settings_external.Click += new System.EventHandler(this.OpenMainSettingsExternalEditor);
		// 
		// tournament_File
		// 
		this.tournament_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.open_level_rot});
		this.tournament_File.Name = "tournament_File";
		this.tournament_File.Size = new System.Drawing.Size(42, 20);
		this.tournament_File.Text = "Extra";
		// 
		// open_level_rot
		// 
		this.open_level_rot.Name = "open_level_rot";
		this.open_level_rot.Size = new System.Drawing.Size(152, 22);
		this.open_level_rot.Text = "Level Rotation";
		this.open_level_rot.Click += new System.EventHandler(this.ToolOpenRotationEditor);
		// 
		// help_File
		// 
		this.help_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.help_about,
        this.help_about_config});
		this.help_File.Name = "help_File";
		this.help_File.Size = new System.Drawing.Size(40, 20);
		this.help_File.Text = "Help";
		// 
		// help_about
		// 
		this.help_about.Name = "help_about";
		this.help_about.ShortcutKeys = System.Windows.Forms.Keys.F1;
		this.help_about.Size = new System.Drawing.Size(125, 22);
		this.help_about.Text = "Help";
		this.help_about.Click += new System.EventHandler(this.EvtHelpAbout_Click);
		// 
		// help_about_config
		// 
		this.help_about_config.Name = "help_about_config";
		this.help_about_config.Size = new System.Drawing.Size(125, 22);
		this.help_about_config.Text = "About...";
		this.help_about_config.Click += new System.EventHandler(this.ToolServerConfigAbout);
		// 
		// openSettingsFileDialog
		// 
		this.openSettingsFileDialog.DefaultExt = "json";
		this.openSettingsFileDialog.FileName = "server.json";
		this.openSettingsFileDialog.Filter = "Server Configuration Files|*.json;*.config;*.ini|All files|*.*";
		this.openSettingsFileDialog.Title = "Open Server Configuration File";
		// 
		// saveSettingsFileDialog
		// 
		this.saveSettingsFileDialog.DefaultExt = "json";
		this.saveSettingsFileDialog.FileName = "server.json";
		this.saveSettingsFileDialog.Filter = "Server Configuration Files|*.json;*.config;*.ini|All files|*.*";
		this.saveSettingsFileDialog.Title = "Save Server Configuration File As";
		// 
		// openTournamentFileDialog
		// 
		this.openTournamentFileDialog.DefaultExt = "json";
		this.openTournamentFileDialog.FileName = "levels.json";
		this.openTournamentFileDialog.Filter = "Tournament Configuration Files|*.json";
		this.openTournamentFileDialog.Title = "Open Tournament Configuration File";
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(442, 451);
		this.Controls.Add(this.properties);
		this.Controls.Add(this.main_menu);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MainMenuStrip = this.main_menu;
		this.MinimumSize = new System.Drawing.Size(250, 300);
		this.Name = "ConfigurationForm";
		this.Text = "Configuration";
		this.main_menu.ResumeLayout(false);
		this.main_menu.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	//
	// Accessors
	//
	
	ServerSettings SettingsFileContents
    {
		get
		{ 
			return _settingsfilecontents;
		}
		
		set
		{
			// The field is set before the grid so that anything the grid reads back during
			// selection sees the new object.
			_settingsfilecontents = value;
			properties.SelectedObject = value;
			
			if (value != null)
            {
                // Preselects a fixed property by its label so the grid opens on it; if no property
                // has that label, nothing is selected.
                GridItem g_item = properties.GetPropertyByLabel(StringLookup.GetString(255063464));
                if (g_item != null)
                {
                    g_item.Select();
                }
            }
		}
	}


	/// <summary>
	/// Gets the currently open server json settings file.
	/// </summary>
	string SettingsFile
    {
		get
		{
			return _settingsfile;
		}
		
		set
		{
			_settingsfile = value;
            UpdateTitle();
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether the settings have been modified in any way since they were last saved.
	/// </summary>
	bool SettingsModified
    {
		get
		{
			return _settingsmodified;
		}
		
		set
		{
			_settingsmodified = value;
			UpdateTitle();
		}
	}

    /// <summary>
    /// Gets a string representing the current filename of the configuration file for GUI display purposes.
    /// If the filename is null, a placeholder name is returned.
    /// </summary>
    string StatusFileName
    {
        get
        {
            // Before any file is saved or opened, the title and prompts show a placeholder name
            // instead.
            if (SettingsFile == null)
                return StringLookup.GetString(255063460);
                
            // FileInfo only parses the path here, so the file need not exist yet after Save As.
            FileInfo info = new FileInfo(SettingsFile);
            return info.Name;
        }
    }

    /// <summary>
    /// Sets the form's title based on a combination of the assembly title (product name) and version number,
    /// and the current settings file, as well as whether or not the currently displayed settings are modified
    /// or not.
    /// </summary>
    void UpdateTitle()
    {
        // Called by both the SettingsFile and SettingsModified setters, so the title stays current
        // whenever either changes.
        this.Text = String.Format(StringLookup.GetString(255063435), apptitle, StatusFileName,
                                  SettingsModified ? StringLookup.GetString(255063544) : String.Empty);
    }


	//
	// Initialization
	//
	
	public MainForm()
	{
        // Create UI widgets and structure them within a top-level form.
		this.InitializeComponent();

        // Initialize property grid and file state members.
        SettingsFile = null;
        // Leaves the grid empty; OnLoad supplies default settings once the form is shown.
        SettingsFileContents = null;
	}

	//
	// Form events and overrides
	//
	
	/// <summary>
	/// Performed after constructing widgets. Creates default settings if none have been loaded.
	/// </summary>
	/// <param name="ev"></param>
	protected override void OnLoad(EventArgs ev)
	{
		base.OnLoad(ev);
		
		// Only creates defaults if nothing was loaded, so a file opened through LoadSettingsFile
		// before the form shows is kept.
		if (SettingsFileContents == null)
			SettingsFileContents = new ServerSettings(true);
	}
	
	/// <summary>
	/// Performed right before this form closes.
	/// <ul>
	///     <li>If the settings have been modified and the user chooses to cancel, the application closing process
	///         halts.</li>
	/// </ul>
	/// </summary>
	/// <param name="ev"></param>
	protected override void OnFormClosing(FormClosingEventArgs ev)
	{
		// The base call runs first so FormClosing handlers see the event; this form's prompt then
		// sets Cancel, overwriting any Cancel a handler set.
		base.OnFormClosing(ev);
        // Also runs on Alt+F4, File->Exit and the window close button, since all of them go
        // through Close.
        ev.Cancel = !ConfirmSaveIfModified();	// If confirmation method returns false, we cancel the close action.
	}

    /// <summary>
    /// Marks the settings as modified whenever a value is changed in the property grid.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
    private void EvtPropertyValueChanged(object sender, PropertyValueChangedEventArgs ev)
    {
        // Only edits made through the grid count; changes made in other ways leave the flag unset.
        SettingsModified = true;
    }
    
	/// <summary>
	/// Checks if the server settings have been modified. If so, inform the user of potential data loss
	/// and allow them to save the current settings to disk, or continue without saving. If they cancel this prompt,
    /// we return false, which means we cannot continue with the requested operation that called this method.
	/// </summary>
	/// <returns></returns>
	bool ConfirmSaveIfModified()
	{
		if (SettingsModified)
		{
			DialogResult result = MessageBox.Show(this, String.Format(StringLookup.GetString(255063536), StatusFileName),
			                                      StringLookup.GetString(255063504), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			
			switch (result)
			{
				
				case DialogResult.Yes:
					// Saving can fail, hit a read-only file, or the user can cancel Save As; each
					// leaves SettingsModified true, so the caller is told not to proceed.
					EvtFileSave_Click(null, EventArgs.Empty);
                    return !SettingsModified;
				
				case DialogResult.No:
					break;
				
				case DialogResult.Cancel:
					return false;				
			}
		}
		
		// Reached when nothing is modified or the user chose No, discarding the changes.
		return true;
	}


    //
    // Toolbar Click Handlers
    //

    /// <summary>
    /// Clicked when the user selects File->New from the toolbar.
    /// First, ensures the current settings have been saved if they were modified. Then it creates a new
    /// settings set and sets it as the currently displayed document.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
	private void EvtFileNew_Click(object sender, EventArgs ev)
	{
		if (ConfirmSaveIfModified())
        {
            // The contents are replaced before the file name is cleared, so a later Save goes
            // through Save As and cannot overwrite the old file.
            SettingsFileContents = new ServerSettings(true);
            SettingsFile = null;
            SettingsModified = false;
        }
	}

    /// <summary>
    /// Clicked when the user selects File->Save from the toolbar.
    /// This method is called by the ConfirmSaveIfModified() routine if the configuration has been modified
    /// before closing the program. We cannot continue if the file is write-protected, so we show a message
    /// to that effect.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
    private void EvtFileSave_Click(object sender, EventArgs ev)
    {
        // No path yet: Save As asks for one and calls back here with SettingsFile set.
        if (SettingsFile == null)
        {
            EvtFileSaveAs_Click(sender, ev);
        }
        else
        {
            try
            {
                // The version and OnSerialize are applied before the read-only check, so they
                // change the in-memory object even when the save is refused.
                SettingsFileContents.SettingsVersion = Application.ProductVersion;
                SettingsFileContents.OnSerialize();

                FileInfo info = new FileInfo(SettingsFile);
                // Checked up front because File.Create would otherwise fail on a read-only file;
                // returning leaves SettingsModified true.
                if (info.Exists && info.IsReadOnly)
                {
                    MessageBox.Show(this, StringLookup.GetString(255063492), StringLookup.GetString(255063414),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // File.Create truncates an existing file, so a serialization failure midway can
                // leave it partly written.
                using (FileStream filestrm = File.Create(SettingsFile))
                {
                    JSON.SerializeToStream(SettingsFileContents, filestrm, true);
                }

                // Cleared only after the stream is closed without an exception.
                SettingsModified = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, String.Format(StringLookup.GetString(255066089), e.ToString()),
                                    StringLookup.GetString(255066059), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }

    /// <summary>
    /// Show a dialog asking the user where to save the current configuration file,
    /// and save the settings file if the user confirms the dialog.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
    private void EvtFileSaveAs_Click(object sender, EventArgs ev)
    {
        if (saveSettingsFileDialog.ShowDialog(this) == DialogResult.OK)
        {
            // SettingsFile is set before saving; if the save then fails, the new path is kept for
            // later saves.
            SettingsFile = saveSettingsFileDialog.FileName;
            EvtFileSave_Click(sender, ev);
        }
    }

    
    // Deserializes an open settings file and replaces the currently open configuration using it.
    public void LoadSettingsFile(string openfile)
    {
        try
        {
            // FileShare.Read lets other readers keep the file open while it is loaded.
            using (FileStream filestrm = File.Open(openfile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                ServerSettings newfile = JSON.DeserializeStream<ServerSettings>(filestrm);
                newfile.OnDeserialize();
                // Assigned only after deserialization and OnDeserialize both succeed, so a bad
                // file leaves the current settings untouched.
                SettingsFileContents = newfile;
            }

            // Runs only after a successful load; on failure the path and modified flag stay as
            // they were.
            SettingsFile = openfile;
            SettingsModified = false;
        }
        catch (Exception e)
        {
            MessageBox.Show(this, String.Format(StringLookup.GetString(255065096), e.ToString()),
                                StringLookup.GetString(255065194), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Clicked when the user selects File->Open from the toolbar.
    /// First prompts to save the current configuration if it has been modified, then opens
    /// the file selection requestor where the user selects the settings to open. If they exit the requestor
    /// with an OK result, we pass the selected filename to the above routine.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
    void EvtFileOpen_Click(object sender, EventArgs ev)
    {
        if (ConfirmSaveIfModified())
        {
            if (openSettingsFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The open dialog runs after the save prompt, so cancelling it leaves the already
                // saved or discarded state in place.
                LoadSettingsFile(openSettingsFileDialog.FileName);
            }
        }
    }


    
    /// <summary>
    /// Clicked when the user selects File -> Exit from the toolbar.
    /// Invokes normal shutdown procedure and also has the chance
    /// to cancel program via the Close() method if the file
    /// is modified and the user chooses cancel.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
	private void EvtFileExit_Click(object sender, EventArgs ev)
	{
		Close();
	}
    

	// Opens the application's help file.
	private void EvtHelpAbout_Click(object sender, EventArgs ev)
	{
        Help.ShowHelp(this, StringLookup.GetString(255063206), HelpNavigator.Topic, StringLookup.GetString(255063168));
    }

    private void ToolOpenRotationEditor(object sender, EventArgs e)
    {
        // Each OK opens a new non-modal editor window; several can be open at once.
        if (openTournamentFileDialog.ShowDialog(this) == DialogResult.OK)
        {
            BanEditorForm editor = new BanEditorForm();
            editor.LoadFile(openTournamentFileDialog.FileName);
            editor.Show();
        }
    }

    /// <summary>
    /// Opens the current settings file in an external text editor, after first offering
    /// to save any pending changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
    void OpenMainSettingsExternalEditor(object sender, EventArgs ev)
    {
		if (ConfirmSaveIfModified())
        {
            string args = String.Empty;
            // The path is quoted so one with spaces reaches the editor as one argument; with no
            // file, the editor opens empty.
            if (SettingsFile != null)
            {
                args = String.Format("\"{0}\"", SettingsFile);
            }

            ProcessStartInfo info = new ProcessStartInfo("notepad.exe", args);
            // With ErrorDialog set, a failed start shows the system error dialog before the
            // exception arrives here.
            info.ErrorDialog = true;
            info.ErrorDialogParentHandle = this.Handle;

            try
            {
                Process.Start(info);
            }
            catch (Exception e)
            {
                // Only start failures are swallowed; other exceptions are rethrown.
                if ((e is System.IO.FileNotFoundException) || (e is System.ComponentModel.Win32Exception))
                {
                    // The editor could not be started; the error dialog has already informed the user.
                    return;
                }
                else
                    throw;
            }
        }
    }

    void OpenMainSettingsEditor(object sender, EventArgs e)
    {
        // The form is created once and reused, so a second click raises the same window instead of
        // making another.
        if (settingsController == null)
        {
            settingsController = new ServiceControlForm(false);
        }

        if (settingsController.Visible)
        {
            settingsController.BringToFront();
            return;
        }
        else
        {
            settingsController.Show();
        }
    }

    void ToolServerConfigAbout(object sender, EventArgs ev)
	{
        using (AboutForm about = new AboutForm()) about.ShowDialog(this);
	}

}
