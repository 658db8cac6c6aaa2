/*
 * Tests the rotation editor two ways: through RotationEditor.EditValue, with EditorHost taking the
 * PropertyGrid's part, and through BanEditorForm on a temporary levels file. EditRows makes the
 * same edit in both, so a rotation a, b, c is expected to come back as edited, c, added, and a
 * shorter list only gets added appended. The last test checks that registering the provider
 * appends one EditorAttribute to the list type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Newtonsoft.Json;
using Xunit;
using YargisServer;
using YargisServerConfig.RotationEditor;

public class RotationEditorTests
{
    /// <summary>
    /// Stands where the PropertyGrid hands the editor its context and dialog service: ShowDialog
    /// edits the form's rows, then answers as the user's button would.
    /// </summary>
    private sealed class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        /// <summary>
        /// The DialogResult that ShowDialog reports and sets on the form, as if the user had
        /// pressed OK or Cancel.
        /// </summary>
        private readonly DialogResult result;

        public Form Dialog;

        public EditorHost(DialogResult result)
        {
            this.result = result;
        }

        public IContainer Container { get { return null; } }
        public object Instance { get { return null; } }
        public PropertyDescriptor PropertyDescriptor { get { return null; } }
        public bool OnComponentChanging() { return true; }
        public void OnComponentChanged() { }
        /// <summary>
        /// The editor finds its dialog service through the context, so this host answers only for
        /// IWindowsFormsEditorService and gives null for any other type.
        /// </summary>
        public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
        public void DropDownControl(Control control) { }
        public void CloseDropDown() { }

        /// <summary>
        /// No window appears: the rows are edited and DialogResult is set before returning, so the
        /// editor's GetValue sees OK or Cancel just as after a real dialog.
        /// </summary>
        public DialogResult ShowDialog(Form dialog)
        {
            Dialog = dialog;
            EditRows(dialog);
            dialog.DialogResult = result;
            return result;
        }
    }

    private static List<LevelRotationEntry> Rotation(params string[] levels)
    {
        return levels.Select(level => new LevelRotationEntry { Level = level, GameMode = "mode" }).ToList();
    }

    private static string[] Levels(object rotation)
    {
        return ((List<LevelRotationEntry>) rotation).Select(entry => entry.Level).ToArray();
    }

    /// <summary>
    /// Edits one row, deletes one and adds one, through the rows the editor's grid shows.
    /// </summary>
    private static void EditRows(Form editor)
    {
        DataGridViewRowCollection rows = editor.Controls.OfType<DataGridView>().Single().Rows;
        // Count includes the grid's new-row placeholder. For a, b, c the rows are a, b, c and the
        // placeholder (4 > 2): row 0 becomes edited, b is removed, and added goes in before the
        // placeholder, giving edited, c, added. An empty list has only the placeholder, so it just
        // gets added. GetValue skips the placeholder.
        if (rows.Count > 2)
        {
            rows[0].Cells[0].Value = "edited";
            rows.RemoveAt(1);
        }
        rows.Add("added", "mode");
    }

    [Fact]
    public void EditValue_Ok_ReturnsNewEditedList()
    {
        List<LevelRotationEntry> rotation = Rotation("a", "b", "c");
        EditorHost host = new EditorHost(DialogResult.OK);

        object edited = new RotationEditor().EditValue(host, host, rotation);

        Assert.NotSame(rotation, edited);
        Assert.Equal(new[] { "edited", "c", "added" }, Levels(edited));
        Assert.Equal(new[] { "a", "b", "c" }, Levels(rotation));
        Assert.True(host.Dialog.IsDisposed);
    }

    [Fact]
    public void EditValue_Cancel_ReturnsGivenListUnchanged()
    {
        List<LevelRotationEntry> rotation = Rotation("a", "b", "c");
        EditorHost host = new EditorHost(DialogResult.Cancel);

        object edited = new RotationEditor().EditValue(host, host, rotation);

        // With Cancel, GetValue hands back the value SetData got, so the same instance must come
        // back.
        Assert.Same(rotation, edited);
        Assert.Equal(new[] { "a", "b", "c" }, Levels(rotation));
    }

    [Fact]
    public void EditValue_Null_EditsEmptyList()
    {
        EditorHost host = new EditorHost(DialogResult.OK);

        // A null property value is expected to be edited as an empty list.
        object edited = new RotationEditor().EditValue(host, host, null);

        Assert.Equal(new[] { "added" }, Levels(edited));
    }

    /// <summary>
    /// Opens the levels file as Extra > Level Rotation does, edits the rows, presses the button
    /// that choose picks, and reads the file back.
    /// </summary>
    private static string[] EditLevelsFile(string levelsFile, Func<Form, IButtonControl> choose)
    {
        using (BanEditorForm editor = new BanEditorForm())
        {
            editor.LoadFile(levelsFile);
            // Show, not ShowDialog, so Modal is false and EvtButton_Click closes the window
            // itself; PerformClick also needs the button to be visible.
            editor.Show();
            EditRows(editor);
            // Button.OnClick sets the form's DialogResult from the button before raising Click, so
            // BanEditorForm's override sees OK or Cancel.
            choose(editor).PerformClick();
            Assert.False(editor.Visible);
        }

        return Levels(JsonConvert.DeserializeObject<List<LevelRotationEntry>>(File.ReadAllText(levelsFile)));
    }

    [Fact]
    public void LevelsFile_Ok_WritesEditedList_Cancel_WritesNothing()
    {
        string levelsFile = Path.GetTempFileName();
        File.WriteAllText(levelsFile, JsonConvert.SerializeObject(Rotation("a", "b", "c")));
        try
        {
            // Cancel runs first and must leave a, b, c; had OK run first, the Cancel check would
            // see the edited list.
            Assert.Equal(new[] { "a", "b", "c" }, EditLevelsFile(levelsFile, editor => editor.CancelButton));
            Assert.Equal(new[] { "edited", "c", "added" }, EditLevelsFile(levelsFile, editor => editor.AcceptButton));
        }
        finally
        {
            File.Delete(levelsFile);
        }
    }

    [Fact]
    public void RegisterRotationListProvider_AddsEditorAttributeLast()
    {
        Attribute[] before = TypeDescriptor.GetAttributes(typeof(List<LevelRotationEntry>)).Cast<Attribute>().ToArray();

        RotationListTypeProvider.RegisterRotationListProvider();

        Attribute[] after = TypeDescriptor.GetAttributes(typeof(List<LevelRotationEntry>)).Cast<Attribute>().ToArray();
        // The earlier attributes must stay first and in order, with exactly one EditorAttribute
        // added at the end.
        Assert.Equal(before, after.Take(before.Length));
        Assert.Equal(before.Length + 1, after.Length);
        Assert.IsType<EditorAttribute>(after.Last());
    }
}
