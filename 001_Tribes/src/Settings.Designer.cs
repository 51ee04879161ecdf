namespace Tribes
{
    partial class Settings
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
            this.lbl_Autobuild = new System.Windows.Forms.Label();
            this.lst_Autobuild = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.cmd_SettingsSave = new System.Windows.Forms.Button();
            this.cmd_SettingsCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Autobuild
            // 
            this.lbl_Autobuild.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Autobuild.Font = new System.Drawing.Font("Alien Encounters", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Autobuild.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Autobuild.Location = new System.Drawing.Point(12, 8);
            this.lbl_Autobuild.Name = "lbl_Autobuild";
            this.lbl_Autobuild.Size = new System.Drawing.Size(236, 22);
            this.lbl_Autobuild.TabIndex = 0;
            this.lbl_Autobuild.Text = "Autobuild";
            // 
            // lst_Autobuild
            // 
            this.lst_Autobuild.BackColor = System.Drawing.Color.Black;
            this.lst_Autobuild.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Autobuild.CheckBoxes = true;
            this.lst_Autobuild.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lst_Autobuild.ForeColor = System.Drawing.Color.Green;
            this.lst_Autobuild.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_Autobuild.Location = new System.Drawing.Point(12, 34);
            this.lst_Autobuild.MultiSelect = false;
            this.lst_Autobuild.Name = "lst_Autobuild";
            this.lst_Autobuild.Size = new System.Drawing.Size(236, 300);
            this.lst_Autobuild.TabIndex = 1;
            this.lst_Autobuild.UseCompatibleStateImageBehavior = false;
            this.lst_Autobuild.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 190;
            // 
            // cmd_SettingsSave
            // 
            this.cmd_SettingsSave.BackColor = System.Drawing.Color.Transparent;
            this.cmd_SettingsSave.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_SettingsSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_SettingsSave.FlatAppearance.BorderSize = 0;
            this.cmd_SettingsSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_SettingsSave.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_SettingsSave.ForeColor = System.Drawing.Color.Black;
            this.cmd_SettingsSave.Location = new System.Drawing.Point(40, 344);
            this.cmd_SettingsSave.Name = "cmd_SettingsSave";
            this.cmd_SettingsSave.Size = new System.Drawing.Size(72, 22);
            this.cmd_SettingsSave.TabIndex = 2;
            this.cmd_SettingsSave.Text = "Save";
            this.cmd_SettingsSave.UseVisualStyleBackColor = false;
            this.cmd_SettingsSave.MouseLeave += new System.EventHandler(this.cmd_SettingsSave_MouseLeave);
            this.cmd_SettingsSave.Click += new System.EventHandler(this.cmd_SettingsSave_Click);
            this.cmd_SettingsSave.MouseEnter += new System.EventHandler(this.cmd_SettingsSave_MouseEnter);
            // 
            // cmd_SettingsCancel
            // 
            this.cmd_SettingsCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmd_SettingsCancel.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_SettingsCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_SettingsCancel.FlatAppearance.BorderSize = 0;
            this.cmd_SettingsCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_SettingsCancel.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_SettingsCancel.ForeColor = System.Drawing.Color.Black;
            this.cmd_SettingsCancel.Location = new System.Drawing.Point(148, 344);
            this.cmd_SettingsCancel.Name = "cmd_SettingsCancel";
            this.cmd_SettingsCancel.Size = new System.Drawing.Size(72, 22);
            this.cmd_SettingsCancel.TabIndex = 3;
            this.cmd_SettingsCancel.Text = "Cancel";
            this.cmd_SettingsCancel.UseVisualStyleBackColor = false;
            this.cmd_SettingsCancel.MouseLeave += new System.EventHandler(this.cmd_SettingsSave_MouseLeave);
            this.cmd_SettingsCancel.Click += new System.EventHandler(this.cmd_SettingsCancel_Click);
            this.cmd_SettingsCancel.MouseEnter += new System.EventHandler(this.cmd_SettingsSave_MouseEnter);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(260, 376);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Autobuild);
            this.Controls.Add(this.lst_Autobuild);
            this.Controls.Add(this.cmd_SettingsSave);
            this.Controls.Add(this.cmd_SettingsCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Settings";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.VisibleChanged += new System.EventHandler(this.Settings_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_Autobuild;
        private System.Windows.Forms.ListView lst_Autobuild;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button cmd_SettingsSave;
        private System.Windows.Forms.Button cmd_SettingsCancel;
    }
}
