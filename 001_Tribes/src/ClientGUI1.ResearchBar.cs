/*
 * Fills and refreshes the research panel `r3` for the local player's tribe `TR[SpNr-1]`. The panel
 * has eight fields, one per research category. Each field has a title label, a cost label and a
 * three-item list of the topics still open at the tribe's current level in that category.
 * `ShowResearchBar3` shows the panel and repaints every field. `UpdateResearchBar3` repaints only
 * when the tribe's current category, slot or that category's level differs from the values cached
 * in `oldcat`, `oldsubcat` and `oldlvl`. Most list selection handlers play a sound and then go
 * through `UpdateResearchBar`; three of them add "+" prefixes that their `MouseLeave` handlers
 * remove again under matching level tests.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows `r3` and rebuilds all eight fields in full, with no cache check. Slots at or
		/// beyond the tribe's slot limit get empty text, so this pass also clears slots that
		/// `UpdateResearchBar3` leaves untouched.
		/// </summary>
		private void ShowResearchBar3()
		{
			// `Update` forces the newly shown panel to paint at once, before the text and colours
			// below are filled in.
			r3.Show();
			r3.Update();

			// Keeps the previous list mode in `OldListMode`, unless the current mode is 5. That
			// way the value saved before mode 5 is not overwritten while mode 5 is active.
			if (ListMode != 5) OldListMode = ListMode;
			// Clears `bResearchUpdate`, because this call repaints every field.
			bResearchUpdate = false;
			// `SpNr` is one-based while `TR` is indexed from zero, so player 1 reads `TR[0]`.
			Tribe t = (Tribe)TR[SpNr-1];
			// `ResearchTitel` and `Research` are indexed category first, then level, while
			// `ResearchCost` is indexed level first, then category. The title and cost of field 1
			// both come from category 0 at the tribe's level `Upgrades[0]`.
			r3.lbl_Research1.Text = ResearchTitel[0,t.Upgrades[0]];
			r3.lbl_Research1Cost.Text = "" + ResearchCost[t.Upgrades[0],0];
			int x = 0;
			// `j` is the number of topic slots shown per field: 3 normally and 1 for an
			// `Uncreative` tribe. For an uncreative tribe, slots 1 and 2 fall to the else branch
			// and are blanked.
			int j = 3;
			if (t.Uncreative) j = 1;

			for (x = 0; x < 3; x++)
			{
				// A slot is filled only if its topic is not yet researched at the current level
				// and it lies below the slot limit. Otherwise its text is emptied, but its colour
				// and tooltip keep their old values.
				if (!t.Researched[0,t.Upgrades[0],x] && x < j)
				{
					// The topic the tribe is researching now, matched by category 0 and slot `x`,
					// is drawn in red.
					if (t.ResearchCategory == 0 && t.SubResearchCategory == x) {
						r3.lst_Research1.Items[x].ForeColor = Color.Red;
					} else {
						// Every other open topic is coloured by `GetResearchColor`. It receives
						// the research still missing, which is cost minus bonus minus points
						// gathered, plus the per-turn rate `ResearchNow`. For example, cost 200,
						// bonus 20 and research 50 pass 130.
						r3.lst_Research1.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[0],0] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					// The item text comes from `Research` and the tooltip from `ResearchInfo`,
					// both at category 0, the current level and slot `x`.
					r3.lst_Research1.Items[x].Text = Research[0,t.Upgrades[0],x];
					r3.lst_Research1.Items[x].ToolTipText = ResearchInfo[0,t.Upgrades[0],x];
				}
				else
				{
					r3.lst_Research1.Items[x].Text = "";
				}
			}

			// Fields 2 to 8 repeat the pattern of field 1, each for category 1 to 7 and its own
			// list control.
			r3.lbl_Research2.Text = ResearchTitel[1,t.Upgrades[1]];
			r3.lbl_Research2Cost.Text = "" + ResearchCost[t.Upgrades[1],1];
			for (x = 0; x < 3; x++)
			{
				if (!t.Researched[1,t.Upgrades[1],x] && x < j)
				{
					if (t.ResearchCategory == 1 && t.SubResearchCategory == x) {
						r3.lst_Research2.Items[x].ForeColor = Color.Red;
					} else {
						r3.lst_Research2.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[1],1] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					r3.lst_Research2.Items[x].Text = Research[1,t.Upgrades[1],x];
					r3.lst_Research2.Items[x].ToolTipText = ResearchInfo[1,t.Upgrades[1],x];
				}
				else
				{
					r3.lst_Research2.Items[x].Text = "";
				}
			}

			r3.lbl_Research3.Text = ResearchTitel[2,t.Upgrades[2]];
			r3.lbl_Research3Cost.Text = "" + ResearchCost[t.Upgrades[2],2];
			for (x = 0; x < 3; x++)
			{
				if (!t.Researched[2,t.Upgrades[2],x] && x < j)
				{
					if (t.ResearchCategory == 2 && t.SubResearchCategory == x) {
						r3.lst_Research3.Items[x].ForeColor = Color.Red;
					} else {
						r3.lst_Research3.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[2],2] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					r3.lst_Research3.Items[x].Text = Research[2,t.Upgrades[2],x];
					r3.lst_Research3.Items[x].ToolTipText = ResearchInfo[2,t.Upgrades[2],x];
				}
				else
				{
					r3.lst_Research3.Items[x].Text = "";
				}
			}

			r3.lbl_Research4.Text = ResearchTitel[3,t.Upgrades[3]];
			r3.lbl_Research4Cost.Text = "" + ResearchCost[t.Upgrades[3],3];
			for (x = 0; x < 3; x++)
			{
				if (!t.Researched[3,t.Upgrades[3],x] && x < j)
				{
					if (t.ResearchCategory == 3 && t.SubResearchCategory == x) {
						r3.lst_Research4.Items[x].ForeColor = Color.Red;
					} else {
						r3.lst_Research4.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[3],3] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					r3.lst_Research4.Items[x].Text = Research[3,t.Upgrades[3],x];
					r3.lst_Research4.Items[x].ToolTipText = ResearchInfo[3,t.Upgrades[3],x];
				}
				else
				{
					r3.lst_Research4.Items[x].Text = "";
				}
			}

			r3.lbl_Research5.Text = ResearchTitel[4,t.Upgrades[4]];
			r3.lbl_Research5Cost.Text = "" + ResearchCost[t.Upgrades[4],4];
			for (x = 0; x < 3; x++)
			{
				if (!t.Researched[4,t.Upgrades[4],x] && x < j)
				{
					if (t.ResearchCategory == 4 && t.SubResearchCategory == x) {
						r3.lst_Research5.Items[x].ForeColor = Color.Red;
					} else {
						r3.lst_Research5.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[4],4] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					r3.lst_Research5.Items[x].Text = Research[4,t.Upgrades[4],x];
					r3.lst_Research5.Items[x].ToolTipText = ResearchInfo[4,t.Upgrades[4],x];
				}
				else
				{
					r3.lst_Research5.Items[x].Text = "";
				}
			}

			r3.lbl_Research6.Text = ResearchTitel[5,t.Upgrades[5]];
			r3.lbl_Research6Cost.Text = "" + ResearchCost[t.Upgrades[5],5];
			for (x = 0; x < 3; x++)
			{
				if (!t.Researched[5,t.Upgrades[5],x] && x < j)
				{
					if (t.ResearchCategory == 5 && t.SubResearchCategory == x) {
						r3.lst_Research6.Items[x].ForeColor = Color.Red;
					} else {
						r3.lst_Research6.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[5],5] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					// Category 5 at level 4 is handled on its own. Only slot 0 is used, and its
					// label and tooltip depend on `t.Government` instead of the `Research` tables.
					if (t.Upgrades[5] == 4)
					{
						if (x == 0)
						{
							// `Government` values 0 to 3 map to Confederation, Imperium,
							// Federation and Galactic Unification. There is no default case, so
							// any other value leaves the text and tooltip of slot 0 unchanged from
							// the last paint. Each tooltip is the name, three spaces, the level-4
							// cost, a newline and then the description.
							switch (t.Government)
							{
								case 0:
									r3.lst_Research6.Items[x].Text = "Confederation";
									r3.lst_Research6.Items[x].ToolTipText = "Confederation" + "   " +
										ResearchCost[t.Upgrades[5],5] +
										"\n" + "An advanced form of feudal government on a galactic scale. Eliminates automatic assimilation into enemy empires and reduces cost of building ships to 1/3 normal costs.";
									break;
								case 1:
									r3.lst_Research6.Items[x].Text = "Imperium";
									r3.lst_Research6.Items[x].ToolTipText = "Imperium" + "   " +
										ResearchCost[t.Upgrades[5],5] +
										"\n" + "Advanced form of dictatorship. Total command points generated are increased by +50% and all defensive spy rolls are at +20.";
									break;
								case 2:
									r3.lst_Research6.Items[x].Text = "Federation";
									r3.lst_Research6.Items[x].ToolTipText = "Federation" + "   " +
										ResearchCost[t.Upgrades[5],5] +
										"\n" + "Advanced form of democracy. The research and income bonus is increased to 75%";
									break;
								case 3:
									r3.lst_Research6.Items[x].Text = "Galactic Unification";
									r3.lst_Research6.Items[x].ToolTipText = "Galactic Unification" + "   " +
										ResearchCost[t.Upgrades[5],5] +
										"\n" + "Connects all beings within the race in a collective consciousness, alowing each to act in total harmony. Farmers and worker production is increased by +100%. Only races that began with unification can research it.";
									break;
							}
						}
						else
						{
							// At that level, slots 1 and 2 of field 6 are always blanked, whatever
							// their `Researched` flags are.
							r3.lst_Research6.Items[x].Text = "";
						}
					}
					else
					{
						r3.lst_Research6.Items[x].Text = Research[5,t.Upgrades[5],x];
						r3.lst_Research6.Items[x].ToolTipText = ResearchInfo[5,t.Upgrades[5],x];
					}
				}
				else
				{
					r3.lst_Research6.Items[x].Text = "";
				}
			}

			r3.lbl_Research7.Text = ResearchTitel[6,t.Upgrades[6]];
			r3.lbl_Research7Cost.Text = "" + ResearchCost[t.Upgrades[6],6];
			for (x = 0; x < 3; x++)
			{
				if (!t.Researched[6,t.Upgrades[6],x] && x < j)
				{
					if (t.ResearchCategory == 6 && t.SubResearchCategory == x) {
						r3.lst_Research7.Items[x].ForeColor = Color.Red;
					} else {
						r3.lst_Research7.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[6],6] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					r3.lst_Research7.Items[x].Text = Research[6,t.Upgrades[6],x];
					r3.lst_Research7.Items[x].ToolTipText = ResearchInfo[6,t.Upgrades[6],x];
				}
				else
				{
					r3.lst_Research7.Items[x].Text = "";
				}
			}

			r3.lbl_Research8.Text = ResearchTitel[7,t.Upgrades[7]];
			r3.lbl_Research8Cost.Text = "" + ResearchCost[t.Upgrades[7],7];
			for (x = 0; x < 3; x++)
			{
				if (!t.Researched[7,t.Upgrades[7],x] && x < j)
				{
					if (t.ResearchCategory == 7 && t.SubResearchCategory == x) {
						r3.lst_Research8.Items[x].ForeColor = Color.Red;
					} else {
						r3.lst_Research8.Items[x].ForeColor = GetResearchColor(
							ResearchCost[t.Upgrades[7],7] - t.ResearchBonus - t.Research
						  , t.ResearchNow
						  );
					}

					r3.lst_Research8.Items[x].Text = Research[7,t.Upgrades[7],x];
					r3.lst_Research8.Items[x].ToolTipText = ResearchInfo[7,t.Upgrades[7],x];
				}
				else
				{
					r3.lst_Research8.Items[x].Text = "";
				}
			}
		}

		/// <summary>
		/// Public entry point that the selection handlers use. It forwards to `UpdateResearchBar3`.
		/// </summary>
		public void UpdateResearchBar()
		{
			UpdateResearchBar3();
		}

		/// <summary>
		/// Cheaper refresh than `ShowResearchBar3`. It does nothing unless the tribe's category,
		/// subcategory or level in that category changed since the last repaint. Changes in other
		/// categories' levels or in `Researched` flags alone do not trigger a repaint here.
		/// </summary>
		public void UpdateResearchBar3()
		{
			Tribe t = (Tribe)TR[SpNr-1];
			// `lvl` stays 0 when no research is selected, meaning category or subcategory is
			// negative. A negative category is never used as an index into `Upgrades`.
			int x = 0,lvl = 0;

			if (t.ResearchCategory >= 0 && t.SubResearchCategory >= 0) {
				lvl = t.Upgrades[t.ResearchCategory];
			}

			// Same slot limit as in `ShowResearchBar3`. Here the loops run only up to `j`, so for
			// an uncreative tribe slots 1 and 2 keep whatever the last full paint left.
			int j = 3;
			if (t.Uncreative) j = 1;

			// Example of the cache test: researching category 2, slot 1, at level 3 caches (2, 1,
			// 3). A later call with the same three values skips the whole repaint, while moving to
			// level 4 repaints every field.
			if (oldcat != t.ResearchCategory || oldsubcat != t.SubResearchCategory || oldlvl != lvl)
			{
				oldcat = t.ResearchCategory;
				oldsubcat = t.SubResearchCategory;
				oldlvl = lvl;

				r3.lbl_Research1.Text = ResearchTitel[0,t.Upgrades[0]];
				r3.lbl_Research1Cost.Text = "" + ResearchCost[t.Upgrades[0],0];
				for (x = 0; x < j; x++)
				{
					int cat2 = 0;
	
					// Researched slots are emptied. Open slots get a red or computed colour and
					// take text and tooltip from `Research` and `ResearchInfo` at `cat2`, which is
					// fixed to this field's category.
					if (!t.Researched[0,t.Upgrades[0],x])
					{
						if (t.ResearchCategory == 0 && t.SubResearchCategory == x) {
							r3.lst_Research1.Items[x].ForeColor = Color.Red;
						} else {
							r3.lst_Research1.Items[x].ForeColor = GetResearchColor(
								ResearchCost[t.Upgrades[0],0] - t.ResearchBonus - t.Research
							  , t.ResearchNow
							  );
						}

						r3.lst_Research1.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
						r3.lst_Research1.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
					}
					else
					{
						r3.lst_Research1.Items[x].Text = "";
					}
				}

				r3.lbl_Research2.Text = ResearchTitel[1,t.Upgrades[1]];
				r3.lbl_Research2Cost.Text = "" + ResearchCost[t.Upgrades[1],1];
				for (x = 0; x < j; x++)
				{
					int cat2 = 1;
		
					if (!t.Researched[1,t.Upgrades[1],x])
					{
						if (t.ResearchCategory == 1 && t.SubResearchCategory == x) {
							r3.lst_Research2.Items[x].ForeColor = Color.Red;
						} else {
							r3.lst_Research2.Items[x].ForeColor = GetResearchColor(
								ResearchCost[t.Upgrades[1],1] - t.ResearchBonus - t.Research
							  , t.ResearchNow
							  );
						}

						r3.lst_Research2.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
						r3.lst_Research2.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
					}
					else
					{
						r3.lst_Research2.Items[x].Text = "";
					}
				}

				r3.lbl_Research3.Text = ResearchTitel[2,t.Upgrades[2]];
				r3.lbl_Research3Cost.Text = "" + ResearchCost[t.Upgrades[2],2];
				for (x = 0; x < j; x++)
				{
					int cat2 = 2;
					
					if (!t.Researched[cat2,t.Upgrades[cat2],x])
					{
						if (t.ResearchCategory == 2 && t.SubResearchCategory == x) {
							r3.lst_Research3.Items[x].ForeColor = Color.Red;
						} else {
							r3.lst_Research3.Items[x].ForeColor = GetResearchColor(
								ResearchCost[t.Upgrades[2],2] - t.ResearchBonus - t.Research
							  , t.ResearchNow
							  );
						}

						r3.lst_Research3.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
						r3.lst_Research3.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
					}
					else
					{
						r3.lst_Research3.Items[x].Text = "";
					}
				}

				r3.lbl_Research4.Text = ResearchTitel[3,t.Upgrades[3]];
				r3.lbl_Research4Cost.Text = "" + ResearchCost[t.Upgrades[3],3];
				for (x = 0; x < j; x++)
				{
					int cat2 = 3;
					
					if (!t.Researched[cat2,t.Upgrades[cat2],x])
					{
						if (t.ResearchCategory == 3 && t.SubResearchCategory == x) {
							r3.lst_Research4.Items[x].ForeColor = Color.Red;
						} else {
							r3.lst_Research4.Items[x].ForeColor = GetResearchColor(
								ResearchCost[t.Upgrades[cat2],cat2] - t.ResearchBonus - t.Research
							  , t.ResearchNow
							  );
						}

						r3.lst_Research4.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
						r3.lst_Research4.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
					}
					else
					{
						r3.lst_Research4.Items[x].Text = "";
					}
				}

				r3.lbl_Research5.Text = ResearchTitel[4,t.Upgrades[4]];
				r3.lbl_Research5Cost.Text = "" + ResearchCost[t.Upgrades[4],4];
				for (x = 0; x < j; x++)
				{
					int cat2 = 4;
					
					if (!t.Researched[cat2,t.Upgrades[cat2],x])
					{
						if (t.ResearchCategory == 4 && t.SubResearchCategory == x) {
							r3.lst_Research5.Items[x].ForeColor = Color.Red;
						} else {
							r3.lst_Research5.Items[x].ForeColor = GetResearchColor(
								ResearchCost[t.Upgrades[cat2],cat2] - t.ResearchBonus - t.Research
							  , t.ResearchNow
							  );
						}

						r3.lst_Research5.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
						r3.lst_Research5.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
					}
					else
					{
						r3.lst_Research5.Items[x].Text = "";
					}
				}

				r3.lbl_Research6.Text = ResearchTitel[5,t.Upgrades[5]];
				r3.lbl_Research6Cost.Text = "" + ResearchCost[t.Upgrades[5],5];
				// Field 6 applies the same level-4 government labelling as `ShowResearchBar3`,
				// nested inside the researched test.
				for (x = 0; x < j; x++)
				{
					int cat2 = 5;
					
					if (!t.Researched[cat2,t.Upgrades[cat2],x])
					{
						// The second test repeats the outer one, so the inner else branch never
						// runs. Researched slots in this field are cleared by the outer else instead.
						if (!t.Researched[cat2,t.Upgrades[cat2],x])
						{
							if (t.ResearchCategory == 5 && t.SubResearchCategory == x) {
								r3.lst_Research6.Items[x].ForeColor = Color.Red;
							} else {
								r3.lst_Research6.Items[x].ForeColor = GetResearchColor(
									ResearchCost[t.Upgrades[cat2],cat2] - t.ResearchBonus - t.Research
								  , t.ResearchNow
								  );
							}

							// Same rule as in the full paint: at level 4 of category 5, slot 0
							// shows the government-specific option and slots 1 and 2 are blanked.
							if (t.Upgrades[5] == 4)
							{
								if (x == 0)
								{
									switch (t.Government)
									{
										case 0:
											r3.lst_Research6.Items[x].Text = "Confederation";
											r3.lst_Research6.Items[x].ToolTipText = "Confederation" + "   " +
												ResearchCost[t.Upgrades[5],5] +
												"\n" + "An advanced form of feudal government on a galactic scale. Eliminates automatic assimilation into enemy empires and reduces cost of building ships to 1/3 normal costs.";
											break;
										case 1:
											r3.lst_Research6.Items[x].Text = "Imperium";
											r3.lst_Research6.Items[x].ToolTipText = "Imperium" + "   " +
												ResearchCost[t.Upgrades[5],5] +
												"\n" + "Advanced form of dictatorship. Total command points generated are increased by +50% and all defensive spy rolls are at +20.";
											break;
										case 2:
											r3.lst_Research6.Items[x].Text = "Federation";
											r3.lst_Research6.Items[x].ToolTipText = "Federation" + "   " +
												ResearchCost[t.Upgrades[5],5] +
												"\n" + "Advanced form of democracy. The research and income bonus is increased to 75%";
											break;
										case 3:
											r3.lst_Research6.Items[x].Text = "Galactic Unification";
											r3.lst_Research6.Items[x].ToolTipText = "Galactic Unification" + "   " +
												ResearchCost[t.Upgrades[5],5] +
												"\n" + "Connects all beings within the race in a collective consciousness, alowing each to act in total harmony. Farmers and worker production is increased by +100%. Only races that began with unification can research it.";
											break;
									}
								}
								else
								{
									r3.lst_Research6.Items[x].Text = "";
								}
							}
							else
							{
								r3.lst_Research6.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
								r3.lst_Research6.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
							}
						}
						else
						{
							r3.lst_Research6.Items[x].Text = "";
						}
					}
					else
					{
						r3.lst_Research6.Items[x].Text = "";
					}
				}

				r3.lbl_Research7.Text = ResearchTitel[6,t.Upgrades[6]];
				r3.lbl_Research7Cost.Text = "" + ResearchCost[t.Upgrades[6],6];
				for (x = 0; x < j; x++)
				{
					int cat2 = 6;
					
					if (!t.Researched[cat2,t.Upgrades[cat2],x])
					{
						if (t.ResearchCategory == 6 && t.SubResearchCategory == x) {
							r3.lst_Research7.Items[x].ForeColor = Color.Red;
						} else {
							r3.lst_Research7.Items[x].ForeColor = GetResearchColor(
								ResearchCost[t.Upgrades[cat2],cat2] - t.ResearchBonus - t.Research
							  , t.ResearchNow
							  );
						}

						r3.lst_Research7.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
						r3.lst_Research7.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
					}
					else
					{
						r3.lst_Research7.Items[x].Text = "";
					}
				}

				r3.lbl_Research8.Text = ResearchTitel[7,t.Upgrades[7]];
				r3.lbl_Research8Cost.Text = "" + ResearchCost[t.Upgrades[7],7];
				for (x = 0; x < j; x++)
				{
					int cat2 = 7;
					
					if (!t.Researched[cat2,t.Upgrades[cat2],x])
					{
						if (t.ResearchCategory == 7 && t.SubResearchCategory == x) {
							r3.lst_Research8.Items[x].ForeColor = Color.Red;
						} else {
							r3.lst_Research8.Items[x].ForeColor = GetResearchColor(
								ResearchCost[t.Upgrades[cat2],cat2] - t.ResearchBonus - t.Research
							  , t.ResearchNow
							  );
						}

						r3.lst_Research8.Items[x].Text = Research[cat2,t.Upgrades[cat2],x];
						r3.lst_Research8.Items[x].ToolTipText = ResearchInfo[cat2,t.Upgrades[cat2],x];
					}
					else
					{
						r3.lst_Research8.Items[x].Text = "";
					}
				}
			}
		}

		/// <summary>
		/// Shared part of the selection handlers for fields 2, 4 and 5, where `nr` is the
		/// zero-based category (1, 3 or 4). It plays the sound and, under the level test, marks all
		/// three items with a leading "+".
		/// </summary>
		private void lst_Research_SelectedIndexChanged(int nr,object sender, System.EventArgs e)
		{
			Tribe t = (Tribe)TR[SpNr-1];

			PlayMOOSound();

			// The prefix is added for a `Creative` tribe, for any of these categories at level 0,
			// or for category 4 at level 1.
			if (t.Creative || t.Upgrades[nr] == 0 || (t.Upgrades[nr] == 1 && nr == 4))
			{
				ListView l = (ListView)sender;
				for(int x = 0 ; x<3 ; x++)
				{
					ListViewItem lvi = l.Items[x];
					// The `StartsWith` check keeps repeated selections from stacking prefixes such
					// as "++".
					if (!lvi.Text.StartsWith("+"))
						lvi.Text = "+" + lvi.Text;
				}
			}
		}

		/// <summary>
		/// Fields 1, 6, 7 and 8 only play the sound and refresh; they add no "+" marks.
		/// </summary>
		private void lst_Research1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			UpdateResearchBar();
		}
	
		/// <summary>
		/// The "+" marks are added before `UpdateResearchBar` runs. A repaint triggered there
		/// rewrites the texts of open slots and so drops the marks on them.
		/// </summary>
		private void lst_Research2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lst_Research_SelectedIndexChanged(1,sender,e);
			UpdateResearchBar();
		}
	
		/// <summary>
		/// Field 3 refreshes without playing the sound or adding marks.
		/// </summary>
		private void lst_Research3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateResearchBar();
		}
	
		private void lst_Research4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lst_Research_SelectedIndexChanged(3,sender,e);
			UpdateResearchBar();
		}
	
		private void lst_Research5_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lst_Research_SelectedIndexChanged(4,sender,e);
			UpdateResearchBar();
		}
	
		private void lst_Research6_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			UpdateResearchBar();

		}
	
		private void lst_Research7_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			UpdateResearchBar();
		}
	
		private void lst_Research8_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			UpdateResearchBar();
		}
	
		/// <summary>
		/// Clears the selection of all three items when the pointer leaves the list, so the next
		/// click raises a selection change again. It expects the list to hold at least three items.
		/// </summary>
		public void lst_Research1_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}
		}
	
		public void lst_Research2_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}

			// Strips the "+" marks from field 2, but only while category 1 is at level 0.
			Tribe t = (Tribe)TR[SpNr-1];
			if (t.Upgrades[1] == 0)
			{
				for(int y = 0 ; y<3 ; y++)
				{
					ListViewItem lvi = l.Items[y];
					if (lvi.Text.StartsWith("+"))
						lvi.Text = lvi.Text.Substring(1);
				}
			}
		}
	
		public void lst_Research3_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}
		}
	
		public void lst_Research4_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}

			// Strips the "+" marks from field 4, but only while category 3 is at level 0.
			Tribe t = (Tribe)TR[SpNr-1];
			if (t.Upgrades[3] == 0)
			{
				for(int y = 0 ; y<3 ; y++)
				{
					ListViewItem lvi = l.Items[y];
					if (lvi.Text.StartsWith("+"))
						lvi.Text = lvi.Text.Substring(1);
				}
			}
		}
	
		public void lst_Research5_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}

			Tribe t = (Tribe)TR[SpNr-1];
			// Strips the "+" marks from field 5 while category 4 is at level 0 or 1. This matches
			// the two level cases under which `lst_Research_SelectedIndexChanged` adds them for
			// `nr` 4.
			if (t.Upgrades[4] <= 1)
			{
				for(int y = 0 ; y<3 ; y++)
				{
					ListViewItem lvi = l.Items[y];
					if (lvi.Text.StartsWith("+"))
						lvi.Text = lvi.Text.Substring(1);
				}
			}
		}
	
		public void lst_Research6_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}
		}
	
		public void lst_Research7_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}
		}
	
		public void lst_Research8_MouseLeave(object sender, System.EventArgs e)
		{
			ListView l = (ListView)sender;
			for(int x = 0 ; x<3 ; x++)
			{
				ListViewItem lvi = l.Items[x];
				lvi.Selected = false;
			}
		}

		/// <summary>
		/// Sets the research picture's tooltip each time the pointer enters, so it always reflects
		/// the current research goal.
		/// </summary>
		private void pic_Research_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe t = (Tribe)TR[SpNr-1];

			// With a category selected, the tooltip is the category type name, " Research", a
			// newline and the topic at the current level and `SubResearchCategory`. With no
			// category (negative), it shows the fixed help text instead.
			if (t.ResearchCategory >= 0) {
				tip.SetToolTip((PictureBox)sender, ResearchTyp[t.ResearchCategory] + " Research\n" +
					Research[t.ResearchCategory,t.Upgrades[t.ResearchCategory],t.SubResearchCategory]
				);
			} else {
				tip.SetToolTip((PictureBox)sender, "The Research box follows the progress toward your next scientific goal. At\nthe bottom, this indicator lists the total number of research points your\nempire is generating each turn. Above that is an estimate (not an exact\none, either) of how long you must wait until your present research bears\nfruit. If your scientists are feeling especially confident, they post a\ncompletion percentage above that. You can click on this indicator if you\ndecide to change the direction of their labors. (If you do so, all the points\nspent toward the former research goal are miraculously applied to the\nnew goal.)");
			}
			// The tooltip is switched on here and off again in `pic_Research_MouseLeave`, so it
			// shows only while the pointer is over the picture.
			tip.Active = true;
		}

		private void pic_Research_MouseLeave(object sender, System.EventArgs e)
		{
			tip.Active = false;
		}

		/// <summary>
		/// Places the ship toolbar to the right of the column panel: the form's left edge plus
		/// `col.Width` plus 19 pixels. With `Left` 100 and width 200 it lands at 319. The toolbar
		/// form and its `pan_Ship` panel are then shown or hidden together.
		/// </summary>
		public void ShowShipToolBar(bool bshow)
		{
			shi.Left = Left + 19 + col.Width;
			shi.Visible = bshow;
			shi.pan_Ship.Visible = bshow;
		}

		/// <summary>
		/// Calls `ShowShipToolBar2` for the given `spnr` and `pnr` first. It then hides `sur` if it
		/// is visible and finally positions and shows the ship toolbar.
		/// </summary>
		public void ShowShipToolBar(int spnr,int pnr)
		{
			ShowShipToolBar2(spnr,pnr);
	
			if (sur.Visible) sur.Hide();

			ShowShipToolBar(true);
		}
	}
}
