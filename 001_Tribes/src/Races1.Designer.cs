namespace Tribes
{
    partial class Races1
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem57 = new System.Windows.Forms.ListViewItem(new string[] {
            "Alkari",
            "Tsi ka teng",
            "yeah"}, 1, System.Drawing.Color.Orange, System.Drawing.Color.Transparent, null);
            System.Windows.Forms.ListViewItem listViewItem58 = new System.Windows.Forms.ListViewItem(new string[] {
            "Mrrshan",
            "Tiger",
            "1-4",
            "5",
            "10",
            "Basic Ship Weapon"}, 9);
            System.Windows.Forms.ListViewItem listViewItem59 = new System.Windows.Forms.ListViewItem("", 40);
            System.Windows.Forms.ListViewItem listViewItem60 = new System.Windows.Forms.ListViewItem("", 43);
            System.Windows.Forms.ListViewItem listViewItem61 = new System.Windows.Forms.ListViewItem("", 71);
            System.Windows.Forms.ListViewItem listViewItem62 = new System.Windows.Forms.ListViewItem("", 49);
            System.Windows.Forms.ListViewItem listViewItem63 = new System.Windows.Forms.ListViewItem(new string[] {
            "A"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem64 = new System.Windows.Forms.ListViewItem(new string[] {
            "B"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem65 = new System.Windows.Forms.ListViewItem(new string[] {
            "C"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem66 = new System.Windows.Forms.ListViewItem(new string[] {
            "A"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem67 = new System.Windows.Forms.ListViewItem(new string[] {
            "B"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem68 = new System.Windows.Forms.ListViewItem(new string[] {
            "C"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Races1));
            this.lst_Diplomats = new System.Windows.Forms.ListView();
            this.columnHeader78 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader79 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader77 = new System.Windows.Forms.ColumnHeader();
            this.button21 = new System.Windows.Forms.Button();
            this.lst_SpyOffensive = new System.Windows.Forms.ListView();
            this.columnHeader76 = new System.Windows.Forms.ColumnHeader();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.lst_SpyDefensive = new System.Windows.Forms.ListView();
            this.pan_Symp = new System.Windows.Forms.Panel();
            this.txt_DiplomacyStance = new System.Windows.Forms.TextBox();
            this.cmd_Hide = new System.Windows.Forms.Button();
            this.cmd_Sabotage = new System.Windows.Forms.Button();
            this.cmd_Espionage = new System.Windows.Forms.Button();
            this.txt_LeaderD1 = new System.Windows.Forms.TextBox();
            this.txt_RaceD1 = new System.Windows.Forms.TextBox();
            this.pic_Ruler1 = new System.Windows.Forms.PictureBox();
            this.txt_Diplomacy = new System.Windows.Forms.TextBox();
            this.txt_SpyBonus = new System.Windows.Forms.TextBox();
            this.button19 = new System.Windows.Forms.Button();
            this.cmd_Audience = new System.Windows.Forms.Button();
            this.txt_LeaderD2 = new System.Windows.Forms.TextBox();
            this.txt_RaceD2 = new System.Windows.Forms.TextBox();
            this.pic_Ruler2 = new System.Windows.Forms.PictureBox();
            this.img_Diplomat = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pan_Audience = new System.Windows.Forms.Panel();
            this.pan_Symp2 = new System.Windows.Forms.Panel();
            this.lst_Audience1 = new System.Windows.Forms.ListView();
            this.txt_AudienceChat = new System.Windows.Forms.TextBox();
            this.cmd_AudienceOK = new System.Windows.Forms.Button();
            this.pic_Ruler1B = new System.Windows.Forms.PictureBox();
            this.lst_Audience2 = new System.Windows.Forms.ListView();
            this.columnHeader81 = new System.Windows.Forms.ColumnHeader();
            this.cmd_War = new System.Windows.Forms.Button();
            this.cmd_AudienceCancel = new System.Windows.Forms.Button();
            this.cmd_Peace = new System.Windows.Forms.Button();
            this.pic_Ruler2B = new System.Windows.Forms.PictureBox();
            this.pic_Wappen = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler2)).BeginInit();
            this.pan_Audience.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler1B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler2B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Wappen)).BeginInit();
            this.SuspendLayout();
            // 
            // lst_Diplomats
            // 
            this.lst_Diplomats.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lst_Diplomats.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_Diplomats.BackColor = System.Drawing.Color.Black;
            this.lst_Diplomats.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lst_Diplomats.BackgroundImage")));
            this.lst_Diplomats.BackgroundImageTiled = true;
            this.lst_Diplomats.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Diplomats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader78,
            this.columnHeader79,
            this.columnHeader77});
            this.lst_Diplomats.Font = new System.Drawing.Font("Alien Encounters", 8.249999F);
            this.lst_Diplomats.ForeColor = System.Drawing.Color.Orange;
            this.lst_Diplomats.FullRowSelect = true;
            this.lst_Diplomats.GridLines = true;
            this.lst_Diplomats.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_Diplomats.HideSelection = false;
            this.lst_Diplomats.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem57,
            listViewItem58});
            this.lst_Diplomats.Location = new System.Drawing.Point(21, 50);
            this.lst_Diplomats.MultiSelect = false;
            this.lst_Diplomats.Name = "lst_Diplomats";
            this.lst_Diplomats.OwnerDraw = true;
            this.lst_Diplomats.Scrollable = false;
            this.lst_Diplomats.ShowItemToolTips = true;
            this.lst_Diplomats.Size = new System.Drawing.Size(600, 48);
            this.lst_Diplomats.TabIndex = 1;
            this.lst_Diplomats.TileSize = new System.Drawing.Size(80, 48);
            this.lst_Diplomats.UseCompatibleStateImageBehavior = false;
            this.lst_Diplomats.View = System.Windows.Forms.View.Tile;
            this.lst_Diplomats.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lst_Diplomats_MouseDoubleClick);
            this.lst_Diplomats.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lst_Diplomats_DrawItem);
            this.lst_Diplomats.SelectedIndexChanged += new System.EventHandler(this.lst_Diplomats_SelectedIndexChanged);
            this.lst_Diplomats.DoubleClick += new System.EventHandler(this.lst_Diplomats_DoubleClick);
            this.lst_Diplomats.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lst_Diplomats_DrawSubItem);
            // 
            // columnHeader78
            // 
            this.columnHeader78.Width = 150;
            // 
            // columnHeader79
            // 
            this.columnHeader79.Width = 150;
            // 
            // button21
            // 
            this.button21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button21.BackColor = System.Drawing.Color.Transparent;
            this.button21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button21.BackgroundImage")));
            this.button21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button21.FlatAppearance.BorderSize = 0;
            this.button21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button21.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.button21.ForeColor = System.Drawing.Color.Black;
            this.button21.Location = new System.Drawing.Point(531, 165);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(81, 25);
            this.button21.TabIndex = 68;
            this.button21.Text = "Return";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.MouseLeave += new System.EventHandler(this.button21_MouseLeave);
            this.button21.Click += new System.EventHandler(this.button21_Click);
            this.button21.MouseEnter += new System.EventHandler(this.button21_MouseEnter);
            // 
            // lst_SpyOffensive
            // 
            this.lst_SpyOffensive.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lst_SpyOffensive.AutoArrange = false;
            this.lst_SpyOffensive.BackColor = System.Drawing.Color.Black;
            this.lst_SpyOffensive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lst_SpyOffensive.BackgroundImage")));
            this.lst_SpyOffensive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lst_SpyOffensive.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader76});
            this.lst_SpyOffensive.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem60.IndentCount = 8;
            this.lst_SpyOffensive.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem59,
            listViewItem60,
            listViewItem61});
            this.lst_SpyOffensive.LargeImageList = this.imageList2;
            this.lst_SpyOffensive.Location = new System.Drawing.Point(120, 148);
            this.lst_SpyOffensive.Name = "lst_SpyOffensive";
            this.lst_SpyOffensive.Scrollable = false;
            this.lst_SpyOffensive.Size = new System.Drawing.Size(188, 32);
            this.lst_SpyOffensive.TabIndex = 71;
            this.lst_SpyOffensive.TileSize = new System.Drawing.Size(32, 32);
            this.lst_SpyOffensive.UseCompatibleStateImageBehavior = false;
            this.lst_SpyOffensive.View = System.Windows.Forms.View.Tile;
            this.lst_SpyOffensive.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lst_SpyOffensive_MouseUp);
            this.lst_SpyOffensive.MouseEnter += new System.EventHandler(this.lst_SpyOffensive_MouseEnter);
            this.lst_SpyOffensive.MouseLeave += new System.EventHandler(this.lst_SpyOffensive_MouseLeave);
            this.lst_SpyOffensive.Click += new System.EventHandler(this.lst_SpyOffensive_Click);
            // 
            // columnHeader76
            // 
            this.columnHeader76.Width = 24;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Black;
            this.imageList2.Images.SetKeyName(0, "Farmer1.ico");
            this.imageList2.Images.SetKeyName(1, "Farmer2.ico");
            this.imageList2.Images.SetKeyName(2, "Farmer3.ico");
            this.imageList2.Images.SetKeyName(3, "Farmer4.ico");
            this.imageList2.Images.SetKeyName(4, "Farmer5.ico");
            this.imageList2.Images.SetKeyName(5, "Farmer6.ico");
            this.imageList2.Images.SetKeyName(6, "Farmer7.ico");
            this.imageList2.Images.SetKeyName(7, "Farmer8.ico");
            this.imageList2.Images.SetKeyName(8, "Farmer9.ico");
            this.imageList2.Images.SetKeyName(9, "Farmer10.ico");
            this.imageList2.Images.SetKeyName(10, "Farmer11.ico");
            this.imageList2.Images.SetKeyName(11, "Farmer12.ico");
            this.imageList2.Images.SetKeyName(12, "Farmer13.ico");
            this.imageList2.Images.SetKeyName(13, "Worker1.ico");
            this.imageList2.Images.SetKeyName(14, "Worker2.ico");
            this.imageList2.Images.SetKeyName(15, "Worker3.ico");
            this.imageList2.Images.SetKeyName(16, "Worker4.ico");
            this.imageList2.Images.SetKeyName(17, "Worker5.ico");
            this.imageList2.Images.SetKeyName(18, "Worker6.ico");
            this.imageList2.Images.SetKeyName(19, "Worker7.ico");
            this.imageList2.Images.SetKeyName(20, "Worker8.ico");
            this.imageList2.Images.SetKeyName(21, "Worker9.ico");
            this.imageList2.Images.SetKeyName(22, "Worker10.ico");
            this.imageList2.Images.SetKeyName(23, "Worker11.ico");
            this.imageList2.Images.SetKeyName(24, "Worker12.ico");
            this.imageList2.Images.SetKeyName(25, "Worker13.ico");
            this.imageList2.Images.SetKeyName(26, "Researcher1.ico");
            this.imageList2.Images.SetKeyName(27, "Researcher2.ico");
            this.imageList2.Images.SetKeyName(28, "Researcher3.ico");
            this.imageList2.Images.SetKeyName(29, "Researcher4.ico");
            this.imageList2.Images.SetKeyName(30, "Researcher5.ico");
            this.imageList2.Images.SetKeyName(31, "Researcher6.ico");
            this.imageList2.Images.SetKeyName(32, "Researcher7.ico");
            this.imageList2.Images.SetKeyName(33, "Researcher8.ico");
            this.imageList2.Images.SetKeyName(34, "Researcher9.ico");
            this.imageList2.Images.SetKeyName(35, "Researcher10.ico");
            this.imageList2.Images.SetKeyName(36, "Researcher11.ico");
            this.imageList2.Images.SetKeyName(37, "Researcher12.ico");
            this.imageList2.Images.SetKeyName(38, "Researcher13.ico");
            this.imageList2.Images.SetKeyName(39, "Spy1.ico");
            this.imageList2.Images.SetKeyName(40, "Spy2.ico");
            this.imageList2.Images.SetKeyName(41, "Spy3.ico");
            this.imageList2.Images.SetKeyName(42, "Spy4.ico");
            this.imageList2.Images.SetKeyName(43, "Spy5.ico");
            this.imageList2.Images.SetKeyName(44, "Spy6.ico");
            this.imageList2.Images.SetKeyName(45, "Spy7.ico");
            this.imageList2.Images.SetKeyName(46, "Spy8.ico");
            this.imageList2.Images.SetKeyName(47, "Spy9.ico");
            this.imageList2.Images.SetKeyName(48, "Spy10.ico");
            this.imageList2.Images.SetKeyName(49, "Spy11.ico");
            this.imageList2.Images.SetKeyName(50, "Spy12.ico");
            this.imageList2.Images.SetKeyName(51, "Spy13.ico");
            this.imageList2.Images.SetKeyName(52, "Gov3.ico");
            this.imageList2.Images.SetKeyName(53, "Gov1.ico");
            this.imageList2.Images.SetKeyName(54, "Gov4.ico");
            this.imageList2.Images.SetKeyName(55, "Gov2.ico");
            this.imageList2.Images.SetKeyName(56, "GovMorale.ico");
            this.imageList2.Images.SetKeyName(57, "GovMorale2.ico");
            this.imageList2.Images.SetKeyName(58, "Soldier1.ico");
            this.imageList2.Images.SetKeyName(59, "Soldier2.ico");
            this.imageList2.Images.SetKeyName(60, "Soldier3.ico");
            this.imageList2.Images.SetKeyName(61, "Soldier4.ico");
            this.imageList2.Images.SetKeyName(62, "Soldier5.ico");
            this.imageList2.Images.SetKeyName(63, "Soldier6.ico");
            this.imageList2.Images.SetKeyName(64, "Soldier7.ico");
            this.imageList2.Images.SetKeyName(65, "Soldier8.ico");
            this.imageList2.Images.SetKeyName(66, "Soldier9.ico");
            this.imageList2.Images.SetKeyName(67, "Soldier10.ico");
            this.imageList2.Images.SetKeyName(68, "Soldier11.ico");
            this.imageList2.Images.SetKeyName(69, "Soldier12.ico");
            this.imageList2.Images.SetKeyName(70, "Soldier13.ico");
            this.imageList2.Images.SetKeyName(71, "Native.ico");
            this.imageList2.Images.SetKeyName(72, "Tank6.ico");
            this.imageList2.Images.SetKeyName(73, "PowerSuit7.ico");
            this.imageList2.Images.SetKeyName(74, "PowerSuit10.ico");
            this.imageList2.Images.SetKeyName(75, "Battleoid.ico");
            this.imageList2.Images.SetKeyName(76, "Android.ico");
            this.imageList2.Images.SetKeyName(77, "Gov3B.ico");
            this.imageList2.Images.SetKeyName(78, "Gov1B.ico");
            this.imageList2.Images.SetKeyName(79, "Gov2B.ico");
            this.imageList2.Images.SetKeyName(80, "Gov4B.ico");
            this.imageList2.Images.SetKeyName(81, "PowerSuit1.ico");
            this.imageList2.Images.SetKeyName(82, "PowerSuit2.ico");
            this.imageList2.Images.SetKeyName(83, "PowerSuit3.ico");
            this.imageList2.Images.SetKeyName(84, "PowerSuit4.ico");
            this.imageList2.Images.SetKeyName(85, "PowerSuit5.ico");
            this.imageList2.Images.SetKeyName(86, "PowerSuit6.ico");
            this.imageList2.Images.SetKeyName(87, "PowerSuit7.ico");
            this.imageList2.Images.SetKeyName(88, "PowerSuit8.ico");
            this.imageList2.Images.SetKeyName(89, "PowerSuit9.ico");
            this.imageList2.Images.SetKeyName(90, "PowerSuit10.ico");
            this.imageList2.Images.SetKeyName(91, "PowerSuit11.ico");
            this.imageList2.Images.SetKeyName(92, "PowerSuit12.ico");
            this.imageList2.Images.SetKeyName(93, "PowerSuit13.ico");
            this.imageList2.Images.SetKeyName(94, "PowerSuit14.ico");
            // 
            // lst_SpyDefensive
            // 
            this.lst_SpyDefensive.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lst_SpyDefensive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_SpyDefensive.AutoArrange = false;
            this.lst_SpyDefensive.BackColor = System.Drawing.Color.Black;
            this.lst_SpyDefensive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lst_SpyDefensive.BackgroundImage")));
            this.lst_SpyDefensive.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem62});
            this.lst_SpyDefensive.LargeImageList = this.imageList2;
            this.lst_SpyDefensive.Location = new System.Drawing.Point(330, 125);
            this.lst_SpyDefensive.Name = "lst_SpyDefensive";
            this.lst_SpyDefensive.Scrollable = false;
            this.lst_SpyDefensive.Size = new System.Drawing.Size(290, 32);
            this.lst_SpyDefensive.TabIndex = 72;
            this.lst_SpyDefensive.TileSize = new System.Drawing.Size(32, 32);
            this.lst_SpyDefensive.UseCompatibleStateImageBehavior = false;
            this.lst_SpyDefensive.View = System.Windows.Forms.View.Tile;
            this.lst_SpyDefensive.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lst_SpyDefensive_MouseUp);
            this.lst_SpyDefensive.MouseEnter += new System.EventHandler(this.lst_SpyDefensive_MouseEnter);
            this.lst_SpyDefensive.MouseLeave += new System.EventHandler(this.lst_SpyDefensive_MouseLeave);
            this.lst_SpyDefensive.Click += new System.EventHandler(this.lst_SpyDefensive_Click);
            // 
            // pan_Symp
            // 
            this.pan_Symp.Location = new System.Drawing.Point(103, 104);
            this.pan_Symp.Name = "pan_Symp";
            this.pan_Symp.Size = new System.Drawing.Size(12, 90);
            this.pan_Symp.TabIndex = 97;
            this.pan_Symp.MouseLeave += new System.EventHandler(this.pan_Symp_MouseLeave);
            this.pan_Symp.MouseEnter += new System.EventHandler(this.pan_Symp_MouseEnter);
            // 
            // txt_DiplomacyStance
            // 
            this.txt_DiplomacyStance.BackColor = System.Drawing.Color.Black;
            this.txt_DiplomacyStance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_DiplomacyStance.Font = new System.Drawing.Font("Alien Encounters", 8.249999F);
            this.txt_DiplomacyStance.ForeColor = System.Drawing.Color.Orange;
            this.txt_DiplomacyStance.Location = new System.Drawing.Point(124, 133);
            this.txt_DiplomacyStance.Name = "txt_DiplomacyStance";
            this.txt_DiplomacyStance.Size = new System.Drawing.Size(184, 13);
            this.txt_DiplomacyStance.TabIndex = 96;
            this.txt_DiplomacyStance.Text = "Stance";
            this.txt_DiplomacyStance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmd_Hide
            // 
            this.cmd_Hide.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Hide.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Hide.BackgroundImage")));
            this.cmd_Hide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Hide.FlatAppearance.BorderSize = 0;
            this.cmd_Hide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Hide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmd_Hide.ForeColor = System.Drawing.Color.Orange;
            this.cmd_Hide.Location = new System.Drawing.Point(260, 177);
            this.cmd_Hide.Name = "cmd_Hide";
            this.cmd_Hide.Size = new System.Drawing.Size(48, 22);
            this.cmd_Hide.TabIndex = 95;
            this.cmd_Hide.Text = "Hide";
            this.cmd_Hide.UseVisualStyleBackColor = false;
            this.cmd_Hide.Click += new System.EventHandler(this.cmd_Hide_Click);
            // 
            // cmd_Sabotage
            // 
            this.cmd_Sabotage.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Sabotage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Sabotage.BackgroundImage")));
            this.cmd_Sabotage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Sabotage.FlatAppearance.BorderSize = 0;
            this.cmd_Sabotage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Sabotage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmd_Sabotage.ForeColor = System.Drawing.Color.Orange;
            this.cmd_Sabotage.Location = new System.Drawing.Point(187, 177);
            this.cmd_Sabotage.Name = "cmd_Sabotage";
            this.cmd_Sabotage.Size = new System.Drawing.Size(73, 22);
            this.cmd_Sabotage.TabIndex = 94;
            this.cmd_Sabotage.Text = "Sabotage";
            this.cmd_Sabotage.UseVisualStyleBackColor = false;
            this.cmd_Sabotage.Click += new System.EventHandler(this.cmd_Sabotage_Click);
            // 
            // cmd_Espionage
            // 
            this.cmd_Espionage.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Espionage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Espionage.BackgroundImage")));
            this.cmd_Espionage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Espionage.FlatAppearance.BorderSize = 0;
            this.cmd_Espionage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Espionage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmd_Espionage.ForeColor = System.Drawing.Color.Red;
            this.cmd_Espionage.Location = new System.Drawing.Point(120, 177);
            this.cmd_Espionage.Name = "cmd_Espionage";
            this.cmd_Espionage.Size = new System.Drawing.Size(70, 22);
            this.cmd_Espionage.TabIndex = 93;
            this.cmd_Espionage.Text = "Espionage";
            this.cmd_Espionage.UseVisualStyleBackColor = false;
            this.cmd_Espionage.Click += new System.EventHandler(this.cmd_Espionage_Click);
            // 
            // txt_LeaderD1
            // 
            this.txt_LeaderD1.BackColor = System.Drawing.Color.Black;
            this.txt_LeaderD1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_LeaderD1.CausesValidation = false;
            this.txt_LeaderD1.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.txt_LeaderD1.ForeColor = System.Drawing.Color.Orange;
            this.txt_LeaderD1.Location = new System.Drawing.Point(124, 107);
            this.txt_LeaderD1.MaxLength = 32;
            this.txt_LeaderD1.Name = "txt_LeaderD1";
            this.txt_LeaderD1.Size = new System.Drawing.Size(184, 13);
            this.txt_LeaderD1.TabIndex = 91;
            this.txt_LeaderD1.Text = "Name";
            this.txt_LeaderD1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_RaceD1
            // 
            this.txt_RaceD1.BackColor = System.Drawing.Color.Black;
            this.txt_RaceD1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_RaceD1.Font = new System.Drawing.Font("Alien Encounters", 8.249999F);
            this.txt_RaceD1.ForeColor = System.Drawing.Color.Orange;
            this.txt_RaceD1.Location = new System.Drawing.Point(124, 120);
            this.txt_RaceD1.Name = "txt_RaceD1";
            this.txt_RaceD1.Size = new System.Drawing.Size(184, 13);
            this.txt_RaceD1.TabIndex = 92;
            this.txt_RaceD1.Text = "Race";
            this.txt_RaceD1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pic_Ruler1
            // 
            this.pic_Ruler1.BackColor = System.Drawing.Color.Black;
            this.pic_Ruler1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pic_Ruler1.Location = new System.Drawing.Point(22, 106);
            this.pic_Ruler1.Name = "pic_Ruler1";
            this.pic_Ruler1.Size = new System.Drawing.Size(75, 89);
            this.pic_Ruler1.TabIndex = 90;
            this.pic_Ruler1.TabStop = false;
            this.pic_Ruler1.Click += new System.EventHandler(this.pic_Ruler1_Click);
            // 
            // txt_Diplomacy
            // 
            this.txt_Diplomacy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Diplomacy.BackColor = System.Drawing.Color.Black;
            this.txt_Diplomacy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Diplomacy.Font = new System.Drawing.Font("Alien Encounters", 8.249999F);
            this.txt_Diplomacy.ForeColor = System.Drawing.Color.Silver;
            this.txt_Diplomacy.Location = new System.Drawing.Point(331, 157);
            this.txt_Diplomacy.Name = "txt_Diplomacy";
            this.txt_Diplomacy.Size = new System.Drawing.Size(190, 20);
            this.txt_Diplomacy.TabIndex = 102;
            this.txt_Diplomacy.Text = "Hello";
            // 
            // txt_SpyBonus
            // 
            this.txt_SpyBonus.BackColor = System.Drawing.Color.Black;
            this.txt_SpyBonus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_SpyBonus.Font = new System.Drawing.Font("Alien Encounters", 8.249999F);
            this.txt_SpyBonus.ForeColor = System.Drawing.Color.Orange;
            this.txt_SpyBonus.Location = new System.Drawing.Point(422, 106);
            this.txt_SpyBonus.Name = "txt_SpyBonus";
            this.txt_SpyBonus.Size = new System.Drawing.Size(94, 13);
            this.txt_SpyBonus.TabIndex = 101;
            this.txt_SpyBonus.Text = "Spy Bonus: +10%";
            // 
            // button19
            // 
            this.button19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button19.BackColor = System.Drawing.Color.Transparent;
            this.button19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button19.BackgroundImage")));
            this.button19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button19.FlatAppearance.BorderSize = 0;
            this.button19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button19.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.button19.ForeColor = System.Drawing.Color.Black;
            this.button19.Location = new System.Drawing.Point(331, 177);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(98, 22);
            this.button19.TabIndex = 106;
            this.button19.Text = "Chat";
            this.button19.UseVisualStyleBackColor = false;
            this.button19.MouseLeave += new System.EventHandler(this.button21_MouseLeave);
            this.button19.Click += new System.EventHandler(this.button19_Click);
            this.button19.MouseEnter += new System.EventHandler(this.button19_MouseEnter);
            // 
            // cmd_Audience
            // 
            this.cmd_Audience.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Audience.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Audience.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Audience.BackgroundImage")));
            this.cmd_Audience.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Audience.FlatAppearance.BorderSize = 0;
            this.cmd_Audience.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Audience.Font = new System.Drawing.Font("Alien Encounters", 8.249999F);
            this.cmd_Audience.ForeColor = System.Drawing.Color.Black;
            this.cmd_Audience.Location = new System.Drawing.Point(427, 177);
            this.cmd_Audience.Name = "cmd_Audience";
            this.cmd_Audience.Size = new System.Drawing.Size(98, 22);
            this.cmd_Audience.TabIndex = 105;
            this.cmd_Audience.Text = "Audience";
            this.cmd_Audience.UseVisualStyleBackColor = true;
            this.cmd_Audience.MouseLeave += new System.EventHandler(this.button21_MouseLeave);
            this.cmd_Audience.Click += new System.EventHandler(this.cmd_Audience_Click);
            this.cmd_Audience.MouseEnter += new System.EventHandler(this.button21_MouseEnter);
            // 
            // txt_LeaderD2
            // 
            this.txt_LeaderD2.BackColor = System.Drawing.Color.Black;
            this.txt_LeaderD2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_LeaderD2.CausesValidation = false;
            this.txt_LeaderD2.Font = new System.Drawing.Font("Alien Encounters", 9.749999F);
            this.txt_LeaderD2.ForeColor = System.Drawing.Color.Orange;
            this.txt_LeaderD2.Location = new System.Drawing.Point(372, 158);
            this.txt_LeaderD2.MaxLength = 32;
            this.txt_LeaderD2.MinimumSize = new System.Drawing.Size(0, 20);
            this.txt_LeaderD2.Name = "txt_LeaderD2";
            this.txt_LeaderD2.Size = new System.Drawing.Size(149, 15);
            this.txt_LeaderD2.TabIndex = 108;
            this.txt_LeaderD2.Text = "Kamikaze";
            this.txt_LeaderD2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_RaceD2
            // 
            this.txt_RaceD2.BackColor = System.Drawing.Color.Black;
            this.txt_RaceD2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_RaceD2.Font = new System.Drawing.Font("Alien Encounters", 8.249999F);
            this.txt_RaceD2.ForeColor = System.Drawing.Color.Orange;
            this.txt_RaceD2.Location = new System.Drawing.Point(525, 106);
            this.txt_RaceD2.Name = "txt_RaceD2";
            this.txt_RaceD2.Size = new System.Drawing.Size(96, 13);
            this.txt_RaceD2.TabIndex = 109;
            this.txt_RaceD2.Text = "Destroyer";
            this.txt_RaceD2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pic_Ruler2
            // 
            this.pic_Ruler2.BackColor = System.Drawing.Color.Black;
            this.pic_Ruler2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_Ruler2.BackgroundImage")));
            this.pic_Ruler2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pic_Ruler2.Location = new System.Drawing.Point(331, 158);
            this.pic_Ruler2.Name = "pic_Ruler2";
            this.pic_Ruler2.Size = new System.Drawing.Size(42, 18);
            this.pic_Ruler2.TabIndex = 107;
            this.pic_Ruler2.TabStop = false;
            // 
            // img_Diplomat
            // 
            this.img_Diplomat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_Diplomat.ImageStream")));
            this.img_Diplomat.TransparentColor = System.Drawing.Color.Black;
            this.img_Diplomat.Images.SetKeyName(0, "rp1.bmp");
            this.img_Diplomat.Images.SetKeyName(1, "rp2.bmp");
            this.img_Diplomat.Images.SetKeyName(2, "rp3.bmp");
            this.img_Diplomat.Images.SetKeyName(3, "rp4.bmp");
            this.img_Diplomat.Images.SetKeyName(4, "rp5.bmp");
            this.img_Diplomat.Images.SetKeyName(5, "rp6.bmp");
            this.img_Diplomat.Images.SetKeyName(6, "rp7.bmp");
            this.img_Diplomat.Images.SetKeyName(7, "rp8.bmp");
            this.img_Diplomat.Images.SetKeyName(8, "rp9.bmp");
            this.img_Diplomat.Images.SetKeyName(9, "rp10.bmp");
            this.img_Diplomat.Images.SetKeyName(10, "rp11.bmp");
            this.img_Diplomat.Images.SetKeyName(11, "rp12.bmp");
            this.img_Diplomat.Images.SetKeyName(12, "rp13.bmp");
            this.img_Diplomat.Images.SetKeyName(13, "rp0.bmp");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(372, 167);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 10);
            this.panel1.TabIndex = 110;
            // 
            // pan_Audience
            // 
            this.pan_Audience.BackColor = System.Drawing.Color.Black;
            this.pan_Audience.Controls.Add(this.pan_Symp2);
            this.pan_Audience.Controls.Add(this.lst_Audience1);
            this.pan_Audience.Controls.Add(this.txt_AudienceChat);
            this.pan_Audience.Controls.Add(this.cmd_AudienceOK);
            this.pan_Audience.Controls.Add(this.pic_Ruler1B);
            this.pan_Audience.Controls.Add(this.lst_Audience2);
            this.pan_Audience.Controls.Add(this.cmd_War);
            this.pan_Audience.Controls.Add(this.cmd_AudienceCancel);
            this.pan_Audience.Controls.Add(this.cmd_Peace);
            this.pan_Audience.Controls.Add(this.pic_Ruler2B);
            this.pan_Audience.ForeColor = System.Drawing.Color.Black;
            this.pan_Audience.Location = new System.Drawing.Point(12, 11);
            this.pan_Audience.Name = "pan_Audience";
            this.pan_Audience.Size = new System.Drawing.Size(616, 191);
            this.pan_Audience.TabIndex = 111;
            this.pan_Audience.Visible = false;
            this.pan_Audience.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pan_Audience_MouseMove);
            // 
            // pan_Symp2
            // 
            this.pan_Symp2.Location = new System.Drawing.Point(590, 3);
            this.pan_Symp2.Name = "pan_Symp2";
            this.pan_Symp2.Size = new System.Drawing.Size(23, 49);
            this.pan_Symp2.TabIndex = 90;
            // 
            // lst_Audience1
            // 
            this.lst_Audience1.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lst_Audience1.BackColor = System.Drawing.Color.Black;
            this.lst_Audience1.BackgroundImage = global::Tribes.Properties.Resources.DiplUp;
            this.lst_Audience1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Audience1.Font = new System.Drawing.Font("Alien Encounters", 9.749999F);
            this.lst_Audience1.ForeColor = System.Drawing.Color.LimeGreen;
            this.lst_Audience1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_Audience1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem63,
            listViewItem64,
            listViewItem65});
            this.lst_Audience1.Location = new System.Drawing.Point(1, 3);
            this.lst_Audience1.Margin = new System.Windows.Forms.Padding(0);
            this.lst_Audience1.MultiSelect = false;
            this.lst_Audience1.Name = "lst_Audience1";
            this.lst_Audience1.Scrollable = false;
            this.lst_Audience1.ShowGroups = false;
            this.lst_Audience1.ShowItemToolTips = true;
            this.lst_Audience1.Size = new System.Drawing.Size(616, 61);
            this.lst_Audience1.TabIndex = 84;
            this.lst_Audience1.TileSize = new System.Drawing.Size(1000, 18);
            this.lst_Audience1.UseCompatibleStateImageBehavior = false;
            this.lst_Audience1.View = System.Windows.Forms.View.Tile;
            this.lst_Audience1.SelectedIndexChanged += new System.EventHandler(this.lst_Audience1_SelectedIndexChanged);
            // 
            // txt_AudienceChat
            // 
            this.txt_AudienceChat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_AudienceChat.BackColor = System.Drawing.Color.Black;
            this.txt_AudienceChat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AudienceChat.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.txt_AudienceChat.ForeColor = System.Drawing.Color.White;
            this.txt_AudienceChat.Location = new System.Drawing.Point(3, 171);
            this.txt_AudienceChat.Name = "txt_AudienceChat";
            this.txt_AudienceChat.Size = new System.Drawing.Size(544, 20);
            this.txt_AudienceChat.TabIndex = 86;
            this.txt_AudienceChat.Text = "Hello";
            // 
            // cmd_AudienceOK
            // 
            this.cmd_AudienceOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_AudienceOK.BackColor = System.Drawing.Color.Transparent;
            this.cmd_AudienceOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_AudienceOK.BackgroundImage")));
            this.cmd_AudienceOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_AudienceOK.FlatAppearance.BorderSize = 0;
            this.cmd_AudienceOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_AudienceOK.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.cmd_AudienceOK.ForeColor = System.Drawing.Color.Black;
            this.cmd_AudienceOK.Location = new System.Drawing.Point(545, 167);
            this.cmd_AudienceOK.Name = "cmd_AudienceOK";
            this.cmd_AudienceOK.Size = new System.Drawing.Size(72, 25);
            this.cmd_AudienceOK.TabIndex = 66;
            this.cmd_AudienceOK.Text = "Chat";
            this.cmd_AudienceOK.UseVisualStyleBackColor = true;
            this.cmd_AudienceOK.Click += new System.EventHandler(this.cmd_AudienceOK_Click);
            // 
            // pic_Ruler1B
            // 
            this.pic_Ruler1B.BackColor = System.Drawing.Color.Black;
            this.pic_Ruler1B.BackgroundImage = global::Tribes.Properties.Resources.Lensman21;
            this.pic_Ruler1B.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic_Ruler1B.Location = new System.Drawing.Point(585, 0);
            this.pic_Ruler1B.Name = "pic_Ruler1B";
            this.pic_Ruler1B.Size = new System.Drawing.Size(32, 32);
            this.pic_Ruler1B.TabIndex = 73;
            this.pic_Ruler1B.TabStop = false;
            this.pic_Ruler1B.Click += new System.EventHandler(this.pic_Ruler1B_Click);
            this.pic_Ruler1B.MouseEnter += new System.EventHandler(this.pic_Ruler1B_MouseEnter);
            this.pic_Ruler1B.MouseLeave += new System.EventHandler(this.pic_Ruler1B_MouseLeave);
            // 
            // lst_Audience2
            // 
            this.lst_Audience2.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lst_Audience2.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lst_Audience2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_Audience2.BackColor = System.Drawing.Color.Black;
            this.lst_Audience2.BackgroundImage = global::Tribes.Properties.Resources.DiplDown;
            this.lst_Audience2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Audience2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader81});
            this.lst_Audience2.Font = new System.Drawing.Font("Alien Encounters", 9.749999F);
            this.lst_Audience2.ForeColor = System.Drawing.Color.Orange;
            this.lst_Audience2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_Audience2.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem66,
            listViewItem67,
            listViewItem68});
            this.lst_Audience2.Location = new System.Drawing.Point(1, 61);
            this.lst_Audience2.Margin = new System.Windows.Forms.Padding(0);
            this.lst_Audience2.MultiSelect = false;
            this.lst_Audience2.Name = "lst_Audience2";
            this.lst_Audience2.ShowGroups = false;
            this.lst_Audience2.Size = new System.Drawing.Size(617, 130);
            this.lst_Audience2.TabIndex = 85;
            this.lst_Audience2.TileSize = new System.Drawing.Size(1000, 18);
            this.lst_Audience2.UseCompatibleStateImageBehavior = false;
            this.lst_Audience2.View = System.Windows.Forms.View.SmallIcon;
            this.lst_Audience2.SelectedIndexChanged += new System.EventHandler(this.lst_Audience2_SelectedIndexChanged);
            // 
            // columnHeader81
            // 
            this.columnHeader81.Width = 200;
            // 
            // cmd_War
            // 
            this.cmd_War.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_War.BackColor = System.Drawing.Color.Transparent;
            this.cmd_War.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_War.BackgroundImage")));
            this.cmd_War.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_War.FlatAppearance.BorderSize = 0;
            this.cmd_War.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_War.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.cmd_War.ForeColor = System.Drawing.Color.Black;
            this.cmd_War.Location = new System.Drawing.Point(472, 86);
            this.cmd_War.Name = "cmd_War";
            this.cmd_War.Size = new System.Drawing.Size(72, 25);
            this.cmd_War.TabIndex = 69;
            this.cmd_War.Text = " War";
            this.cmd_War.UseVisualStyleBackColor = false;
            this.cmd_War.Visible = false;
            this.cmd_War.Click += new System.EventHandler(this.cmd_War_Click);
            // 
            // cmd_AudienceCancel
            // 
            this.cmd_AudienceCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_AudienceCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmd_AudienceCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_AudienceCancel.BackgroundImage")));
            this.cmd_AudienceCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_AudienceCancel.FlatAppearance.BorderSize = 0;
            this.cmd_AudienceCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_AudienceCancel.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.cmd_AudienceCancel.ForeColor = System.Drawing.Color.Black;
            this.cmd_AudienceCancel.Location = new System.Drawing.Point(528, 117);
            this.cmd_AudienceCancel.Name = "cmd_AudienceCancel";
            this.cmd_AudienceCancel.Size = new System.Drawing.Size(72, 25);
            this.cmd_AudienceCancel.TabIndex = 67;
            this.cmd_AudienceCancel.Text = "Cancel";
            this.cmd_AudienceCancel.UseVisualStyleBackColor = true;
            this.cmd_AudienceCancel.Visible = false;
            this.cmd_AudienceCancel.Click += new System.EventHandler(this.cmd_AudienceCancel_Click);
            // 
            // cmd_Peace
            // 
            this.cmd_Peace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Peace.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Peace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Peace.BackgroundImage")));
            this.cmd_Peace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Peace.FlatAppearance.BorderSize = 0;
            this.cmd_Peace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Peace.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold);
            this.cmd_Peace.ForeColor = System.Drawing.Color.Black;
            this.cmd_Peace.Location = new System.Drawing.Point(472, 124);
            this.cmd_Peace.Name = "cmd_Peace";
            this.cmd_Peace.Size = new System.Drawing.Size(72, 25);
            this.cmd_Peace.TabIndex = 68;
            this.cmd_Peace.Text = "Peace";
            this.cmd_Peace.UseVisualStyleBackColor = false;
            this.cmd_Peace.Visible = false;
            this.cmd_Peace.Click += new System.EventHandler(this.cmd_Peace_Click);
            // 
            // pic_Ruler2B
            // 
            this.pic_Ruler2B.BackColor = System.Drawing.Color.Black;
            this.pic_Ruler2B.BackgroundImage = global::Tribes.Properties.Resources.Lensman2;
            this.pic_Ruler2B.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic_Ruler2B.Location = new System.Drawing.Point(0, 160);
            this.pic_Ruler2B.Name = "pic_Ruler2B";
            this.pic_Ruler2B.Size = new System.Drawing.Size(32, 32);
            this.pic_Ruler2B.TabIndex = 79;
            this.pic_Ruler2B.TabStop = false;
            // 
            // pic_Wappen
            // 
            this.pic_Wappen.BackColor = System.Drawing.Color.Black;
            this.pic_Wappen.Location = new System.Drawing.Point(124, 107);
            this.pic_Wappen.Name = "pic_Wappen";
            this.pic_Wappen.Size = new System.Drawing.Size(16, 16);
            this.pic_Wappen.TabIndex = 112;
            this.pic_Wappen.TabStop = false;
            // 
            // Races1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Tribes.Properties.Resources.races24b;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(640, 214);
            this.ControlBox = false;
            this.Controls.Add(this.pan_Audience);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button19);
            this.Controls.Add(this.cmd_Audience);
            this.Controls.Add(this.txt_RaceD2);
            this.Controls.Add(this.txt_SpyBonus);
            this.Controls.Add(this.pan_Symp);
            this.Controls.Add(this.cmd_Hide);
            this.Controls.Add(this.cmd_Sabotage);
            this.Controls.Add(this.cmd_Espionage);
            this.Controls.Add(this.txt_RaceD1);
            this.Controls.Add(this.pic_Ruler1);
            this.Controls.Add(this.lst_SpyDefensive);
            this.Controls.Add(this.lst_SpyOffensive);
            this.Controls.Add(this.button21);
            this.Controls.Add(this.lst_Diplomats);
            this.Controls.Add(this.txt_Diplomacy);
            this.Controls.Add(this.pic_Ruler2);
            this.Controls.Add(this.txt_LeaderD2);
            this.Controls.Add(this.pic_Wappen);
            this.Controls.Add(this.txt_LeaderD1);
            this.Controls.Add(this.txt_DiplomacyStance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Races1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler2)).EndInit();
            this.pan_Audience.ResumeLayout(false);
            this.pan_Audience.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler1B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler2B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Wappen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ListView lst_Diplomats;
        private System.Windows.Forms.ColumnHeader columnHeader78;
        private System.Windows.Forms.ColumnHeader columnHeader79;
        private System.Windows.Forms.ColumnHeader columnHeader77;
        private System.Windows.Forms.Button button21;
        public System.Windows.Forms.ListView lst_SpyOffensive;
        public System.Windows.Forms.ColumnHeader columnHeader76;
        public System.Windows.Forms.TextBox txt_DiplomacyStance;
        public System.Windows.Forms.TextBox txt_LeaderD2;
        public System.Windows.Forms.PictureBox pic_Ruler2;
        public System.Windows.Forms.ListView lst_SpyDefensive;
        public System.Windows.Forms.Panel pan_Symp;
        public System.Windows.Forms.Button cmd_Hide;
        public System.Windows.Forms.Button cmd_Sabotage;
        public System.Windows.Forms.Button cmd_Espionage;
        public System.Windows.Forms.TextBox txt_LeaderD1;
        public System.Windows.Forms.TextBox txt_RaceD1;
        public System.Windows.Forms.PictureBox pic_Ruler1;
        public System.Windows.Forms.TextBox txt_Diplomacy;
        public System.Windows.Forms.TextBox txt_SpyBonus;
        public System.Windows.Forms.Button button19;
        public System.Windows.Forms.Button cmd_Audience;
        public System.Windows.Forms.TextBox txt_RaceD2;
        public System.Windows.Forms.ImageList img_Diplomat;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.PictureBox pic_Ruler2B;
        public System.Windows.Forms.PictureBox pic_Ruler1B;
        private System.Windows.Forms.Button cmd_War;
        private System.Windows.Forms.Button cmd_Peace;
        private System.Windows.Forms.Button cmd_AudienceCancel;
        public System.Windows.Forms.Button cmd_AudienceOK;
        private System.Windows.Forms.ColumnHeader columnHeader81;
        public System.Windows.Forms.Panel pan_Audience;
        public System.Windows.Forms.TextBox txt_AudienceChat;
        public System.Windows.Forms.ListView lst_Audience1;
        public System.Windows.Forms.ListView lst_Audience2;
        public System.Windows.Forms.PictureBox pic_Wappen;
        public System.Windows.Forms.Panel pan_Symp2;
    }
}
