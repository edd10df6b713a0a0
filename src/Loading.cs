/*
 * A small progress window with a percent label, a progress bar and a status line, all public so
 * other code can update them while work runs. Loading_Load switches the bar to a continuous fill.
 */
namespace WindowsApplication3
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Loading : Form
    {
        private IContainer components;
        public Label label1;
        public ProgressBar progressBar1;
        public Label status;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Loading));
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.status = new Label();
            base.SuspendLayout();
            this.progressBar1.Location = new Point(12, 0x1d);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(310, 0x16);
            this.progressBar1.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(160, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x15, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "0%";
            this.status.Location = new Point(0x12, 0x36);
            this.status.Name = "status";
            this.status.Size = new Size(0x130, 20);
            this.status.TabIndex = 2;
            this.status.Text = "Initializing...";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x14e, 0x4a);
            base.Controls.Add(this.status);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.progressBar1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Loading";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Loading....";
            base.Load += new EventHandler(this.Loading_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public Loading()
        {
            this.InitializeComponent();
        }

        private void Loading_Load(object sender, EventArgs e)
        {
            // Set on load, after InitializeComponent has left the bar at its default style.
            this.progressBar1.Style = ProgressBarStyle.Continuous;
        }
    }
}
