/*
 * Shows a small window whose single centered, fill-docked label displays the constructor's
 * message.
 */
using System;
using System.Windows.Forms;

namespace Crackme
{
    public class Form2 : Form
    {
        private Label label1;

        public Form2(string message)
        {
            InitializeComponent();
            label1.Text = message;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.Controls.Add(this.label1);
            this.Name = "Form2";
            this.Text = "Crackme";
            this.ResumeLayout(false);
        }
    }
}
