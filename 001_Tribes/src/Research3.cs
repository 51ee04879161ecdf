/*
 * Shows eight research lists, each with three items, plus cost labels and hidden category labels,
 * on a borderless, 70 percent opaque form whose owner's owner is cast to ClientGUI1 by the event
 * handlers. Selecting an item runs the shared selection handler with a zero-based category number,
 * which may mark the items with "+", and then ClientGUI1 refreshes its research bar. A single
 * click queues a research order for the current player and hides the form. A double click only
 * records the round and hides it. Clicking a category label opens a Research2 window beside
 * ClientGUI1's r3 form, and mouse-leave events are passed on to ClientGUI1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
	public class Research3 : Form
	{
		/// <summary>
		/// Assigned in the selection handlers; lst_Research_Click reads it without assigning it, so
		/// it depends on a selection handler having run first.
		/// </summary>
		private ClientGUI1 cg;

		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.ListView lst_Research1;

		public System.Windows.Forms.ListView lst_Research3;

		public System.Windows.Forms.ListView lst_Research8;

		public System.Windows.Forms.ListView lst_Research7;

		public System.Windows.Forms.ListView lst_Research6;

		public System.Windows.Forms.ListView lst_Research5;

		public System.Windows.Forms.ListView lst_Research2;

		public System.Windows.Forms.ListView lst_Research4;

		public System.Windows.Forms.Label lbl_Research3Cost;

		public System.Windows.Forms.Label lbl_Research3;

		public System.Windows.Forms.Label lbl_Research8Cost;

		public System.Windows.Forms.Label lbl_Research8;

		public System.Windows.Forms.Label lbl_Research7Cost;

		public System.Windows.Forms.Label lbl_Research7;

		public System.Windows.Forms.Label lbl_Research6Cost;

		public System.Windows.Forms.Label lbl_Research6;

		public System.Windows.Forms.Label lbl_Research5Cost;

		public System.Windows.Forms.Label lbl_Research5;

		public System.Windows.Forms.Label lbl_Research2Cost;

		public System.Windows.Forms.Label lbl_Research2;

		public System.Windows.Forms.Label lbl_Research4Cost;

		public System.Windows.Forms.Label lbl_Research4;

		public System.Windows.Forms.Label lbl_Research1Cost;

		public System.Windows.Forms.Label lbl_Research1;

		public Research3()
		{
			InitializeComponent();
		}

		/// <summary>
		/// nr is the zero-based category, 0 to 7, and SpNr is one-based, so player 1 reads TR[0].
		/// The items are marked only when the tribe is Creative, its upgrade for nr is 0, or nr is
		/// 4 with an upgrade of 1. For example, nr 4 with Upgrades[4] = 1 passes, but nr 3 with
		/// Upgrades[3] = 1 returns early.
		/// </summary>
		public void lst_Research_SelectedIndexChanged(int nr, object sender, EventArgs e)
		{
			// Reassigned on every call so later handlers work with the current owner chain.
			cg = (ClientGUI1)Owner.Owner;
			ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)cg.TR[cg.SpNr - 1];
			cg.PlayMOOSound();
			if (!(tribe.Creative || tribe.Upgrades[nr] == 0 || (tribe.Upgrades[nr] == 1 && nr == 4)))
			{
				return;
			}
			// The loop reads items 0 to 2 directly, so the sender must hold at least three items;
			// InitializeComponent gives each list exactly three.
			ListView listView = (ListView)sender;
			for (int i = 0; i < 3; i++)
			{
				ListViewItem listViewItem = listView.Items[i];
				// The StartsWith check keeps the mark idempotent, so selecting twice still gives
				// "+A" and not "++A".
				if (!listViewItem.Text.StartsWith("+"))
				{
					listViewItem.Text = "+" + listViewItem.Text;
				}
			}
		}

		/// <summary>
		/// Each of the eight wrappers passes its list number minus one. UpdateResearchBar runs
		/// after the shared handler even when that handler returned early.
		/// </summary>
		private void lst_Research1_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(0, sender, e);
			cg.UpdateResearchBar();
		}

		private void lst_Research2_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(1, sender, e);
			cg.UpdateResearchBar();
		}

		private void lst_Research3_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(2, sender, e);
			cg.UpdateResearchBar();
		}

		private void lst_Research4_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(3, sender, e);
			cg.UpdateResearchBar();
		}

		private void lst_Research5_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(4, sender, e);
			cg.UpdateResearchBar();
		}

		private void lst_Research6_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(5, sender, e);
			cg.UpdateResearchBar();
		}

		private void lst_Research7_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(6, sender, e);
			cg.UpdateResearchBar();
		}

		private void lst_Research8_SelectedIndexChanged(object sender, EventArgs e)
		{
			cg = (ClientGUI1)Owner.Owner;
			lst_Research_SelectedIndexChanged(7, sender, e);
			cg.UpdateResearchBar();
		}

		/// <summary>
		/// Acts only when an item is selected; num is that item's position, 0 to 2. With SpNr 2, nr
		/// 4 and num 1, the queued order is "PeonResearch2;4;1". A double click skips the order but
		/// still records the round and hides the form.
		/// </summary>
		private void lst_Research_Click(int nr, object sender, EventArgs e, bool bdblclk)
		{
			ListView listView = (ListView)sender;
			if (listView.SelectedItems.Count > 0)
			{
				int num = listView.SelectedItems[0].Index;
				cg.PlayMOOSoundAction();
				if (!bdblclk)
				{
					cg.AddOrder("PeonResearch" + cg.SpNr + ";" + nr + ";" + num);
				}
				// Set on both the click and the double-click paths, before the form hides.
				cg.AssistantRound = cg.Round;
				Hide();
			}
		}

		/// <summary>
		/// Double-click wrappers pass bdblclk true, so no order is queued. List 5 maps to 4 and
		/// list 6 to 5, regardless of the order in which the methods appear.
		/// </summary>
		private void lst_Research1_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(0, sender, e, bdblclk: true);
		}

		private void lst_Research2_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(1, sender, e, bdblclk: true);
		}

		private void lst_Research3_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(2, sender, e, bdblclk: true);
		}

		private void lst_Research4_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(3, sender, e, bdblclk: true);
		}

		private void lst_Research6_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(5, sender, e, bdblclk: true);
		}

		private void lst_Research5_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(4, sender, e, bdblclk: true);
		}

		private void lst_Research7_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(6, sender, e, bdblclk: true);
		}

		private void lst_Research8_DoubleClick(object sender, EventArgs e)
		{
			lst_Research_Click(7, sender, e, bdblclk: true);
		}

		/// <summary>
		/// Forwarded unchanged to the handler of the same name on ClientGUI1.
		/// </summary>
		private void lst_Research1_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research1_MouseLeave(sender, e);
		}

		private void lst_Research2_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research2_MouseLeave(sender, e);
		}

		private void lst_Research3_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research3_MouseLeave(sender, e);
		}

		private void lst_Research4_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research4_MouseLeave(sender, e);
		}

		private void lst_Research5_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research5_MouseLeave(sender, e);
		}

		private void lst_Research6_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research6_MouseLeave(sender, e);
		}

		private void lst_Research7_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research7_MouseLeave(sender, e);
		}

		private void lst_Research8_MouseLeave(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).lst_Research8_MouseLeave(sender, e);
		}

		/// <summary>
		/// Single-click wrappers pass bdblclk false, which queues the order for the selected item.
		/// </summary>
		private void lst_Research1_Click(object sender, EventArgs e)
		{
			lst_Research_Click(0, sender, e, bdblclk: false);
		}

		private void lst_Research2_Click(object sender, EventArgs e)
		{
			lst_Research_Click(1, sender, e, bdblclk: false);
		}

		private void lst_Research3_Click(object sender, EventArgs e)
		{
			lst_Research_Click(2, sender, e, bdblclk: false);
		}

		private void lst_Research4_Click(object sender, EventArgs e)
		{
			lst_Research_Click(3, sender, e, bdblclk: false);
		}

		private void lst_Research5_Click(object sender, EventArgs e)
		{
			lst_Research_Click(4, sender, e, bdblclk: false);
		}

		private void lst_Research6_Click(object sender, EventArgs e)
		{
			lst_Research_Click(5, sender, e, bdblclk: false);
		}

		private void lst_Research7_Click(object sender, EventArgs e)
		{
			lst_Research_Click(6, sender, e, bdblclk: false);
		}

		private void lst_Research8_Click(object sender, EventArgs e)
		{
			lst_Research_Click(7, sender, e, bdblclk: false);
		}

		/// <summary>
		/// Opens Research2 for category 0 with this form as its owner. Its height matches r3, and
		/// its left edge is r3.Left - 300, so its 300-pixel width ends at r3's left edge; with
		/// r3.Left at 800 it starts at 500. The labels begin hidden, so this runs only once they
		/// are made visible.
		/// </summary>
		private void lbl_Research1_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(0, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		private void lbl_Research2_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(1, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		private void lbl_Research3_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(2, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		private void lbl_Research4_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(3, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		private void lbl_Research5_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(4, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		private void lbl_Research6_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(5, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		private void lbl_Research7_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(6, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		private void lbl_Research8_Click(object sender, EventArgs e)
		{
			new Research2
			{
				Owner = this,
				Width = 300,
				Height = ((ClientGUI1)Owner.Owner).r3.Height
			}.ShowCategory(7, ((ClientGUI1)Owner.Owner).r3.Left - 300, ((ClientGUI1)Owner.Owner).r3.Top);
		}

		/// <summary>
		/// Disposes the designer container only when called with disposing true, then defers to the
		/// base form.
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
		/// Builds eight identical groups of a cost label, a hidden underlined category label, and a
		/// list in tile view. Each list's 48-pixel height holds its three 14-pixel tiles without
		/// scrolling, and each list wires the SelectedIndexChanged, Click, DoubleClick and
		/// MouseLeave handlers above. The form has no border or control box, is placed manually,
		/// and shows a background image.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl_Research1Cost = new System.Windows.Forms.Label();
			this.lbl_Research1 = new System.Windows.Forms.Label();
			this.lst_Research1 = new System.Windows.Forms.ListView();
			this.lbl_Research2Cost = new System.Windows.Forms.Label();
			this.lbl_Research2 = new System.Windows.Forms.Label();
			this.lst_Research2 = new System.Windows.Forms.ListView();
			this.lbl_Research3Cost = new System.Windows.Forms.Label();
			this.lbl_Research3 = new System.Windows.Forms.Label();
			this.lst_Research3 = new System.Windows.Forms.ListView();
			this.lbl_Research4Cost = new System.Windows.Forms.Label();
			this.lbl_Research4 = new System.Windows.Forms.Label();
			this.lst_Research4 = new System.Windows.Forms.ListView();
			this.lbl_Research5Cost = new System.Windows.Forms.Label();
			this.lbl_Research5 = new System.Windows.Forms.Label();
			this.lst_Research5 = new System.Windows.Forms.ListView();
			this.lbl_Research6Cost = new System.Windows.Forms.Label();
			this.lbl_Research6 = new System.Windows.Forms.Label();
			this.lst_Research6 = new System.Windows.Forms.ListView();
			this.lbl_Research7Cost = new System.Windows.Forms.Label();
			this.lbl_Research7 = new System.Windows.Forms.Label();
			this.lst_Research7 = new System.Windows.Forms.ListView();
			this.lbl_Research8Cost = new System.Windows.Forms.Label();
			this.lbl_Research8 = new System.Windows.Forms.Label();
			this.lst_Research8 = new System.Windows.Forms.ListView();
			base.SuspendLayout();
			this.lbl_Research1Cost.AutoSize = true;
			this.lbl_Research1Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research1Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research1Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research1Cost.Location = new System.Drawing.Point(177, 30);
			this.lbl_Research1Cost.Name = "lbl_Research1Cost";
			this.lbl_Research1Cost.Size = new System.Drawing.Size(48, 16);
			this.lbl_Research1Cost.TabIndex = 34;
			this.lbl_Research1Cost.Text = "25000";
			this.lbl_Research1Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research1.AutoSize = true;
			this.lbl_Research1.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research1.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research1.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research1.Location = new System.Drawing.Point(27, 88);
			this.lbl_Research1.Name = "lbl_Research1";
			this.lbl_Research1.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research1.TabIndex = 33;
			this.lbl_Research1.Text = "Construction";
			this.lbl_Research1.Visible = false;
			this.lbl_Research1.Click += new System.EventHandler(lbl_Research1_Click);
			this.lst_Research1.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research1.BackColor = System.Drawing.Color.Black;
			this.lst_Research1.BackgroundImageTiled = true;
			this.lst_Research1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research1.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research1.ForeColor = System.Drawing.Color.Green;
			this.lst_Research1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research1.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research1.Location = new System.Drawing.Point(13, 50);
			this.lst_Research1.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research1.MultiSelect = false;
			this.lst_Research1.Name = "lst_Research1";
			this.lst_Research1.Scrollable = false;
			this.lst_Research1.ShowItemToolTips = true;
			this.lst_Research1.Size = new System.Drawing.Size(224, 48);
			this.lst_Research1.TabIndex = 35;
			this.lst_Research1.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research1.UseCompatibleStateImageBehavior = false;
			this.lst_Research1.View = System.Windows.Forms.View.Tile;
			this.lst_Research1.SelectedIndexChanged += new System.EventHandler(lst_Research1_SelectedIndexChanged);
			this.lst_Research1.DoubleClick += new System.EventHandler(lst_Research1_DoubleClick);
			this.lst_Research1.Click += new System.EventHandler(lst_Research1_Click);
			this.lst_Research1.MouseLeave += new System.EventHandler(lst_Research1_MouseLeave);
			this.lbl_Research2Cost.AutoSize = true;
			this.lbl_Research2Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research2Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research2Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research2Cost.Location = new System.Drawing.Point(177, 100);
			this.lbl_Research2Cost.Name = "lbl_Research2Cost";
			this.lbl_Research2Cost.Size = new System.Drawing.Size(24, 16);
			this.lbl_Research2Cost.TabIndex = 34;
			this.lbl_Research2Cost.Text = "80";
			this.lbl_Research2Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research2.AutoSize = true;
			this.lbl_Research2.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research2.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research2.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research2.Location = new System.Drawing.Point(27, 158);
			this.lbl_Research2.Name = "lbl_Research2";
			this.lbl_Research2.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research2.TabIndex = 33;
			this.lbl_Research2.Text = "Construction";
			this.lbl_Research2.Visible = false;
			this.lbl_Research2.Click += new System.EventHandler(lbl_Research2_Click);
			this.lst_Research2.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research2.BackColor = System.Drawing.Color.Black;
			this.lst_Research2.BackgroundImageTiled = true;
			this.lst_Research2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research2.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research2.ForeColor = System.Drawing.Color.Green;
			this.lst_Research2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research2.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research2.Location = new System.Drawing.Point(13, 121);
			this.lst_Research2.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research2.MultiSelect = false;
			this.lst_Research2.Name = "lst_Research2";
			this.lst_Research2.Scrollable = false;
			this.lst_Research2.ShowItemToolTips = true;
			this.lst_Research2.Size = new System.Drawing.Size(224, 48);
			this.lst_Research2.TabIndex = 32;
			this.lst_Research2.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research2.UseCompatibleStateImageBehavior = false;
			this.lst_Research2.View = System.Windows.Forms.View.Tile;
			this.lst_Research2.SelectedIndexChanged += new System.EventHandler(lst_Research2_SelectedIndexChanged);
			this.lst_Research2.DoubleClick += new System.EventHandler(lst_Research2_DoubleClick);
			this.lst_Research2.Click += new System.EventHandler(lst_Research2_Click);
			this.lst_Research2.MouseLeave += new System.EventHandler(lst_Research2_MouseLeave);
			this.lbl_Research3Cost.AutoSize = true;
			this.lbl_Research3Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research3Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research3Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research3Cost.Location = new System.Drawing.Point(177, 172);
			this.lbl_Research3Cost.Name = "lbl_Research3Cost";
			this.lbl_Research3Cost.Size = new System.Drawing.Size(24, 16);
			this.lbl_Research3Cost.TabIndex = 34;
			this.lbl_Research3Cost.Text = "80";
			this.lbl_Research3Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research3.AutoSize = true;
			this.lbl_Research3.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research3.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research3.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research3.Location = new System.Drawing.Point(27, 230);
			this.lbl_Research3.Name = "lbl_Research3";
			this.lbl_Research3.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research3.TabIndex = 33;
			this.lbl_Research3.Text = "Construction";
			this.lbl_Research3.Visible = false;
			this.lbl_Research3.Click += new System.EventHandler(lbl_Research3_Click);
			this.lst_Research3.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research3.BackColor = System.Drawing.Color.Black;
			this.lst_Research3.BackgroundImageTiled = true;
			this.lst_Research3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research3.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research3.ForeColor = System.Drawing.Color.Green;
			this.lst_Research3.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research3.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research3.Location = new System.Drawing.Point(13, 192);
			this.lst_Research3.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research3.MultiSelect = false;
			this.lst_Research3.Name = "lst_Research3";
			this.lst_Research3.Scrollable = false;
			this.lst_Research3.ShowItemToolTips = true;
			this.lst_Research3.Size = new System.Drawing.Size(224, 48);
			this.lst_Research3.TabIndex = 32;
			this.lst_Research3.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research3.UseCompatibleStateImageBehavior = false;
			this.lst_Research3.View = System.Windows.Forms.View.Tile;
			this.lst_Research3.SelectedIndexChanged += new System.EventHandler(lst_Research3_SelectedIndexChanged);
			this.lst_Research3.DoubleClick += new System.EventHandler(lst_Research3_DoubleClick);
			this.lst_Research3.Click += new System.EventHandler(lst_Research3_Click);
			this.lst_Research3.MouseLeave += new System.EventHandler(lst_Research3_MouseLeave);
			this.lbl_Research4Cost.AutoSize = true;
			this.lbl_Research4Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research4Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research4Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research4Cost.Location = new System.Drawing.Point(177, 245);
			this.lbl_Research4Cost.Name = "lbl_Research4Cost";
			this.lbl_Research4Cost.Size = new System.Drawing.Size(24, 16);
			this.lbl_Research4Cost.TabIndex = 37;
			this.lbl_Research4Cost.Text = "80";
			this.lbl_Research4Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research4.AutoSize = true;
			this.lbl_Research4.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research4.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research4.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research4.Location = new System.Drawing.Point(27, 299);
			this.lbl_Research4.Name = "lbl_Research4";
			this.lbl_Research4.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research4.TabIndex = 36;
			this.lbl_Research4.Text = "Construction";
			this.lbl_Research4.Visible = false;
			this.lbl_Research4.Click += new System.EventHandler(lbl_Research4_Click);
			this.lst_Research4.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research4.BackColor = System.Drawing.Color.Black;
			this.lst_Research4.BackgroundImageTiled = true;
			this.lst_Research4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research4.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research4.ForeColor = System.Drawing.Color.Green;
			this.lst_Research4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research4.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research4.Location = new System.Drawing.Point(13, 264);
			this.lst_Research4.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research4.MultiSelect = false;
			this.lst_Research4.Name = "lst_Research4";
			this.lst_Research4.Scrollable = false;
			this.lst_Research4.ShowItemToolTips = true;
			this.lst_Research4.Size = new System.Drawing.Size(224, 48);
			this.lst_Research4.TabIndex = 38;
			this.lst_Research4.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research4.UseCompatibleStateImageBehavior = false;
			this.lst_Research4.View = System.Windows.Forms.View.Tile;
			this.lst_Research4.SelectedIndexChanged += new System.EventHandler(lst_Research4_SelectedIndexChanged);
			this.lst_Research4.DoubleClick += new System.EventHandler(lst_Research4_DoubleClick);
			this.lst_Research4.Click += new System.EventHandler(lst_Research4_Click);
			this.lst_Research4.MouseLeave += new System.EventHandler(lst_Research4_MouseLeave);
			this.lbl_Research5Cost.AutoSize = true;
			this.lbl_Research5Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research5Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research5Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research5Cost.Location = new System.Drawing.Point(177, 317);
			this.lbl_Research5Cost.Name = "lbl_Research5Cost";
			this.lbl_Research5Cost.Size = new System.Drawing.Size(24, 16);
			this.lbl_Research5Cost.TabIndex = 34;
			this.lbl_Research5Cost.Text = "80";
			this.lbl_Research5Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research5.AutoSize = true;
			this.lbl_Research5.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research5.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research5.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research5.Location = new System.Drawing.Point(27, 375);
			this.lbl_Research5.Name = "lbl_Research5";
			this.lbl_Research5.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research5.TabIndex = 33;
			this.lbl_Research5.Text = "Construction";
			this.lbl_Research5.Visible = false;
			this.lbl_Research5.Click += new System.EventHandler(lbl_Research5_Click);
			this.lst_Research5.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research5.BackColor = System.Drawing.Color.Black;
			this.lst_Research5.BackgroundImageTiled = true;
			this.lst_Research5.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research5.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research5.ForeColor = System.Drawing.Color.Green;
			this.lst_Research5.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research5.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research5.Location = new System.Drawing.Point(13, 336);
			this.lst_Research5.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research5.MultiSelect = false;
			this.lst_Research5.Name = "lst_Research5";
			this.lst_Research5.Scrollable = false;
			this.lst_Research5.ShowItemToolTips = true;
			this.lst_Research5.Size = new System.Drawing.Size(224, 48);
			this.lst_Research5.TabIndex = 32;
			this.lst_Research5.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research5.UseCompatibleStateImageBehavior = false;
			this.lst_Research5.View = System.Windows.Forms.View.Tile;
			this.lst_Research5.SelectedIndexChanged += new System.EventHandler(lst_Research5_SelectedIndexChanged);
			this.lst_Research5.DoubleClick += new System.EventHandler(lst_Research5_DoubleClick);
			this.lst_Research5.Click += new System.EventHandler(lst_Research5_Click);
			this.lst_Research5.MouseLeave += new System.EventHandler(lst_Research5_MouseLeave);
			this.lbl_Research6Cost.AutoSize = true;
			this.lbl_Research6Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research6Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research6Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research6Cost.Location = new System.Drawing.Point(177, 386);
			this.lbl_Research6Cost.Name = "lbl_Research6Cost";
			this.lbl_Research6Cost.Size = new System.Drawing.Size(24, 16);
			this.lbl_Research6Cost.TabIndex = 34;
			this.lbl_Research6Cost.Text = "80";
			this.lbl_Research6Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research6.AutoSize = true;
			this.lbl_Research6.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research6.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research6.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research6.Location = new System.Drawing.Point(27, 444);
			this.lbl_Research6.Name = "lbl_Research6";
			this.lbl_Research6.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research6.TabIndex = 33;
			this.lbl_Research6.Text = "Construction";
			this.lbl_Research6.Visible = false;
			this.lbl_Research6.Click += new System.EventHandler(lbl_Research6_Click);
			this.lst_Research6.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research6.BackColor = System.Drawing.Color.Black;
			this.lst_Research6.BackgroundImageTiled = true;
			this.lst_Research6.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research6.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research6.ForeColor = System.Drawing.Color.Green;
			this.lst_Research6.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research6.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research6.Location = new System.Drawing.Point(13, 408);
			this.lst_Research6.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research6.MultiSelect = false;
			this.lst_Research6.Name = "lst_Research6";
			this.lst_Research6.Scrollable = false;
			this.lst_Research6.ShowItemToolTips = true;
			this.lst_Research6.Size = new System.Drawing.Size(224, 48);
			this.lst_Research6.TabIndex = 32;
			this.lst_Research6.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research6.UseCompatibleStateImageBehavior = false;
			this.lst_Research6.View = System.Windows.Forms.View.Tile;
			this.lst_Research6.SelectedIndexChanged += new System.EventHandler(lst_Research6_SelectedIndexChanged);
			this.lst_Research6.DoubleClick += new System.EventHandler(lst_Research6_DoubleClick);
			this.lst_Research6.Click += new System.EventHandler(lst_Research6_Click);
			this.lst_Research6.MouseLeave += new System.EventHandler(lst_Research6_MouseLeave);
			this.lbl_Research7Cost.AutoSize = true;
			this.lbl_Research7Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research7Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research7Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research7Cost.Location = new System.Drawing.Point(177, 458);
			this.lbl_Research7Cost.Name = "lbl_Research7Cost";
			this.lbl_Research7Cost.Size = new System.Drawing.Size(24, 16);
			this.lbl_Research7Cost.TabIndex = 34;
			this.lbl_Research7Cost.Text = "80";
			this.lbl_Research7Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research7.AutoSize = true;
			this.lbl_Research7.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research7.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research7.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research7.Location = new System.Drawing.Point(27, 516);
			this.lbl_Research7.Name = "lbl_Research7";
			this.lbl_Research7.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research7.TabIndex = 33;
			this.lbl_Research7.Text = "Construction";
			this.lbl_Research7.Visible = false;
			this.lbl_Research7.Click += new System.EventHandler(lbl_Research7_Click);
			this.lst_Research7.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research7.BackColor = System.Drawing.Color.Black;
			this.lst_Research7.BackgroundImageTiled = true;
			this.lst_Research7.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research7.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research7.ForeColor = System.Drawing.Color.Green;
			this.lst_Research7.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research7.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research7.Location = new System.Drawing.Point(13, 478);
			this.lst_Research7.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research7.MultiSelect = false;
			this.lst_Research7.Name = "lst_Research7";
			this.lst_Research7.Scrollable = false;
			this.lst_Research7.ShowItemToolTips = true;
			this.lst_Research7.Size = new System.Drawing.Size(224, 48);
			this.lst_Research7.TabIndex = 32;
			this.lst_Research7.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research7.UseCompatibleStateImageBehavior = false;
			this.lst_Research7.View = System.Windows.Forms.View.Tile;
			this.lst_Research7.SelectedIndexChanged += new System.EventHandler(lst_Research7_SelectedIndexChanged);
			this.lst_Research7.DoubleClick += new System.EventHandler(lst_Research7_DoubleClick);
			this.lst_Research7.Click += new System.EventHandler(lst_Research7_Click);
			this.lst_Research7.MouseLeave += new System.EventHandler(lst_Research7_MouseLeave);
			this.lbl_Research8Cost.AutoSize = true;
			this.lbl_Research8Cost.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research8Cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research8Cost.ForeColor = System.Drawing.Color.DarkOrange;
			this.lbl_Research8Cost.Location = new System.Drawing.Point(177, 528);
			this.lbl_Research8Cost.Name = "lbl_Research8Cost";
			this.lbl_Research8Cost.Size = new System.Drawing.Size(24, 16);
			this.lbl_Research8Cost.TabIndex = 34;
			this.lbl_Research8Cost.Text = "80";
			this.lbl_Research8Cost.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbl_Research8.AutoSize = true;
			this.lbl_Research8.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Research8.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_Research8.ForeColor = System.Drawing.Color.Transparent;
			this.lbl_Research8.Location = new System.Drawing.Point(27, 586);
			this.lbl_Research8.Name = "lbl_Research8";
			this.lbl_Research8.Size = new System.Drawing.Size(105, 10);
			this.lbl_Research8.TabIndex = 33;
			this.lbl_Research8.Text = "Construction";
			this.lbl_Research8.Visible = false;
			this.lbl_Research8.Click += new System.EventHandler(lbl_Research8_Click);
			this.lst_Research8.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_Research8.BackColor = System.Drawing.Color.Black;
			this.lst_Research8.BackgroundImageTiled = true;
			this.lst_Research8.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Research8.Font = new System.Drawing.Font("Alien Encounters", 9.749999f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lst_Research8.ForeColor = System.Drawing.Color.Green;
			this.lst_Research8.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_Research8.Items.AddRange(new System.Windows.Forms.ListViewItem[3]
			{
				new System.Windows.Forms.ListViewItem(new string[1]
				{
					"A"
				}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Black, null),
				new System.Windows.Forms.ListViewItem("B"),
				new System.Windows.Forms.ListViewItem("C")
			});
			this.lst_Research8.Location = new System.Drawing.Point(14, 550);
			this.lst_Research8.Margin = new System.Windows.Forms.Padding(0);
			this.lst_Research8.MultiSelect = false;
			this.lst_Research8.Name = "lst_Research8";
			this.lst_Research8.Scrollable = false;
			this.lst_Research8.ShowItemToolTips = true;
			this.lst_Research8.Size = new System.Drawing.Size(224, 48);
			this.lst_Research8.TabIndex = 32;
			this.lst_Research8.TileSize = new System.Drawing.Size(1000, 14);
			this.lst_Research8.UseCompatibleStateImageBehavior = false;
			this.lst_Research8.View = System.Windows.Forms.View.Tile;
			this.lst_Research8.SelectedIndexChanged += new System.EventHandler(lst_Research8_SelectedIndexChanged);
			this.lst_Research8.DoubleClick += new System.EventHandler(lst_Research8_DoubleClick);
			this.lst_Research8.Click += new System.EventHandler(lst_Research8_Click);
			this.lst_Research8.MouseLeave += new System.EventHandler(lst_Research8_MouseLeave);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Tribes.Properties.Resources.research24e;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			base.ClientSize = new System.Drawing.Size(248, 611);
			base.ControlBox = false;
			base.Controls.Add(this.lbl_Research8);
			base.Controls.Add(this.lbl_Research7);
			base.Controls.Add(this.lbl_Research6);
			base.Controls.Add(this.lbl_Research5);
			base.Controls.Add(this.lbl_Research4);
			base.Controls.Add(this.lbl_Research3);
			base.Controls.Add(this.lbl_Research2);
			base.Controls.Add(this.lbl_Research1);
			base.Controls.Add(this.lbl_Research6Cost);
			base.Controls.Add(this.lbl_Research5Cost);
			base.Controls.Add(this.lbl_Research4Cost);
			base.Controls.Add(this.lbl_Research3Cost);
			base.Controls.Add(this.lbl_Research2Cost);
			base.Controls.Add(this.lbl_Research1Cost);
			base.Controls.Add(this.lbl_Research7Cost);
			base.Controls.Add(this.lbl_Research8Cost);
			base.Controls.Add(this.lst_Research1);
			base.Controls.Add(this.lst_Research8);
			base.Controls.Add(this.lst_Research7);
			base.Controls.Add(this.lst_Research6);
			base.Controls.Add(this.lst_Research5);
			base.Controls.Add(this.lst_Research4);
			base.Controls.Add(this.lst_Research3);
			base.Controls.Add(this.lst_Research2);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "Research3";
			base.Opacity = 0.7;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
