/*
 * Shows a fixed-size About dialog whose labels take the product name and version from Application;
 * its one OK button is both accept and cancel button, so Enter and Escape both close it.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// A Form which displays the program's name and version, as the assembly gives them.
/// </summary>
public sealed class AboutForm : Form
{
    private System.Windows.Forms.Label productNameLabel;
    private System.Windows.Forms.Label productVersionLabel;
    private System.Windows.Forms.Button okButton;

    /// <summary>
    /// Initializes the various GUI components of this Form.
    /// </summary>
    private void InitializeComponent()
    {
        this.productNameLabel = new System.Windows.Forms.Label();
        this.productVersionLabel = new System.Windows.Forms.Label();
        this.okButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // productNameLabel
        // 
        this.productNameLabel.AutoSize = true;
        this.productNameLabel.Location = new System.Drawing.Point(12, 15);
        this.productNameLabel.Name = "productNameLabel";
        this.productNameLabel.TabIndex = 0;
        // 
        // productVersionLabel
        // 
        this.productVersionLabel.AutoSize = true;
        this.productVersionLabel.Location = new System.Drawing.Point(12, 40);
        this.productVersionLabel.Name = "productVersionLabel";
        this.productVersionLabel.TabIndex = 1;
        // 
        // okButton
        // 
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(197, 70);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 2;
        this.okButton.Text = "OK";
        // 
        // AboutForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.okButton;
        this.ClientSize = new System.Drawing.Size(284, 105);
        this.Controls.Add(this.productNameLabel);
        this.Controls.Add(this.productVersionLabel);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AboutForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "About";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public AboutForm()
    {
        this.InitializeComponent();

        productNameLabel.Text = Application.ProductName;
        productVersionLabel.Text = Application.ProductVersion;
    }
}
