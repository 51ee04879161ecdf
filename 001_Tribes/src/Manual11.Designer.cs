namespace Tribes
{
    partial class Manual11
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lst_Manual = new System.Windows.Forms.ListBox();
            this.cmd_ManualDone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lst_Manual
            // 
            this.lst_Manual.BackColor = System.Drawing.Color.Black;
            this.lst_Manual.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Manual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_Manual.ForeColor = System.Drawing.Color.Green;
            this.lst_Manual.IntegralHeight = false;
            this.lst_Manual.Location = new System.Drawing.Point(12, 12);
            this.lst_Manual.Name = "lst_Manual";
            this.lst_Manual.Size = new System.Drawing.Size(536, 360);
            this.lst_Manual.TabIndex = 0;
            // 
            // cmd_ManualDone
            // 
            this.cmd_ManualDone.BackColor = System.Drawing.Color.Transparent;
            this.cmd_ManualDone.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_ManualDone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_ManualDone.FlatAppearance.BorderSize = 0;
            this.cmd_ManualDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_ManualDone.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_ManualDone.ForeColor = System.Drawing.Color.Black;
            this.cmd_ManualDone.Location = new System.Drawing.Point(244, 382);
            this.cmd_ManualDone.Name = "cmd_ManualDone";
            this.cmd_ManualDone.Size = new System.Drawing.Size(72, 22);
            this.cmd_ManualDone.TabIndex = 1;
            this.cmd_ManualDone.Text = "Done";
            this.cmd_ManualDone.UseVisualStyleBackColor = false;
            this.cmd_ManualDone.MouseLeave += new System.EventHandler(this.cmd_ManualDone_MouseLeave);
            this.cmd_ManualDone.Click += new System.EventHandler(this.cmd_ManualDone_Click);
            this.cmd_ManualDone.MouseEnter += new System.EventHandler(this.cmd_ManualDone_MouseEnter);
            // 
            // Manual11
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(560, 416);
            this.ControlBox = false;
            this.Controls.Add(this.lst_Manual);
            this.Controls.Add(this.cmd_ManualDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Manual11";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListBox lst_Manual;
        private System.Windows.Forms.Button cmd_ManualDone;
    }
}
