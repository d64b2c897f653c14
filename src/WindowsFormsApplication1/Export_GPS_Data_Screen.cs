/*
 * A dialog that collects a skipper name and a boat name in two text boxes and offers four export
 * buttons. InitializeComponent gives every button a DialogResult of Yes. The constructor then
 * resets all four to No and picks French or English labels. Each Click handler sets only its own
 * button back to Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public class Export_GPS_Data_Screen : Form
    {
        private System.ComponentModel.IContainer components;

        public Export_GPS_Data_Screen(string language)
        {
            // This must come first because it creates the buttons and labels; otherwise the
            // assignments below would hit null fields.
            this.InitializeComponent();
            // Start all buttons to dialog result for ESCAPE key
            this.button_googleearth.DialogResult = DialogResult.No;
            this.button_TCReplay.DialogResult = DialogResult.No;
            this.button_vsail.DialogResult = DialogResult.No;
            this.button_GPX.DialogResult = DialogResult.No;

            // Select language of the browsed text
            if (language =="Francais")
            {
                // Only the exact string "Francais" selects French; any other value, null included,
                // takes the English branch.
                label1.Text = "Nom du skipper";
                label2.Text = "Nom du bateau";
            }
            else
            {
                label1.Text = "Skipper name";
                label2.Text = "Boat name";
            }
        }

        private void Google(object sender, EventArgs e)
        {
            // Only this button becomes Yes; the other three keep the No the constructor gave them.
            this.button_googleearth.DialogResult = DialogResult.Yes;
        }
        private void TCReplay(object sender, EventArgs e)
        {
            this.button_TCReplay.DialogResult = DialogResult.Yes;
        }

        private void Vsail(object sender, EventArgs e)
        {
            this.button_vsail.DialogResult = DialogResult.Yes;
        }

        private void GPX(object sender, EventArgs e)
        {
            this.button_GPX.DialogResult = DialogResult.Yes;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public System.Windows.Forms.Button button_googleearth;

        private void InitializeComponent()
        {
            this.button_googleearth = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button_TCReplay = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.button_vsail = new System.Windows.Forms.Button();
            this.button_GPX = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_googleearth
            // 
            this.button_googleearth.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_googleearth.Location = new System.Drawing.Point(179, 87);
            this.button_googleearth.Name = "button_googleearth";
            this.button_googleearth.Size = new System.Drawing.Size(86, 23);
            this.button_googleearth.TabIndex = 0;
            this.button_googleearth.Text = "Google Earth";
            this.button_googleearth.UseVisualStyleBackColor = true;
            this.button_googleearth.Click += new System.EventHandler(this.Google);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(12, 95);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(125, 20);
            this.textBox2.TabIndex = 7;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 39);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(125, 20);
            this.textBox1.TabIndex = 6;
            // 
            // button_TCReplay
            // 
            this.button_TCReplay.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_TCReplay.Location = new System.Drawing.Point(24, 135);
            this.button_TCReplay.Name = "button_TCReplay";
            this.button_TCReplay.Size = new System.Drawing.Size(100, 23);
            this.button_TCReplay.TabIndex = 5;
            this.button_TCReplay.Text = "TCReplay";
            this.button_TCReplay.UseVisualStyleBackColor = true;
            this.button_TCReplay.Click += new System.EventHandler(this.TCReplay);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Skipper name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "Boat name";
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Info;
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(149, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(149, 181);
            this.splitter2.TabIndex = 10;
            this.splitter2.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Info;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(149, 181);
            this.splitter1.TabIndex = 11;
            this.splitter1.TabStop = false;
            // 
            // button_vsail
            // 
            this.button_vsail.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_vsail.Location = new System.Drawing.Point(179, 39);
            this.button_vsail.Name = "button_vsail";
            this.button_vsail.Size = new System.Drawing.Size(86, 23);
            this.button_vsail.TabIndex = 12;
            this.button_vsail.Text = "Visual Sail";
            this.button_vsail.UseVisualStyleBackColor = true;
            this.button_vsail.Click += new System.EventHandler(this.Vsail);
            // 
            // button_GPX
            // 
            this.button_GPX.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_GPX.Location = new System.Drawing.Point(179, 135);
            this.button_GPX.Name = "button_GPX";
            this.button_GPX.Size = new System.Drawing.Size(86, 23);
            this.button_GPX.TabIndex = 13;
            this.button_GPX.Text = "GPX";
            this.button_GPX.UseVisualStyleBackColor = true;
            this.button_GPX.Click += new System.EventHandler(this.GPX);
            // 
            // Export_GPS_Data_Screen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(298, 181);
            this.Controls.Add(this.button_GPX);
            this.Controls.Add(this.button_vsail);
            this.Controls.Add(this.button_googleearth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button_TCReplay);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.splitter1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Export_GPS_Data_Screen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export GPS data";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// This box sits under label1, the skipper name; textBox2 sits under label2, the boat name.
        /// </summary>
        public System.Windows.Forms.TextBox textBox1;

        public System.Windows.Forms.TextBox textBox2;

        public System.Windows.Forms.Button button_vsail;

        public System.Windows.Forms.Button button_GPX;
        public System.Windows.Forms.Button button_TCReplay;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// splitter2 docks right and splitter1 sits at the left, each 149 wide, so together they
        /// halve the 298-wide client area into a text side and a button side.
        /// </summary>
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter1;
    }
}
