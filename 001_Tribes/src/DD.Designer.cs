namespace Tribes
{
    partial class DD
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
            this.label1 = new System.Windows.Forms.Label();
            this.cmd_Yes = new System.Windows.Forms.Button();
            this.cmd_No = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Orange;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = "Two displays found.\nPlay on both displays?";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmd_Yes
            // 
            this.cmd_Yes.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Yes.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_Yes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.cmd_Yes.FlatAppearance.BorderSize = 0;
            this.cmd_Yes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Yes.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Yes.ForeColor = System.Drawing.Color.Black;
            this.cmd_Yes.Location = new System.Drawing.Point(72, 72);
            this.cmd_Yes.Name = "cmd_Yes";
            this.cmd_Yes.Size = new System.Drawing.Size(72, 22);
            this.cmd_Yes.TabIndex = 1;
            this.cmd_Yes.Text = "Yes";
            this.cmd_Yes.UseVisualStyleBackColor = false;
            this.cmd_Yes.MouseLeave += new System.EventHandler(this.cmd_Yes_MouseLeave);
            this.cmd_Yes.MouseEnter += new System.EventHandler(this.cmd_Yes_MouseEnter);
            // 
            // cmd_No
            // 
            this.cmd_No.BackColor = System.Drawing.Color.Transparent;
            this.cmd_No.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_No.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_No.DialogResult = System.Windows.Forms.DialogResult.No;
            this.cmd_No.FlatAppearance.BorderSize = 0;
            this.cmd_No.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_No.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_No.ForeColor = System.Drawing.Color.Black;
            this.cmd_No.Location = new System.Drawing.Point(176, 72);
            this.cmd_No.Name = "cmd_No";
            this.cmd_No.Size = new System.Drawing.Size(72, 22);
            this.cmd_No.TabIndex = 2;
            this.cmd_No.Text = "No";
            this.cmd_No.UseVisualStyleBackColor = false;
            this.cmd_No.MouseLeave += new System.EventHandler(this.cmd_Yes_MouseLeave);
            this.cmd_No.MouseEnter += new System.EventHandler(this.cmd_Yes_MouseEnter);
            // 
            // DD
            // 
            this.AcceptButton = this.cmd_Yes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.cmd_No;
            this.ClientSize = new System.Drawing.Size(320, 106);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmd_Yes);
            this.Controls.Add(this.cmd_No);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmd_Yes;
        private System.Windows.Forms.Button cmd_No;
    }
}
