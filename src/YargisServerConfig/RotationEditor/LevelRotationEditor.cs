using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using YargisServer;

using YargisEditor.PropertySupport;

namespace YargisServerConfig.RotationEditor {

    /// <summary>
    /// A Form which edits a level rotation list: one row per entry, in order, with its level and
    /// game mode. Rows can be added, edited and deleted; OK keeps the edits and Cancel drops them.
    /// </summary>
    public class LevelRotationEditor : Form, IEditorForm, IValueForm
    {
        private System.Windows.Forms.DataGridView rotationGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn levelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn gameModeColumn;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// The value handed to SetData, given back unless the edits are confirmed with OK.
        /// </summary>
        private object _value;

        /// <summary>
        /// Initializes the various GUI components of this Form.
        /// </summary>
        private void InitializeComponent()
        {
            this.rotationGrid = new System.Windows.Forms.DataGridView();
            this.levelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gameModeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize) (this.rotationGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // rotationGrid
            // 
            this.rotationGrid.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rotationGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.levelColumn,
            this.gameModeColumn});
            this.rotationGrid.Location = new System.Drawing.Point(12, 12);
            this.rotationGrid.Name = "rotationGrid";
            this.rotationGrid.Size = new System.Drawing.Size(368, 238);
            this.rotationGrid.TabIndex = 0;
            // 
            // levelColumn
            // 
            this.levelColumn.HeaderText = "Level";
            this.levelColumn.Name = "levelColumn";
            // 
            // gameModeColumn
            // 
            this.gameModeColumn.HeaderText = "GameMode";
            this.gameModeColumn.Name = "gameModeColumn";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(224, 262);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.EvtButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 262);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.EvtButton_Click);
            // 
            // LevelRotationEditor
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(392, 297);
            this.Controls.Add(this.rotationGrid);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MinimumSize = new System.Drawing.Size(250, 200);
            this.Name = "LevelRotationEditor";
            this.Text = "Level Rotation";
            ((System.ComponentModel.ISupportInitialize) (this.rotationGrid)).EndInit();
            this.ResumeLayout(false);
        }

        public LevelRotationEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the rows with the rotation's entries. The rows hold copies of the values, so that
        /// Cancel leaves the caller's entries untouched.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="service"></param>
        /// <param name="value">The List of LevelRotationEntry to edit.</param>
        public void SetData(ITypeDescriptorContext context, IWindowsFormsEditorService service, object value)
        {
            _value = value;
            foreach (LevelRotationEntry entry in (List<LevelRotationEntry>) value)
            {
                rotationGrid.Rows.Add(entry.Level, entry.GameMode);
            }
        }

        /// <summary>
        /// Gets the edited rotation: after OK, a new list of the rows in order, so that the
        /// PropertyGrid sees a change; otherwise the value that SetData was given.
        /// </summary>
        /// <returns></returns>
        public object GetValue()
        {
            if (DialogResult != DialogResult.OK)
                return _value;

            List<LevelRotationEntry> rotation = new List<LevelRotationEntry>();
            foreach (DataGridViewRow row in rotationGrid.Rows)
            {
                if (!row.IsNewRow)
                    rotation.Add(new LevelRotationEntry { Level = (string) row.Cells[0].Value, GameMode = (string) row.Cells[1].Value });
            }

            return rotation;
        }

        /// <summary>
        /// Clicked when the user presses OK or Cancel. The buttons' DialogResult closes a modal
        /// dialog; a window shown with Show is closed here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        protected virtual void EvtButton_Click(object sender, EventArgs ev)
        {
            if (!Modal)
                Close();
        }
    }
}
