using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using YargisServer;
using YargisServerConfig.RotationEditor;
using PlazSharp.Serialization;

/// <summary>
/// A Form which shows the level rotation editor on its own for a tournament levels file, a JSON
/// list of LevelRotationEntry. OK writes the edited list back to the file; Cancel writes nothing.
/// </summary>
public sealed class BanEditorForm : LevelRotationEditor
{
    /// <summary>
    /// The levels file being edited; null when none could be read, so OK writes nothing.
    /// </summary>
    private string _levelsfile;

    /// <summary>
    /// Reads the levels file into the editor and shows its name in the title. A file that
    /// can't be read is reported and left as it is.
    /// </summary>
    /// <param name="path"></param>
    public void LoadFile(string path)
    {
        try
        {
            using (FileStream filestrm = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                SetData(null, null, JSON.DeserializeStream<List<LevelRotationEntry>>(filestrm));
            }

            _levelsfile = path;
            Text = Path.GetFileName(path);
        }
        catch (Exception e)
        {
            MessageBox.Show(this, String.Format(StringLookup.GetString(255065096), e.ToString()),
                                StringLookup.GetString(255065194), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// After OK, writes the edited list back to the levels file before the window closes; a
    /// failed write is reported and keeps the window open.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ev"></param>
    protected override void EvtButton_Click(object sender, EventArgs ev)
    {
        if (DialogResult == DialogResult.OK && _levelsfile != null)
        {
            try
            {
                using (FileStream filestrm = File.Create(_levelsfile))
                {
                    JSON.SerializeToStream(GetValue(), filestrm, true);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, String.Format(StringLookup.GetString(255066089), e.ToString()),
                                    StringLookup.GetString(255066059), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        base.EvtButton_Click(sender, ev);
    }
}
