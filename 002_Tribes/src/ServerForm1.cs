/*
 * Hosts the game server in a window and holds the state the command handlers share: server phase,
 * player count, tribes, order lists and their mutexes. StartServer copies the address settings and
 * starts the listener thread, and Finish stops it. Report and ClientReport re-invoke themselves on
 * the window's thread when called from the listener. ClientReport also resets the server when
 * nobody is left online, or switches it to phase 11 when only bots remain. Form load fills the
 * address list and reads the last universe settings from Universe.txt, and buttons start client
 * and bot processes against the chosen address.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO;

namespace Tribes
{

	public partial class ServerForm1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lst_Report;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button cmd_Start;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox_List;
		private System.Windows.Forms.ListView lst_Clients;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.CheckBox checkBoxReport;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button buttonClean;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.CheckBox checkBoxFilter;
		private System.Windows.Forms.Label labelRound;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.TextBox txt_Tribe;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ComboBox comboBoxIP;
		public System.Windows.Forms.TextBox txt_migraIP;
		public System.Windows.Forms.TextBox txt_migraPort;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;

		/// <summary>
		/// Lets Report and ClientReport be passed to Invoke, so the listener thread can reach the
		/// controls through the window's thread.
		/// </summary>
		private delegate void SetTextCallback(string text);
		// abort server thread on close
		bool WorkerAlive = false;

		/// <summary>
		/// When false, Report logs nothing and StartServer shrinks the window; the counter mismatch
		/// detail in phase 10 is only logged when true.
		/// </summary>
		bool TESTMODUS=true;

		public string TribesPort="10001";
		public string TribesIP="127.0.0.1";
		Thread ListenerThread=null;

		/// <summary>
		/// Selects the command handler: 1 to 4 for the lobby steps, 9 for loading, 10 for the
		/// running game and 11 for dismissing bots.
		/// </summary>
		int Phase=1;
		/// <summary>
		/// Counts Hello commands and sets player numbers; it goes back to 0 only on a reset.
		/// </summary>
		int SpAnz=0;
		int Round=0;

		// datas send every game
		int TCMax=0;
		int PeonMax=0;
		int LabMax=0;
		int Seed=0;
		/// <summary>
		/// Set from the trackbar (0 to 5); CreateThings raises 2 to this power for LabMax.
		/// </summary>
		int TV=1; // techlevel

		/// <summary>
		/// One entry per banner, 1 for free and 0 for taken; banner n is at index n-1.
		/// </summary>
		public int[] Banner=new int[] {1,1,1,1,1,1,1,1};
		Random r=null;
		/// <summary>
		/// Counter reported most recently by any client in phase 10.
		/// </summary>
		int randctr=0;

		UniverseStruct Universe=new UniverseStruct();
		string ChatText="";
		DateTime ChatTime;

		/// <summary>
		/// OrderList1 collects the current round's orders under mut1, OrderList2 is the batch
		/// served to clients under mut2, and OrderList is the full record written to LastGame.txt.
		/// </summary>
		public ArrayList OrderList1=null;
		public ArrayList OrderList2=null;
		public ArrayList OrderList=null;
		public Mutex mut1=new Mutex();
		public Mutex mut2=new Mutex();

		/// <summary>
		/// A value type kept boxed in TR, so every change is made on a copy that must be stored
		/// back into TR.
		/// </summary>
		public struct Tribe
		{
			public int SpNr; // this specifies the player number
			public string Name;
			/// <summary>
			/// 0 offline, 1 connected, 2 and 3 for the lobby and choice steps, 4 choices confirmed,
			/// 10 loaded; ClientReport shows the names.
			/// </summary>
			public int Status;
			/// <summary>
			/// Also reused as the last round the client finished once phase 10 starts.
			/// </summary>
			public int Phase;
			public int Race;
			public int BannerColor;
			public string LeaderName;
			public int randctr;

			public bool bCustom;
			public string Customization;
		};
		/// <summary>
		/// Holds one Tribe per player; player n is at index n-1.
		/// </summary>
		ArrayList TR=null;

		public struct UniverseStruct
		{
			public int Difficulty;
			public int Size;
			public int Age;
			public int Players;
			public int TechLevel;
			public int Tactical;
			public int Events;
			public int Antarans;
		};

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// LoadGame later replaces OrderList with a new list, while OrderList1 and OrderList2 stay
		/// the instances created here.
		/// </summary>
		public ServerForm1()
		{
			InitializeComponent();
			TR = new ArrayList();
			OrderList1=new ArrayList();
			OrderList2=new ArrayList();
			OrderList=new ArrayList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerForm1));
			this.lst_Report = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxIP = new System.Windows.Forms.ComboBox();
			this.txt_migraIP = new System.Windows.Forms.TextBox();
			this.txt_migraPort = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.cmd_Start = new System.Windows.Forms.Button();
			this.txt_Tribe = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.checkBox_List = new System.Windows.Forms.CheckBox();
			this.lst_Clients = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.checkBoxReport = new System.Windows.Forms.CheckBox();
			this.buttonClean = new System.Windows.Forms.Button();
			this.checkBoxFilter = new System.Windows.Forms.CheckBox();
			this.labelRound = new System.Windows.Forms.Label();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.button5 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button3 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lst_Report
			// 
			this.lst_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lst_Report.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lst_Report.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lst_Report.FormattingEnabled = true;
			this.lst_Report.HorizontalScrollbar = true;
			this.lst_Report.ItemHeight = 11;
			this.lst_Report.Location = new System.Drawing.Point(230, 132);
			this.lst_Report.Name = "lst_Report";
			this.lst_Report.Size = new System.Drawing.Size(412, 4);
			this.lst_Report.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.comboBoxIP);
			this.groupBox1.Controls.Add(this.txt_migraIP);
			this.groupBox1.Controls.Add(this.txt_migraPort);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cmd_Start);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(630, 56);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Network";
			// 
			// comboBoxIP
			// 
			this.comboBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIP.FormattingEnabled = true;
			this.comboBoxIP.Location = new System.Drawing.Point(218, 18);
			this.comboBoxIP.Name = "comboBoxIP";
			this.comboBoxIP.Size = new System.Drawing.Size(144, 21);
			this.comboBoxIP.TabIndex = 36;
			this.comboBoxIP.SelectedIndexChanged += new System.EventHandler(this.comboBoxIP_SelectedIndexChanged);
			this.comboBoxIP.Validated += new System.EventHandler(this.comboBoxIP_Validated);
			// 
			// txt_migraIP
			// 
			this.txt_migraIP.Location = new System.Drawing.Point(115, 19);
			this.txt_migraIP.Name = "txt_migraIP";
			this.txt_migraIP.Size = new System.Drawing.Size(97, 20);
			this.txt_migraIP.TabIndex = 12;
			this.txt_migraIP.Text = "127.0.0.1";
			// 
			// txt_migraPort
			// 
			this.txt_migraPort.Location = new System.Drawing.Point(405, 19);
			this.txt_migraPort.Name = "txt_migraPort";
			this.txt_migraPort.Size = new System.Drawing.Size(100, 20);
			this.txt_migraPort.TabIndex = 14;
			this.txt_migraPort.Text = "10001";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(85, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "TCP-IP Adresse:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(367, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 13);
			this.label4.TabIndex = 13;
			this.label4.Text = "Port:";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(502, 16);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(120, 23);
			this.button1.TabIndex = 16;
			this.button1.Text = "Cancel";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// cmd_Start
			// 
			this.cmd_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmd_Start.Location = new System.Drawing.Point(504, 17);
			this.cmd_Start.Name = "cmd_Start";
			this.cmd_Start.Size = new System.Drawing.Size(118, 22);
			this.cmd_Start.TabIndex = 15;
			this.cmd_Start.Text = "Start";
			this.cmd_Start.UseVisualStyleBackColor = true;
			this.cmd_Start.Click += new System.EventHandler(this.cmd_Start_Click);
			// 
			// txt_Tribe
			// 
			this.txt_Tribe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txt_Tribe.Location = new System.Drawing.Point(257, -4);
			this.txt_Tribe.Name = "txt_Tribe";
			this.txt_Tribe.Size = new System.Drawing.Size(137, 26);
			this.txt_Tribe.TabIndex = 35;
			this.txt_Tribe.Text = "Neandertals";
			this.txt_Tribe.Visible = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(151, 4);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 13);
			this.label9.TabIndex = 34;
			this.label9.Text = "Name of your Tribe:";
			this.label9.Visible = false;
			// 
			// button2
			// 
			this.button2.ForeColor = System.Drawing.Color.Red;
			this.button2.Location = new System.Drawing.Point(436, 19);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 45);
			this.button2.TabIndex = 17;
			this.button2.Text = "Add KI Bot";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click_1);
			// 
			// checkBox_List
			// 
			this.checkBox_List.AutoSize = true;
			this.checkBox_List.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_List.Location = new System.Drawing.Point(230, 74);
			this.checkBox_List.Name = "checkBox_List";
			this.checkBox_List.Size = new System.Drawing.Size(42, 17);
			this.checkBox_List.TabIndex = 19;
			this.checkBox_List.Text = "List";
			this.checkBox_List.UseVisualStyleBackColor = false;
			// 
			// lst_Clients
			// 
			this.lst_Clients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lst_Clients.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lst_Clients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3});
			this.lst_Clients.FullRowSelect = true;
			this.lst_Clients.GridLines = true;
			this.lst_Clients.Location = new System.Drawing.Point(4, 75);
			this.lst_Clients.Name = "lst_Clients";
			this.lst_Clients.Size = new System.Drawing.Size(220, 0);
			this.lst_Clients.TabIndex = 20;
			this.lst_Clients.UseCompatibleStateImageBehavior = false;
			this.lst_Clients.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nr";
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Tribe";
			this.columnHeader2.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "State";
			// 
			// checkBoxReport
			// 
			this.checkBoxReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxReport.AutoSize = true;
			this.checkBoxReport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxReport.Checked = true;
			this.checkBoxReport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxReport.Location = new System.Drawing.Point(383, 74);
			this.checkBoxReport.Name = "checkBoxReport";
			this.checkBoxReport.Size = new System.Drawing.Size(57, 17);
			this.checkBoxReport.TabIndex = 21;
			this.checkBoxReport.Text = "Logfile";
			this.checkBoxReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxReport.UseVisualStyleBackColor = false;
			this.checkBoxReport.Visible = false;
			// 
			// buttonClean
			// 
			this.buttonClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClean.Location = new System.Drawing.Point(559, 74);
			this.buttonClean.Name = "buttonClean";
			this.buttonClean.Size = new System.Drawing.Size(75, 23);
			this.buttonClean.TabIndex = 22;
			this.buttonClean.Text = "Clear";
			this.buttonClean.UseVisualStyleBackColor = true;
			this.buttonClean.Click += new System.EventHandler(this.buttonClean_Click_1);
			// 
			// checkBoxFilter
			// 
			this.checkBoxFilter.AutoSize = true;
			this.checkBoxFilter.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxFilter.Checked = true;
			this.checkBoxFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxFilter.Location = new System.Drawing.Point(392, 102);
			this.checkBoxFilter.Name = "checkBoxFilter";
			this.checkBoxFilter.Size = new System.Drawing.Size(145, 17);
			this.checkBoxFilter.TabIndex = 23;
			this.checkBoxFilter.Text = "Filter Round/Ready Msgs";
			this.checkBoxFilter.UseVisualStyleBackColor = false;
			// 
			// labelRound
			// 
			this.labelRound.AutoSize = true;
			this.labelRound.BackColor = System.Drawing.Color.Transparent;
			this.labelRound.Location = new System.Drawing.Point(315, 75);
			this.labelRound.Name = "labelRound";
			this.labelRound.Size = new System.Drawing.Size(19, 13);
			this.labelRound.TabIndex = 24;
			this.labelRound.Text = " ...";
			// 
			// trackBar1
			// 
			this.trackBar1.LargeChange = 2;
			this.trackBar1.Location = new System.Drawing.Point(440, 21);
			this.trackBar1.Maximum = 5;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(63, 45);
			this.trackBar1.TabIndex = 27;
			this.trackBar1.Value = 1;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.button5);
			this.groupBox2.Controls.Add(this.button4);
			this.groupBox2.Controls.Add(this.pictureBox1);
			this.groupBox2.Controls.Add(this.button3);
			this.groupBox2.Controls.Add(this.trackBar1);
			this.groupBox2.Controls.Add(this.button2);
			this.groupBox2.Location = new System.Drawing.Point(4, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(10, 10);
			this.groupBox2.TabIndex = 35;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Planet System Size ";
			this.groupBox2.Visible = false;
			// 
			// button5
			// 
			this.button5.ForeColor = System.Drawing.Color.Red;
			this.button5.Location = new System.Drawing.Point(436, 24);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 23);
			this.button5.TabIndex = 39;
			this.button5.Text = "Bot C";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button4
			// 
			this.button4.ForeColor = System.Drawing.Color.Red;
			this.button4.Location = new System.Drawing.Point(436, 33);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 23);
			this.button4.TabIndex = 38;
			this.button4.Text = "Bot B";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Visible = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Image = global::Tribes.Properties.Resources.pixelmann;
			this.pictureBox1.Location = new System.Drawing.Point(24, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(68, 59);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 36;
			this.pictureBox1.TabStop = false;
			// 
			// button3
			// 
			this.button3.ForeColor = System.Drawing.Color.Red;
			this.button3.Location = new System.Drawing.Point(440, 22);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 45);
			this.button3.TabIndex = 37;
			this.button3.Text = "Add Client";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button6
			// 
			this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button6.Location = new System.Drawing.Point(478, 73);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(75, 23);
			this.button6.TabIndex = 36;
			this.button6.Text = "History";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// ServerForm1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::Tribes.Properties.Resources.ProfileHeaderImage;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(654, 74);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.labelRound);
			this.Controls.Add(this.txt_Tribe);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.checkBoxFilter);
			this.Controls.Add(this.buttonClean);
			this.Controls.Add(this.checkBoxReport);
			this.Controls.Add(this.lst_Clients);
			this.Controls.Add(this.checkBox_List);
			this.Controls.Add(this.lst_Report);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ServerForm1";
			this.ShowInTaskbar = false;
			this.Text = "MOO Server";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// protokolliert die Server Nachrichten
		/// </summary>
		/// <param name="text"></param>
		private void Report(string text)
		{
			try
			{
				if (TESTMODUS== true)
				{
					// From the listener thread, the call is re-sent to the window's thread and
					// only while the server runs. Invoke waits until it has run, and any exception
					// is swallowed.
					if (this.lst_Report.InvokeRequired)
					{
						SetTextCallback d = new SetTextCallback(Report);

						if (WorkerAlive == true)
						{
							this.Invoke(d, new object[] { text });
						}
					}
					else
					{
						if (checkBox_List.Checked==true)
						{

							// Each line is stamped with minutes, seconds and milliseconds and
							// inserted at the top.
							string log=DateTime.Now.Minute+":"+DateTime.Now.Second+":"+DateTime.Now.Millisecond+" "+text;
							if (checkBoxFilter.Checked==true) 
							{
								bool bShow=true;
								if (text.StartsWith("<Ready")) bShow=false;
								if (text.StartsWith(">Ready")) bShow=false;

								if (text.StartsWith("<Waiting")) bShow=false;
								if (text.StartsWith(">Waiting")) bShow=false;

								if (text.StartsWith(">other tribes")) bShow=false;

								// Round traffic updates the round label instead of the log, e.g.
								// <Round1;3;77 shows 3;77 after the first eight characters.
								if (text.StartsWith("<Round") || text.StartsWith(">Round"))
								{
									bShow=false;
									labelRound.Text=text.Substring(8);
								}

								if (bShow == true) this.lst_Report.Items.Insert(0, log);
							}
							else
								this.lst_Report.Items.Insert(0, log);
						}
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// saves the game Order list to LastGame.txt
		/// </summary>
		private void SaveGame()
		{
			try
			{
				string fichier = "LastGame.txt";	
				FileStream fs=null;
				StreamWriter sw=null;

				//---Creation du fichier
				fs = new FileStream(fichier, FileMode.Create, FileAccess.Write);
				sw = new StreamWriter(fs, System.Text.Encoding.Default);
				// Overwrites the file with one line per OrderList entry, in the order LoadGame
				// reads them back.
				for(int f=0; f < OrderList.Count ; f++ ) sw.WriteLine(OrderList[f]);		
	
				sw.Flush();
				sw.Close();
				Report("LastGame saved.");
			}
			catch (Exception ex)
			{
				Report("Error saving LastGame.txt"+ex.Message);
			}
		}

		/// <summary>
		/// zeigt die verbundenen Clients an
		/// </summary>
		/// <param name="text"></param>
		private void ClientReport(string text)
		{
			try
			{
				// Does nothing once WorkerAlive is false; from the listener thread it is
				// re-invoked on the window's thread.
				if (WorkerAlive == true)
				{
					if (this.lst_Clients.InvokeRequired)
					{
						SetTextCallback d = new SetTextCallback(ClientReport);
						this.Invoke(d, new object[] { text });
					}
					else
					{
						// remove all previous items
						this.lst_Clients.Items.Clear();
						// add current items
						bool atLeastOneConnected=false;
						bool onlyKIs=true;
						// Rebuilds the list from TR, inserting each tribe at the top, so the last
						// tribe appears first.
						for (int t=0;t<TR.Count;t++)
						{
							Tribe tribe=(Tribe)TR[t];
							this.lst_Clients.Items.Insert(0, " "+tribe.SpNr);
							this.lst_Clients.Items[0].SubItems.Add(tribe.Name);
							// A tribe counts as human when its name does not start with KIBot and
							// it is not offline.
							if (!tribe.Name.StartsWith("KIBot"))	if (tribe.Status>0) onlyKIs=false;
							switch (tribe.Status)
							{
								case 0: this.lst_Clients.Items[0].SubItems.Add("offline");break;
								case 1: this.lst_Clients.Items[0].SubItems.Add("New Game");atLeastOneConnected=true;break;
								case 2: this.lst_Clients.Items[0].SubItems.Add("Select Race");atLeastOneConnected=true;break;
								case 9: this.lst_Clients.Items[0].SubItems.Add("loading");atLeastOneConnected=true;break;
								case 10: this.lst_Clients.Items[0].SubItems.Add("running");atLeastOneConnected=true;break;
								default: this.lst_Clients.Items[0].SubItems.Add("Status"+tribe.Status);atLeastOneConnected=true;break;
							}
						}

						// With no tribe online, or TR empty, the lobby restarts at phase 1 with no
						// players. OrderList is kept and saved.
						if (atLeastOneConnected==false)
						{
							this.SpAnz=0;
							this.Phase=1;
							TR.Clear();
							this.lst_Clients.Items.Clear();
							Report("All left .. Reset done.");
							SaveGame();
						}
						else if (onlyKIs==true)
						{
							// Any online tribes are all bots, so the server answers SayBye from
							// now on.
							Report("Kicking the Bots.");
							this.Phase=11;
						}
					}
				}
			}
			catch{}
		}

		// Properly end the worker thread if running, then close
		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Finish();
		}

		/// <summary>
		/// Load the Server once the gui is initialized
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Get the name of this machine
			string myHost = System.Net.Dns.GetHostName();
			this.Text="MOO Server on "+myHost;
			// Gets the IP address of this machine (or rather, it DNS entry)
			IPHostEntry myEntry = System.Net.Dns.GetHostEntry(myHost);
			// The loopback address is listed first, and each host address is added after it.
			comboBoxIP.Items.Add("127.0.0.1");

			foreach(IPAddress Address in myEntry.AddressList)
			{
				Report("AddressFamily: " + Address.AddressFamily.ToString()); 
				if (Address.AddressFamily.ToString() == ProtocolFamily.InterNetworkV6.ToString()) Report("Scope Id: " + Address.ScopeId.ToString());
				Report("Address: " + Address.ToString());
				int pos=comboBoxIP.Items.Add(Address.ToString());
				// The last added address ends up selected, and the selection handler copies it
				// into the IP box.
				comboBoxIP.SelectedIndex=pos;
				myHost="AddressBytes: ";
				byte[] b=Address.GetAddressBytes();
				for (int f=0;f<b.Length;f++)
				{
					myHost=myHost+" "+b[f];
				}
				Report(myHost);
			}

			// init
			Universe.Age=2;
			Universe.Antarans=1;
			Universe.Difficulty=1;
			Universe.Events=1;
			Universe.Players=2;
			Universe.Size=2;
			Universe.Tactical=1;
			Universe.TechLevel=2;
			string line;
			try
			{
				using (StreamReader sr = new StreamReader("Universe.txt"))
				{
					if ((line = sr.ReadLine()) != null)
					{
						// The file holds the eight settings separated by semicolons, as phase 2
						// writes them; the defaults above stay if it is missing.
						string[] parts=line.Split(';');
						int f=0;
						Universe.Difficulty=Convert.ToInt32(parts[f++]);
						Universe.Size=Convert.ToInt32(parts[f++]);
						Universe.Age=Convert.ToInt32(parts[f++]);
						Universe.Players=Convert.ToInt32(parts[f++]);
						Universe.TechLevel=Convert.ToInt32(parts[f++]);
						Universe.Tactical=Convert.ToInt32(parts[f++]);
						Universe.Events=Convert.ToInt32(parts[f++]);
						Universe.Antarans=Convert.ToInt32(parts[f++]);

						// Becomes slot 0 of OrderList, which is why LoadGame also accepts
						// semicolons.
						OrderList.Add("SetUniverse"+line);
					}
				}
			}
			catch(Exception)
			{
				Report("The Universe file could not be read.");
			}
		} 


		public void SetIPText(string txt)
		{
			txt_migraIP.Text=txt;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonClean_Click(object sender, System.EventArgs e)
		{
			lst_Report.Items.Clear();
		}

		private void cmd_ServerStart_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// manual reset button
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			SpAnz=0;
			this.Phase=1;
			TR.Clear();
			this.lst_Clients.Items.Clear();
			lst_Report.Items.Clear();
			Report("Manual Reset done.");
		}

		/// <summary>
		/// this method starts the TCPIP server
		/// </summary>
		public void StartServer()
		{
			cmd_Start.Visible=false;

			WorkerAlive = true;
			// The listener reads these copies, so the text boxes must be set before the thread
			// starts.
			TribesPort=txt_migraPort.Text;
			TribesIP=txt_migraIP.Text;

			ListenerThread = new Thread(new ThreadStart(ListenForClients));
			ListenerThread.Name = "-TCPIP Listener Thread";
			ListenerThread.Start();

			// show
			button2.Visible=true;
			button3.Visible=true;
			button4.Visible=true;
			this.WindowState=FormWindowState.Minimized;
			if (TESTMODUS==false) this.Height=98;
		}

		/// <summary>
		/// Start the Server if clicked
		/// </summary>
		private void cmd_Start_Click(object sender, System.EventArgs e)
		{
			StartServer();
		}

		/// <summary>
		/// Stop the listener thread
		/// </summary>
		public void Finish()
		{
			WorkerAlive = false;
			// Clearing WorkerAlive alone does not stop the listener, which is blocked waiting for
			// a connection. A bare Bye is sent to wake it so it can leave its loops and save the
			// game.
			Thread.Sleep(500);
			try
			{
				// connecting to the main server TCPIP Service
				string s="Bye";
				Int32 port=Convert.ToInt32(txt_migraPort.Text);
				// send request
				TcpClient client=new TcpClient(txt_migraIP.Text,port);
				Byte[] data=System.Text.Encoding.ASCII.GetBytes(s);
				NetworkStream stream=client.GetStream();
				stream.Write(data,0,data.Length);
				// Close everything.
				stream.Close();
				client.Close();
			}
			catch(Exception)
			{
			}
			Thread.Sleep(500);
		}

		/// <summary>
		/// Cancel
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			// Abort
			Close();
		}

		/// <summary>
		/// clear
		/// </summary>
		private void buttonClean_Click_1(object sender, System.EventArgs e)
		{
			lst_Report.Items.Clear();
		}

		/// <summary>
		/// TV
		/// </summary>
		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// Only affects LabMax at the next call of CreateThings.
			TV=trackBar1.Value;
		}

		/// <summary>
		/// start a ki bot
		/// </summary>
		private void button2_Click_1(object sender, System.EventArgs e)
		{
			string s="TribesClient.exe";
			// Starts a bot client against this server; the counter gives each bot a distinct name
			// number.
			System.Diagnostics.Process.Start(s,"KI "+txt_migraIP.Text+" "+txt_migraPort.Text+" Trrgh"+(++KIBotCtr)+" 1");
		}

		/// <summary>
		/// start a client
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			string s="TribesClient.exe";
			// Starts a human client using the tribe name from the hidden text box.
			System.Diagnostics.Process.Start(s,"NOKI "+txt_migraIP.Text+" "+txt_migraPort.Text+" "+txt_Tribe.Text);
		}

		private void comboBoxIP_Validated(object sender, System.EventArgs e)
		{
		}

		private void comboBoxIP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Copies the chosen address into the IP box that StartServer reads.
			this.txt_migraIP.Text=this.comboBoxIP.Items[this.comboBoxIP.SelectedIndex].ToString();
		}

		
		int KIBotCtr=0;

		/// <summary>
		/// start bot 2
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			string s="TribesClient.exe";
			System.Diagnostics.Process.Start(s,"KI "+txt_migraIP.Text+" "+txt_migraPort.Text+" Khan"+(++KIBotCtr)+" 2");
			// wait a moment, no different seeds allowed
			Thread.Sleep(100);
		}

		/// <summary>
		/// bot 3
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			string s="TribesClient.exe";
			System.Diagnostics.Process.Start(s,"KI "+txt_migraIP.Text+" "+txt_migraPort.Text+" Mandala"+(++KIBotCtr)+" 3");
			// wait a moment, no different seeds allowed
			Thread.Sleep(100);
		}

		/// <summary>
		/// debug
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			// Writes every OrderList line to the log, subject to the list and filter settings.
			for (int f=0;f<this.OrderList.Count;f++)
			{
				Report((string)OrderList[f]);
			}
		}


	}

}
