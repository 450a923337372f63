/*
 * Runs a WinForms window that reads a username and password from two text boxes and passes them to
 * Checker.IsValid when the button is pressed. The try_again flag splits button presses into two
 * modes: a check, and, after a failed check, a reset that only re-enables the inputs and restores
 * their placeholder text.
 */
using System;
using System.Windows.Forms;

namespace Crackme
{
    public class Form1 : Form
    {
        public bool try_again;

        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            button1.Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (try_again)
            {
                try_again = false;

                textBox3.Enabled = true;
                textBox3.Text="Username";
                textBox4.Enabled = true;
                textBox4.Text = "Password";
                button1.Text = "Check.";
                // Masking is turned off so the restored placeholder reads as plain text; clicking
                // the box turns it back on.
                textBox4.UseSystemPasswordChar = false;

                return;
            }
            
            // The inputs stay disabled after a successful check, so the form cannot be checked
            // again.
            button1.Enabled = false;
            textBox3.Enabled = false;
            textBox4.Enabled = false;
            Checker checker = new Checker(textBox3.Text, textBox4.Text);

            if (checker.IsValid())
            {
                textBox5.Text = "You made it.";
                textBox5.Visible = true;
                textBox5.TextAlign = HorizontalAlignment.Center;
            }
            else
            {
                button1.Enabled = true;
                button1.Text = "Try again.";

                try_again = true;
            }
        }

        private void textBox4_Clicked(object sender, EventArgs e)
        {
            // Only the placeholder is cleared, so a typed password survives further clicks.
            if (textBox4.Text == "Password")
            {
                textBox4.Text = "";
            }

            textBox4.UseSystemPasswordChar = true;
        }

        private void textBox3_Clicked(object sender, EventArgs e)
        {
            // Same placeholder rule as the password box, without any masking.
            if (textBox3.Text == "Username")
            {
                textBox3.Text = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox4 = new TextBox();
            this.textBox5 = new TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(268, 220);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 48);
            this.button1.TabIndex = 0;
            this.button1.Text = "Check";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(243, 12);
            this.textBox1.Margin = new Padding(0);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(111, 13);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "Enter your username:";
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(243, 80);
            this.textBox2.Margin = new Padding(0);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(111, 13);
            this.textBox2.TabIndex = 0;
            this.textBox2.Text = "Enter your password:";
            this.textBox2.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(163, 41);
            this.textBox3.MaxLength = 16;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(270, 20);
            this.textBox3.TabIndex = 2;
            this.textBox3.Text = "Username";
            this.textBox3.TextAlign = HorizontalAlignment.Center;
            this.textBox3.Click += new EventHandler(this.textBox3_Clicked);
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(163, 117);
            this.textBox4.MaxLength = 16;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(270, 20);
            this.textBox4.TabIndex = 3;
            this.textBox4.Text = "Password";
            this.textBox4.TextAlign = HorizontalAlignment.Center;
            this.textBox4.Click += new EventHandler(this.textBox4_Clicked);
            // 
            // textBox5
            // 
            this.textBox5.BorderStyle = BorderStyle.None;
            this.textBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F);
            this.textBox5.Location = new System.Drawing.Point(163, 367);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(270, 37);
            this.textBox5.TabIndex = 4;
            this.textBox5.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Crackme";
            this.Load += new EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
