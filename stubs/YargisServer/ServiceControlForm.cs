// Stand-in for the game server's service-control window, which belongs to the server and is not
// rebuilt here: a plain window that says what it stands in for.
using System.Windows.Forms;

namespace YargisServer
{
    public class ServiceControlForm : Form
    {
        private System.Windows.Forms.Label standInLabel;

        /// <summary>
        /// When the window does not run on its own, closing it only hides it, so its owner can
        /// show the same window again.
        /// </summary>
        private readonly bool standalone;

        public ServiceControlForm(bool standalone)
        {
            this.standalone = standalone;
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.standInLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // standInLabel
            // 
            this.standInLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.standInLabel.Name = "standInLabel";
            this.standInLabel.Text = "Stand-in for the game server's service-control window.";
            this.standInLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ServiceControlForm
            // 
            this.ClientSize = new System.Drawing.Size(320, 120);
            this.Controls.Add(this.standInLabel);
            this.Name = "ServiceControlForm";
            this.Text = "Service Control (stand-in)";
            this.ResumeLayout(false);
        }

        protected override void OnFormClosing(FormClosingEventArgs ev)
        {
            base.OnFormClosing(ev);
            if (!standalone && ev.CloseReason == CloseReason.UserClosing)
            {
                ev.Cancel = true;
                Hide();
            }
        }
    }
}
