using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    public class Ship2 : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Panel pan_ShipArmatur;
        public System.Windows.Forms.Panel pan_Ship;
        public System.Windows.Forms.CheckBox chk_ShipFollow;
        public System.Windows.Forms.ComboBox cb_Fleet;
        public System.Windows.Forms.Button cmd_Patrol;
        public System.Windows.Forms.ComboBox cb_Stance;
        public System.Windows.Forms.Button cmd_Board;
        public System.Windows.Forms.Button cmd_ShipLeft;
        public System.Windows.Forms.Button cmd_ShipRight;
        public System.Windows.Forms.Button cmd_Scan;
        public System.Windows.Forms.Button cmd_Options;
        public System.Windows.Forms.PictureBox pic_ShipLifeBar2;
        public System.Windows.Forms.PictureBox pic_ShipLifeBar;
        public System.Windows.Forms.ListView lst_ShipRank;
        public System.Windows.Forms.ColumnHeader columnHeader50;
        public System.Windows.Forms.ColumnHeader columnHeader51;
        public System.Windows.Forms.ColumnHeader columnHeader52;
        public System.Windows.Forms.ColumnHeader columnHeader53;
        public System.Windows.Forms.ColumnHeader columnHeader54;
        public System.Windows.Forms.ColumnHeader columnHeader55;
        public System.Windows.Forms.ColumnHeader columnHeader56;
        public System.Windows.Forms.TextBox txt_ShipName;
        public System.Windows.Forms.Button cmd_Retreat;
        public System.Windows.Forms.ListView lst_Weapons;
        public System.Windows.Forms.ColumnHeader columnHeader49;
        public System.Windows.Forms.PictureBox pic_Ship;
        public System.Windows.Forms.Panel panel13;
        public System.Windows.Forms.GroupBox grp_Armor;
        public System.Windows.Forms.Label lbl_Armor;
        public System.Windows.Forms.Label lbl_Structure;
        public System.Windows.Forms.PictureBox pic_EnemyShipLifeBar2;
        public System.Windows.Forms.ListBox lst_Cockpit;
        public System.Windows.Forms.Label lbl_Eccm;
        public System.Windows.Forms.Label lbl_Scanner;
        public System.Windows.Forms.Label lbl_FuelTanks;
        public System.Windows.Forms.PictureBox pic_EnemyShipLifeBar1;
        public System.Windows.Forms.Label lbl_Shield;
        public System.Windows.Forms.Label lbl_Computer;
        public System.Windows.Forms.Label lbl_Drive;
        public System.Windows.Forms.PictureBox pic_ShipLeader;
        public System.Windows.Forms.Button cmd_Wait;
        public System.Windows.Forms.TextBox txt_ShipLeader;
        public System.Windows.Forms.ImageList imageList1;
        public ToolTip tip = new ToolTip() ;

        public Ship2()
        {
            InitializeComponent();
        }

        private void lst_Weapons_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_Weapons_DrawItem(sender, e);

        }

        private void lst_Cockpit_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {

        }

        private void pic_Ship_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pic_Ship_Click(sender, e);

        }

        private void pic_Ship_DoubleClick(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pic_Ship_DoubleClick(sender, e);

        }

        private void pic_Ship_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pic_Ship_MouseEnter(sender, e);

        }

        private void pic_Ship_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pic_Ship_MouseLeave(sender, e);

        }

        private void txt_ShipName_KeyUp(object sender, KeyEventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.txt_ShipName_KeyUp(sender, e);

        }

        private void txt_ShipName_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.txt_ShipName_MouseEnter(sender, e);

        }

        private void txt_ShipName_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.txt_ShipName_MouseLeave(sender, e);

        }

        private void lst_Weapons_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_Weapons_SelectedIndexChanged(sender, e);

        }

        private void lst_Weapons_MouseClick(object sender, MouseEventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_Weapons_MouseClick(sender, e);
        }

        private void lst_Weapons_MouseDown(object sender, MouseEventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_Weapons_MouseDown(sender, e);
        }

        private void cmd_Wait_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_Wait_Click(sender, e);
        }

        private void lst_ShipRank_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_ShipRank_MouseEnter(sender, e);
        }

        private void lst_ShipRank_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_ShipRank_MouseLeave(sender, e);
        }

        private void chk_ShipFollow_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.chk_ShipFollow_MouseEnter(sender, e);
        }

        private void chk_ShipFollow_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.chk_ShipFollow_MouseLeave(sender, e);
        }

        private void lst_Weapons_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_Weapons_DrawSubItem(sender, e);
        }

        private void pan_Ship_MouseMove(object sender, MouseEventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pan_Ship_MouseMove(sender, e);
        }

        private void lst_Weapons_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.lst_Weapons_Click(sender, e);

        }

        private void cmd_ShipLeft_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_ShipLeft_Click(sender, e);

        }

        private void cmd_ShipRight_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_ShipRight_Click(sender, e);

        }

        private void cmd_Patrol_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_Patrol_Click(sender, e);

        }

        private void cmd_Options_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_Options_Click(sender, e);

        }

        private void cmd_Board_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_Board_Click(sender, e);

        }

        private void cmd_Scan_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_Scan_Click(sender, e);

        }

        private void cb_Fleet_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cb_Fleet_SelectedIndexChanged(sender, e);

        }

        private void cb_Stance_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cb_Stance_SelectedIndexChanged(sender, e);

        }

        private void cmd_Retreat_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.cmd_Retreat_Click(sender, e);

        }

        private void pic_ShipLeader_Click(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pic_ShipLeader_Click(sender, e);

        }

        private void pic_ShipLeader_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pic_ShipLeader_MouseEnter(sender, e);

        }

        private void pic_ShipLeader_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 mygui;

            mygui = (ClientGUI1)this.Owner.Owner;
            mygui.pic_ShipLeader_MouseLeave(sender, e);

        }

        private void pan_Ship_Paint(object sender, PaintEventArgs e)
        {

        }

        private void Ship2_Load(object sender, EventArgs e)
        {
            tip.IsBalloon = false;
            tip.Active = false;
            tip.UseAnimation = true;
            tip.ShowAlways = true;
            tip.ForeColor = Color.White;
            tip.BackColor = Color.Black;
            tip.ReshowDelay = 500;
            tip.AutoPopDelay = 30000;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("", 15);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ship2));
            System.Windows.Forms.ListViewItem listViewItem204 = new System.Windows.Forms.ListViewItem("Master of Organia 2009-2011");
            System.Windows.Forms.ListViewItem listViewItem205 = new System.Windows.Forms.ListViewItem("converted to unmanaged DirectX");
            System.Windows.Forms.ListViewItem listViewItem206 = new System.Windows.Forms.ListViewItem("in march till june 2013");
            this.pan_Ship = new System.Windows.Forms.Panel();
            this.lst_ShipRank = new System.Windows.Forms.ListView();
            this.columnHeader50 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader51 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader52 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader53 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader54 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader55 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader56 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pic_Ship = new System.Windows.Forms.PictureBox();
            this.pic_ShipLeader = new System.Windows.Forms.PictureBox();
            this.txt_ShipName = new System.Windows.Forms.TextBox();
            this.chk_ShipFollow = new System.Windows.Forms.CheckBox();
            this.pic_EnemyShipLifeBar2 = new System.Windows.Forms.PictureBox();
            this.pan_ShipArmatur = new System.Windows.Forms.Panel();
            this.cb_Fleet = new System.Windows.Forms.ComboBox();
            this.cmd_Patrol = new System.Windows.Forms.Button();
            this.cb_Stance = new System.Windows.Forms.ComboBox();
            this.cmd_Board = new System.Windows.Forms.Button();
            this.cmd_ShipLeft = new System.Windows.Forms.Button();
            this.cmd_ShipRight = new System.Windows.Forms.Button();
            this.cmd_Scan = new System.Windows.Forms.Button();
            this.cmd_Options = new System.Windows.Forms.Button();
            this.pic_ShipLifeBar2 = new System.Windows.Forms.PictureBox();
            this.pic_ShipLifeBar = new System.Windows.Forms.PictureBox();
            this.pic_EnemyShipLifeBar1 = new System.Windows.Forms.PictureBox();
            this.cmd_Retreat = new System.Windows.Forms.Button();
            this.panel13 = new System.Windows.Forms.Panel();
            this.grp_Armor = new System.Windows.Forms.GroupBox();
            this.lbl_Armor = new System.Windows.Forms.Label();
            this.lbl_Structure = new System.Windows.Forms.Label();
            this.lst_Cockpit = new System.Windows.Forms.ListBox();
            this.lbl_Eccm = new System.Windows.Forms.Label();
            this.lbl_Scanner = new System.Windows.Forms.Label();
            this.lbl_FuelTanks = new System.Windows.Forms.Label();
            this.lbl_Shield = new System.Windows.Forms.Label();
            this.lbl_Computer = new System.Windows.Forms.Label();
            this.lbl_Drive = new System.Windows.Forms.Label();
            this.cmd_Wait = new System.Windows.Forms.Button();
            this.txt_ShipLeader = new System.Windows.Forms.TextBox();
            this.lst_Weapons = new System.Windows.Forms.ListView();
            this.columnHeader49 = new System.Windows.Forms.ColumnHeader();
            this.pan_Ship.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShipLeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_EnemyShipLifeBar2)).BeginInit();
            this.pan_ShipArmatur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShipLifeBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShipLifeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_EnemyShipLifeBar1)).BeginInit();
            this.panel13.SuspendLayout();
            this.grp_Armor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pan_Ship
            // 
            this.pan_Ship.BackColor = System.Drawing.Color.Black;
            this.pan_Ship.BackgroundImage = global::Tribes.Properties.Resources.Ship24b;
            this.pan_Ship.Controls.Add(this.lst_ShipRank);
            this.pan_Ship.Controls.Add(this.pic_Ship);
            this.pan_Ship.Controls.Add(this.pic_ShipLeader);
            this.pan_Ship.Controls.Add(this.txt_ShipName);
            this.pan_Ship.Controls.Add(this.chk_ShipFollow);
            this.pan_Ship.Controls.Add(this.pic_EnemyShipLifeBar2);
            this.pan_Ship.Controls.Add(this.pan_ShipArmatur);
            this.pan_Ship.Controls.Add(this.pic_ShipLifeBar2);
            this.pan_Ship.Controls.Add(this.pic_ShipLifeBar);
            this.pan_Ship.Controls.Add(this.pic_EnemyShipLifeBar1);
            this.pan_Ship.Controls.Add(this.cmd_Retreat);
            this.pan_Ship.Controls.Add(this.panel13);
            this.pan_Ship.Controls.Add(this.txt_ShipLeader);
            this.pan_Ship.Controls.Add(this.lst_Weapons);
            this.pan_Ship.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_Ship.Location = new System.Drawing.Point(0, 0);
            this.pan_Ship.Name = "pan_Ship";
            this.pan_Ship.Size = new System.Drawing.Size(642, 129);
            this.pan_Ship.TabIndex = 52;
            this.pan_Ship.Paint += new System.Windows.Forms.PaintEventHandler(this.pan_Ship_Paint);
            this.pan_Ship.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pan_Ship_MouseMove);
            // 
            // lst_ShipRank
            // 
            this.lst_ShipRank.BackColor = System.Drawing.Color.Black;
            this.lst_ShipRank.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader50,
            this.columnHeader51,
            this.columnHeader52,
            this.columnHeader53,
            this.columnHeader54,
            this.columnHeader55,
            this.columnHeader56});
            this.lst_ShipRank.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem2});
            this.lst_ShipRank.Location = new System.Drawing.Point(190, 9);
            this.lst_ShipRank.Name = "lst_ShipRank";
            this.lst_ShipRank.Scrollable = false;
            this.lst_ShipRank.Size = new System.Drawing.Size(76, 15);
            this.lst_ShipRank.SmallImageList = this.imageList1;
            this.lst_ShipRank.TabIndex = 55;
            this.lst_ShipRank.TileSize = new System.Drawing.Size(16, 16);
            this.lst_ShipRank.UseCompatibleStateImageBehavior = false;
            this.lst_ShipRank.View = System.Windows.Forms.View.List;
            this.lst_ShipRank.MouseEnter += new System.EventHandler(this.lst_ShipRank_MouseEnter);
            this.lst_ShipRank.MouseLeave += new System.EventHandler(this.lst_ShipRank_MouseLeave);
            // 
            // columnHeader50
            // 
            this.columnHeader50.Width = 15;
            // 
            // columnHeader51
            // 
            this.columnHeader51.Width = 15;
            // 
            // columnHeader52
            // 
            this.columnHeader52.Width = 15;
            // 
            // columnHeader53
            // 
            this.columnHeader53.Width = 15;
            // 
            // columnHeader54
            // 
            this.columnHeader54.Width = 15;
            // 
            // columnHeader55
            // 
            this.columnHeader55.Width = 15;
            // 
            // columnHeader56
            // 
            this.columnHeader56.Width = 15;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "Peon1N.ico");
            this.imageList1.Images.SetKeyName(1, "Peons.ico");
            this.imageList1.Images.SetKeyName(2, "PeonN.ico");
            this.imageList1.Images.SetKeyName(3, "BC1.ico");
            this.imageList1.Images.SetKeyName(4, "BC5.ico");
            this.imageList1.Images.SetKeyName(5, "Food1.ico");
            this.imageList1.Images.SetKeyName(6, "Food5.ico");
            this.imageList1.Images.SetKeyName(7, "Food3.ico");
            this.imageList1.Images.SetKeyName(8, "Prod1.ico");
            this.imageList1.Images.SetKeyName(9, "Prod5.ico");
            this.imageList1.Images.SetKeyName(10, "Waste1.ico");
            this.imageList1.Images.SetKeyName(11, "Waste5.ico");
            this.imageList1.Images.SetKeyName(12, "Research1.ico");
            this.imageList1.Images.SetKeyName(13, "Research5.ico");
            this.imageList1.Images.SetKeyName(14, "Peon2.ico");
            this.imageList1.Images.SetKeyName(15, "Star1.ico");
            this.imageList1.Images.SetKeyName(16, "BC2.ico");
            this.imageList1.Images.SetKeyName(17, "Star2.ico");
            this.imageList1.Images.SetKeyName(18, "Ship1.ico");
            this.imageList1.Images.SetKeyName(19, "Ship2.ico");
            this.imageList1.Images.SetKeyName(20, "Ship3.ico");
            this.imageList1.Images.SetKeyName(21, "Ship4.ico");
            this.imageList1.Images.SetKeyName(22, "Ship5.ico");
            this.imageList1.Images.SetKeyName(23, "Ship6.ico");
            this.imageList1.Images.SetKeyName(24, "Ship7.ico");
            this.imageList1.Images.SetKeyName(25, "Ship8.ico");
            this.imageList1.Images.SetKeyName(26, "Fleet1.ico");
            this.imageList1.Images.SetKeyName(27, "Fleet2.ico");
            this.imageList1.Images.SetKeyName(28, "Fleet3.ico");
            this.imageList1.Images.SetKeyName(29, "Fleet4.ico");
            this.imageList1.Images.SetKeyName(30, "Fleet5.ico");
            this.imageList1.Images.SetKeyName(31, "Fleet6.ico");
            this.imageList1.Images.SetKeyName(32, "Fleet7.ico");
            this.imageList1.Images.SetKeyName(33, "Fleet8.ico");
            // 
            // pic_Ship
            // 
            this.pic_Ship.BackColor = System.Drawing.Color.Transparent;
            this.pic_Ship.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_Ship.BackgroundImage")));
            this.pic_Ship.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pic_Ship.Location = new System.Drawing.Point(18, 30);
            this.pic_Ship.Name = "pic_Ship";
            this.pic_Ship.Size = new System.Drawing.Size(80, 72);
            this.pic_Ship.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Ship.TabIndex = 54;
            this.pic_Ship.TabStop = false;
            this.pic_Ship.DoubleClick += new System.EventHandler(this.pic_Ship_DoubleClick);
            this.pic_Ship.MouseLeave += new System.EventHandler(this.pic_Ship_MouseLeave);
            this.pic_Ship.Click += new System.EventHandler(this.pic_Ship_Click);
            this.pic_Ship.MouseEnter += new System.EventHandler(this.pic_Ship_MouseEnter);
            // 
            // pic_ShipLeader
            // 
            this.pic_ShipLeader.BackColor = System.Drawing.Color.Black;
            this.pic_ShipLeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pic_ShipLeader.Image = ((System.Drawing.Image)(resources.GetObject("pic_ShipLeader.Image")));
            this.pic_ShipLeader.Location = new System.Drawing.Point(402, 29);
            this.pic_ShipLeader.Name = "pic_ShipLeader";
            this.pic_ShipLeader.Size = new System.Drawing.Size(86, 74);
            this.pic_ShipLeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_ShipLeader.TabIndex = 48;
            this.pic_ShipLeader.TabStop = false;
            this.pic_ShipLeader.Visible = false;
            this.pic_ShipLeader.MouseLeave += new System.EventHandler(this.pic_ShipLeader_MouseLeave);
            this.pic_ShipLeader.Click += new System.EventHandler(this.pic_ShipLeader_Click);
            this.pic_ShipLeader.MouseEnter += new System.EventHandler(this.pic_ShipLeader_MouseEnter);
            // 
            // txt_ShipName
            // 
            this.txt_ShipName.BackColor = System.Drawing.Color.Black;
            this.txt_ShipName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ShipName.CausesValidation = false;
            this.txt_ShipName.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_ShipName.ForeColor = System.Drawing.Color.Green;
            this.txt_ShipName.Location = new System.Drawing.Point(16, 11);
            this.txt_ShipName.MaxLength = 32;
            this.txt_ShipName.Name = "txt_ShipName";
            this.txt_ShipName.Size = new System.Drawing.Size(80, 13);
            this.txt_ShipName.TabIndex = 52;
            this.txt_ShipName.Text = "TEST";
            this.txt_ShipName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_ShipName.MouseLeave += new System.EventHandler(this.txt_ShipName_MouseLeave);
            this.txt_ShipName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_ShipName_KeyUp);
            this.txt_ShipName.MouseEnter += new System.EventHandler(this.txt_ShipName_MouseEnter);
            // 
            // chk_ShipFollow
            // 
            this.chk_ShipFollow.AutoSize = true;
            this.chk_ShipFollow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chk_ShipFollow.Location = new System.Drawing.Point(20, 12);
            this.chk_ShipFollow.Name = "chk_ShipFollow";
            this.chk_ShipFollow.Size = new System.Drawing.Size(12, 11);
            this.chk_ShipFollow.TabIndex = 65;
            this.chk_ShipFollow.UseVisualStyleBackColor = true;
            this.chk_ShipFollow.Visible = false;
            this.chk_ShipFollow.MouseEnter += new System.EventHandler(this.chk_ShipFollow_MouseEnter);
            this.chk_ShipFollow.MouseLeave += new System.EventHandler(this.chk_ShipFollow_MouseLeave);
            // 
            // pic_EnemyShipLifeBar2
            // 
            this.pic_EnemyShipLifeBar2.Image = ((System.Drawing.Image)(resources.GetObject("pic_EnemyShipLifeBar2.Image")));
            this.pic_EnemyShipLifeBar2.Location = new System.Drawing.Point(402, 110);
            this.pic_EnemyShipLifeBar2.Name = "pic_EnemyShipLifeBar2";
            this.pic_EnemyShipLifeBar2.Size = new System.Drawing.Size(86, 8);
            this.pic_EnemyShipLifeBar2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_EnemyShipLifeBar2.TabIndex = 62;
            this.pic_EnemyShipLifeBar2.TabStop = false;
            // 
            // pan_ShipArmatur
            // 
            this.pan_ShipArmatur.BackColor = System.Drawing.Color.Transparent;
            this.pan_ShipArmatur.Controls.Add(this.cb_Fleet);
            this.pan_ShipArmatur.Controls.Add(this.cmd_Patrol);
            this.pan_ShipArmatur.Controls.Add(this.cb_Stance);
            this.pan_ShipArmatur.Controls.Add(this.cmd_Board);
            this.pan_ShipArmatur.Controls.Add(this.cmd_ShipLeft);
            this.pan_ShipArmatur.Controls.Add(this.cmd_ShipRight);
            this.pan_ShipArmatur.Controls.Add(this.cmd_Scan);
            this.pan_ShipArmatur.Controls.Add(this.cmd_Options);
            this.pan_ShipArmatur.Location = new System.Drawing.Point(268, 7);
            this.pan_ShipArmatur.Name = "pan_ShipArmatur";
            this.pan_ShipArmatur.Size = new System.Drawing.Size(134, 89);
            this.pan_ShipArmatur.TabIndex = 64;
            // 
            // cb_Fleet
            // 
            this.cb_Fleet.BackColor = System.Drawing.Color.Black;
            this.cb_Fleet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Fleet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_Fleet.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_Fleet.ForeColor = System.Drawing.Color.DarkOrange;
            this.cb_Fleet.FormattingEnabled = true;
            this.cb_Fleet.Items.AddRange(new object[] {
            "1.Support Ships",
            "2.Ground Troops",
            "3.Default Fleet"});
            this.cb_Fleet.Location = new System.Drawing.Point(3, 3);
            this.cb_Fleet.Name = "cb_Fleet";
            this.cb_Fleet.Size = new System.Drawing.Size(62, 20);
            this.cb_Fleet.TabIndex = 64;
            this.cb_Fleet.SelectedIndexChanged += new System.EventHandler(this.cb_Fleet_SelectedIndexChanged);
            // 
            // cmd_Patrol
            // 
            this.cmd_Patrol.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Patrol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Patrol.BackgroundImage")));
            this.cmd_Patrol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Patrol.FlatAppearance.BorderSize = 0;
            this.cmd_Patrol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Patrol.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Patrol.ForeColor = System.Drawing.Color.Black;
            this.cmd_Patrol.Location = new System.Drawing.Point(3, 29);
            this.cmd_Patrol.Name = "cmd_Patrol";
            this.cmd_Patrol.Size = new System.Drawing.Size(63, 19);
            this.cmd_Patrol.TabIndex = 4;
            this.cmd_Patrol.Text = "Explore";
            this.cmd_Patrol.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmd_Patrol.UseVisualStyleBackColor = false;
            this.cmd_Patrol.Click += new System.EventHandler(this.cmd_Patrol_Click);
            // 
            // cb_Stance
            // 
            this.cb_Stance.BackColor = System.Drawing.Color.Black;
            this.cb_Stance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Stance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_Stance.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_Stance.ForeColor = System.Drawing.Color.DarkOrange;
            this.cb_Stance.FormattingEnabled = true;
            this.cb_Stance.Items.AddRange(new object[] {
            "Flee",
            "Hold Ground",
            "Defensive",
            "Offensive",
            "Passiv"});
            this.cb_Stance.Location = new System.Drawing.Point(65, 3);
            this.cb_Stance.Name = "cb_Stance";
            this.cb_Stance.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cb_Stance.Size = new System.Drawing.Size(60, 20);
            this.cb_Stance.TabIndex = 63;
            this.cb_Stance.SelectedIndexChanged += new System.EventHandler(this.cb_Stance_SelectedIndexChanged);
            // 
            // cmd_Board
            // 
            this.cmd_Board.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Board.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Board.BackgroundImage")));
            this.cmd_Board.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Board.FlatAppearance.BorderSize = 0;
            this.cmd_Board.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Board.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Board.ForeColor = System.Drawing.Color.Black;
            this.cmd_Board.Location = new System.Drawing.Point(3, 48);
            this.cmd_Board.Name = "cmd_Board";
            this.cmd_Board.Size = new System.Drawing.Size(63, 19);
            this.cmd_Board.TabIndex = 6;
            this.cmd_Board.Text = "Board";
            this.cmd_Board.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmd_Board.UseVisualStyleBackColor = false;
            this.cmd_Board.Click += new System.EventHandler(this.cmd_Board_Click);
            // 
            // cmd_ShipLeft
            // 
            this.cmd_ShipLeft.BackColor = System.Drawing.Color.Transparent;
            this.cmd_ShipLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_ShipLeft.BackgroundImage")));
            this.cmd_ShipLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_ShipLeft.FlatAppearance.BorderSize = 0;
            this.cmd_ShipLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_ShipLeft.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_ShipLeft.ForeColor = System.Drawing.Color.Black;
            this.cmd_ShipLeft.Location = new System.Drawing.Point(3, 67);
            this.cmd_ShipLeft.Name = "cmd_ShipLeft";
            this.cmd_ShipLeft.Size = new System.Drawing.Size(63, 19);
            this.cmd_ShipLeft.TabIndex = 62;
            this.cmd_ShipLeft.Text = "<<";
            this.cmd_ShipLeft.UseVisualStyleBackColor = false;
            this.cmd_ShipLeft.Click += new System.EventHandler(this.cmd_ShipLeft_Click);
            // 
            // cmd_ShipRight
            // 
            this.cmd_ShipRight.BackColor = System.Drawing.Color.Transparent;
            this.cmd_ShipRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_ShipRight.BackgroundImage")));
            this.cmd_ShipRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_ShipRight.FlatAppearance.BorderSize = 0;
            this.cmd_ShipRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_ShipRight.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_ShipRight.ForeColor = System.Drawing.Color.Black;
            this.cmd_ShipRight.Location = new System.Drawing.Point(65, 67);
            this.cmd_ShipRight.Name = "cmd_ShipRight";
            this.cmd_ShipRight.Size = new System.Drawing.Size(63, 19);
            this.cmd_ShipRight.TabIndex = 61;
            this.cmd_ShipRight.Text = ">>";
            this.cmd_ShipRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmd_ShipRight.UseVisualStyleBackColor = false;
            this.cmd_ShipRight.Click += new System.EventHandler(this.cmd_ShipRight_Click);
            // 
            // cmd_Scan
            // 
            this.cmd_Scan.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Scan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Scan.BackgroundImage")));
            this.cmd_Scan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Scan.FlatAppearance.BorderSize = 0;
            this.cmd_Scan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Scan.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Scan.ForeColor = System.Drawing.Color.Black;
            this.cmd_Scan.Location = new System.Drawing.Point(65, 48);
            this.cmd_Scan.Name = "cmd_Scan";
            this.cmd_Scan.Size = new System.Drawing.Size(63, 19);
            this.cmd_Scan.TabIndex = 8;
            this.cmd_Scan.Text = "Scan";
            this.cmd_Scan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmd_Scan.UseVisualStyleBackColor = false;
            this.cmd_Scan.Click += new System.EventHandler(this.cmd_Scan_Click);
            // 
            // cmd_Options
            // 
            this.cmd_Options.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Options.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Options.BackgroundImage")));
            this.cmd_Options.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Options.FlatAppearance.BorderSize = 0;
            this.cmd_Options.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Options.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Options.ForeColor = System.Drawing.Color.Black;
            this.cmd_Options.Location = new System.Drawing.Point(65, 29);
            this.cmd_Options.Name = "cmd_Options";
            this.cmd_Options.Size = new System.Drawing.Size(63, 19);
            this.cmd_Options.TabIndex = 10;
            this.cmd_Options.Text = "Deploy";
            this.cmd_Options.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmd_Options.UseVisualStyleBackColor = false;
            this.cmd_Options.Click += new System.EventHandler(this.cmd_Options_Click);
            // 
            // pic_ShipLifeBar2
            // 
            this.pic_ShipLifeBar2.Image = ((System.Drawing.Image)(resources.GetObject("pic_ShipLifeBar2.Image")));
            this.pic_ShipLifeBar2.Location = new System.Drawing.Point(12, 109);
            this.pic_ShipLifeBar2.Name = "pic_ShipLifeBar2";
            this.pic_ShipLifeBar2.Size = new System.Drawing.Size(92, 8);
            this.pic_ShipLifeBar2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_ShipLifeBar2.TabIndex = 54;
            this.pic_ShipLifeBar2.TabStop = false;
            // 
            // pic_ShipLifeBar
            // 
            this.pic_ShipLifeBar.Image = ((System.Drawing.Image)(resources.GetObject("pic_ShipLifeBar.Image")));
            this.pic_ShipLifeBar.Location = new System.Drawing.Point(12, 103);
            this.pic_ShipLifeBar.Name = "pic_ShipLifeBar";
            this.pic_ShipLifeBar.Size = new System.Drawing.Size(92, 8);
            this.pic_ShipLifeBar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_ShipLifeBar.TabIndex = 53;
            this.pic_ShipLifeBar.TabStop = false;
            // 
            // pic_EnemyShipLifeBar1
            // 
            this.pic_EnemyShipLifeBar1.Image = ((System.Drawing.Image)(resources.GetObject("pic_EnemyShipLifeBar1.Image")));
            this.pic_EnemyShipLifeBar1.Location = new System.Drawing.Point(402, 102);
            this.pic_EnemyShipLifeBar1.Name = "pic_EnemyShipLifeBar1";
            this.pic_EnemyShipLifeBar1.Size = new System.Drawing.Size(86, 8);
            this.pic_EnemyShipLifeBar1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_EnemyShipLifeBar1.TabIndex = 61;
            this.pic_EnemyShipLifeBar1.TabStop = false;
            // 
            // cmd_Retreat
            // 
            this.cmd_Retreat.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Retreat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Retreat.BackgroundImage")));
            this.cmd_Retreat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Retreat.FlatAppearance.BorderSize = 0;
            this.cmd_Retreat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Retreat.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Retreat.ForeColor = System.Drawing.Color.Black;
            this.cmd_Retreat.Location = new System.Drawing.Point(299, 97);
            this.cmd_Retreat.Name = "cmd_Retreat";
            this.cmd_Retreat.Size = new System.Drawing.Size(66, 21);
            this.cmd_Retreat.TabIndex = 9;
            this.cmd_Retreat.Text = " Destruct";
            this.cmd_Retreat.UseVisualStyleBackColor = false;
            this.cmd_Retreat.Click += new System.EventHandler(this.cmd_Retreat_Click);
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Black;
            this.panel13.Controls.Add(this.grp_Armor);
            this.panel13.Controls.Add(this.lst_Cockpit);
            this.panel13.Controls.Add(this.lbl_Eccm);
            this.panel13.Controls.Add(this.lbl_Scanner);
            this.panel13.Controls.Add(this.lbl_FuelTanks);
            this.panel13.Controls.Add(this.lbl_Shield);
            this.panel13.Controls.Add(this.lbl_Computer);
            this.panel13.Controls.Add(this.lbl_Drive);
            this.panel13.Controls.Add(this.cmd_Wait);
            this.panel13.Location = new System.Drawing.Point(500, 10);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(130, 105);
            this.panel13.TabIndex = 38;
            // 
            // grp_Armor
            // 
            this.grp_Armor.Controls.Add(this.lbl_Armor);
            this.grp_Armor.Controls.Add(this.lbl_Structure);
            this.grp_Armor.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grp_Armor.ForeColor = System.Drawing.Color.Green;
            this.grp_Armor.Location = new System.Drawing.Point(244, 27);
            this.grp_Armor.Name = "grp_Armor";
            this.grp_Armor.Size = new System.Drawing.Size(120, 52);
            this.grp_Armor.TabIndex = 0;
            this.grp_Armor.TabStop = false;
            this.grp_Armor.Text = "Titanium Armor";
            // 
            // lbl_Armor
            // 
            this.lbl_Armor.AutoSize = true;
            this.lbl_Armor.BackColor = System.Drawing.Color.Black;
            this.lbl_Armor.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Armor.ForeColor = System.Drawing.Color.Green;
            this.lbl_Armor.Location = new System.Drawing.Point(8, 16);
            this.lbl_Armor.Name = "lbl_Armor";
            this.lbl_Armor.Size = new System.Drawing.Size(80, 9);
            this.lbl_Armor.TabIndex = 3;
            this.lbl_Armor.Text = "4 of 4 Armor";
            // 
            // lbl_Structure
            // 
            this.lbl_Structure.AutoSize = true;
            this.lbl_Structure.BackColor = System.Drawing.Color.Black;
            this.lbl_Structure.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Structure.ForeColor = System.Drawing.Color.Green;
            this.lbl_Structure.Location = new System.Drawing.Point(8, 35);
            this.lbl_Structure.Name = "lbl_Structure";
            this.lbl_Structure.Size = new System.Drawing.Size(105, 9);
            this.lbl_Structure.TabIndex = 2;
            this.lbl_Structure.Text = "4 of 4 Structure";
            // 
            // lst_Cockpit
            // 
            this.lst_Cockpit.BackColor = System.Drawing.Color.Black;
            this.lst_Cockpit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Cockpit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_Cockpit.ForeColor = System.Drawing.Color.Green;
            this.lst_Cockpit.FormattingEnabled = true;
            this.lst_Cockpit.ItemHeight = 14;
            this.lst_Cockpit.Items.AddRange(new object[] {
            "All systems ready."});
            this.lst_Cockpit.Location = new System.Drawing.Point(0, 3);
            this.lst_Cockpit.Name = "lst_Cockpit";
            this.lst_Cockpit.Size = new System.Drawing.Size(130, 98);
            this.lst_Cockpit.TabIndex = 66;
            this.lst_Cockpit.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lst_Cockpit_DrawItem);
            // 
            // lbl_Eccm
            // 
            this.lbl_Eccm.AutoSize = true;
            this.lbl_Eccm.BackColor = System.Drawing.Color.Black;
            this.lbl_Eccm.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Eccm.ForeColor = System.Drawing.Color.Green;
            this.lbl_Eccm.Location = new System.Drawing.Point(3, 89);
            this.lbl_Eccm.Name = "lbl_Eccm";
            this.lbl_Eccm.Size = new System.Drawing.Size(52, 9);
            this.lbl_Eccm.TabIndex = 65;
            this.lbl_Eccm.Text = "No ECCM";
            // 
            // lbl_Scanner
            // 
            this.lbl_Scanner.AutoSize = true;
            this.lbl_Scanner.BackColor = System.Drawing.Color.Black;
            this.lbl_Scanner.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Scanner.ForeColor = System.Drawing.Color.Green;
            this.lbl_Scanner.Location = new System.Drawing.Point(3, 73);
            this.lbl_Scanner.Name = "lbl_Scanner";
            this.lbl_Scanner.Size = new System.Drawing.Size(94, 9);
            this.lbl_Scanner.TabIndex = 64;
            this.lbl_Scanner.Text = "Space Scanner";
            // 
            // lbl_FuelTanks
            // 
            this.lbl_FuelTanks.AutoSize = true;
            this.lbl_FuelTanks.BackColor = System.Drawing.Color.Black;
            this.lbl_FuelTanks.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FuelTanks.ForeColor = System.Drawing.Color.Green;
            this.lbl_FuelTanks.Location = new System.Drawing.Point(3, 56);
            this.lbl_FuelTanks.Name = "lbl_FuelTanks";
            this.lbl_FuelTanks.Size = new System.Drawing.Size(134, 9);
            this.lbl_FuelTanks.TabIndex = 63;
            this.lbl_FuelTanks.Text = "Standard Fuel Tanks";
            // 
            // lbl_Shield
            // 
            this.lbl_Shield.AutoSize = true;
            this.lbl_Shield.BackColor = System.Drawing.Color.Black;
            this.lbl_Shield.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Shield.ForeColor = System.Drawing.Color.Green;
            this.lbl_Shield.Location = new System.Drawing.Point(1, 38);
            this.lbl_Shield.Name = "lbl_Shield";
            this.lbl_Shield.Size = new System.Drawing.Size(180, 9);
            this.lbl_Shield.TabIndex = 3;
            this.lbl_Shield.Text = "No Shields: 0 damage blocked";
            // 
            // lbl_Computer
            // 
            this.lbl_Computer.AutoSize = true;
            this.lbl_Computer.BackColor = System.Drawing.Color.Black;
            this.lbl_Computer.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Computer.ForeColor = System.Drawing.Color.Green;
            this.lbl_Computer.Location = new System.Drawing.Point(1, 20);
            this.lbl_Computer.Name = "lbl_Computer";
            this.lbl_Computer.Size = new System.Drawing.Size(237, 9);
            this.lbl_Computer.TabIndex = 2;
            this.lbl_Computer.Text = "Electronic Computer: +25 beam attack";
            // 
            // lbl_Drive
            // 
            this.lbl_Drive.AutoSize = true;
            this.lbl_Drive.BackColor = System.Drawing.Color.Black;
            this.lbl_Drive.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Drive.ForeColor = System.Drawing.Color.Green;
            this.lbl_Drive.Location = new System.Drawing.Point(1, 4);
            this.lbl_Drive.Name = "lbl_Drive";
            this.lbl_Drive.Size = new System.Drawing.Size(185, 9);
            this.lbl_Drive.TabIndex = 1;
            this.lbl_Drive.Text = "Nuclear Drive: 1 parsec a turn";
            // 
            // cmd_Wait
            // 
            this.cmd_Wait.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Wait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmd_Wait.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Wait.ForeColor = System.Drawing.Color.DarkOrange;
            this.cmd_Wait.Location = new System.Drawing.Point(143, 63);
            this.cmd_Wait.Name = "cmd_Wait";
            this.cmd_Wait.Size = new System.Drawing.Size(63, 19);
            this.cmd_Wait.TabIndex = 7;
            this.cmd_Wait.Text = "Stop";
            this.cmd_Wait.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmd_Wait.UseVisualStyleBackColor = false;
            this.cmd_Wait.Visible = false;
            this.cmd_Wait.Click += new System.EventHandler(this.cmd_Wait_Click);
            // 
            // txt_ShipLeader
            // 
            this.txt_ShipLeader.BackColor = System.Drawing.Color.Black;
            this.txt_ShipLeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ShipLeader.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_ShipLeader.ForeColor = System.Drawing.Color.Green;
            this.txt_ShipLeader.Location = new System.Drawing.Point(402, 11);
            this.txt_ShipLeader.Name = "txt_ShipLeader";
            this.txt_ShipLeader.Size = new System.Drawing.Size(80, 13);
            this.txt_ShipLeader.TabIndex = 56;
            this.txt_ShipLeader.Text = "leader";
            this.txt_ShipLeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lst_Weapons
            // 
            this.lst_Weapons.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lst_Weapons.BackColor = System.Drawing.Color.Black;
            this.lst_Weapons.BackgroundImageTiled = true;
            this.lst_Weapons.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Weapons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader49});
            this.lst_Weapons.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_Weapons.ForeColor = System.Drawing.Color.Green;
            this.lst_Weapons.FullRowSelect = true;
            this.lst_Weapons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_Weapons.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem204,
            listViewItem205,
            listViewItem206});
            this.lst_Weapons.Location = new System.Drawing.Point(115, 29);
            this.lst_Weapons.Name = "lst_Weapons";
            this.lst_Weapons.OwnerDraw = true;
            this.lst_Weapons.Scrollable = false;
            this.lst_Weapons.ShowGroups = false;
            this.lst_Weapons.Size = new System.Drawing.Size(147, 88);
            this.lst_Weapons.TabIndex = 0;
            this.lst_Weapons.UseCompatibleStateImageBehavior = false;
            this.lst_Weapons.View = System.Windows.Forms.View.Details;
            this.lst_Weapons.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lst_Weapons_MouseClick);
            this.lst_Weapons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lst_Weapons_MouseDown);
            this.lst_Weapons.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lst_Weapons_DrawItem);
            this.lst_Weapons.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lst_Weapons_DrawSubItem);
            this.lst_Weapons.SelectedIndexChanged += new System.EventHandler(this.lst_Weapons_SelectedIndexChanged);
            this.lst_Weapons.Click += new System.EventHandler(this.lst_Weapons_Click);
            // 
            // columnHeader49
            // 
            this.columnHeader49.Width = 200;
            // 
            // Ship2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 10F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(642, 129);
            this.ControlBox = false;
            this.Controls.Add(this.pan_Ship);
            this.Font = new System.Drawing.Font("Alien Encounters", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.Name = "Ship2";
            this.Opacity = 0.8;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.Ship2_Load);
            this.pan_Ship.ResumeLayout(false);
            this.pan_Ship.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShipLeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_EnemyShipLifeBar2)).EndInit();
            this.pan_ShipArmatur.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShipLifeBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShipLifeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_EnemyShipLifeBar1)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.grp_Armor.ResumeLayout(false);
            this.grp_Armor.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
