/*
 * Advances the game by one round and runs the supporting routines for the creature type table,
 * combat against creatures and background animation. WorkTribes is the per-round driver: it posts
 * scripted and tutorial messages, fires periodic events by round number, counts down timed galaxy
 * events, runs the AI tribes and the economy and movement steps, then plays twelve animation
 * sub-steps. InitThingTyp fills the TT list, whose index is the Typ value that Thing entries and
 * FightMob rely on. FightMob makes one peon engage the creature stored in its EnemyPeon field.
 * AnimateGalaxies turns the parallax background.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;


namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs once per round. Milestone messages, periodic events and event countdowns come
		/// first, then AI turns for tribes SpAnz up to Players-1, then WorkTC, TaxTC, WorkPeons,
		/// Nature, Transfers and TravelLeader, and finally twelve animation sub-steps.
		/// </summary>
		public void WorkTribes()
		{

			if (this.Round == 1) 
			{
				if (this.Universe.Difficulty < 2)
				{
					AddMsg("Press F3 to pause..");
				}
			}

			if (this.Round == 2)
			{
				// SpNr is 1-based, so the local tribe sits at index SpNr-1 in TR.
				Tribe TribeData = (Tribe)this.TR[this.SpNr -1];
				// Government values 0 to 3 pick the title in the opening message. Any other value
				// posts no message, but the setup below still runs.
				switch (TribeData.Government)
				{
					case (0):
						AddMsg("In the year 3500 " + TribeData.LeaderName + " became new King of the " + TribeData.TribeName + ".");
						break;
					case (1):
						AddMsg("In the year 3500 " + TribeData.LeaderName + " became new Emperor of the " + TribeData.TribeName + ".");
						break;
					case (2):
						AddMsg("In the year 3500 " + TribeData.LeaderName + " was elected new President of the " + TribeData.TribeName + ".");
						break;
					case (3):
						AddMsg("In the year 3500 " + TribeData.LeaderName + " became new Governor of the " + TribeData.TribeName + ".");
						break;

				}

				LoadAutobuild();
				
				TaxTC();

				// Records the round and race used for the tribe portrait.
				this.TribePicRound = this.Round;
				this.TribePicNow = TribeData.Race;
			}
			// Tutorial hints appear only at difficulty 1, each on exactly one round. The tests
			// need exact matches, so the order of the rounds in the code does not matter.
			if (this.Universe.Difficulty == 1)
			{
				if (this.Round == 20)
				{
					AddMsg("Press F3 to pause. ESC to leave. SPACE to clear all Messages.");
				}
				if (this.Round == 50)
				{
					AddMsg("For more help click on Options and Manual or F1.");
				}
				if (this.Round == 40)
				{
					AddMsg("H returns you to your home in normal speed.");
				}
				if (this.Round == 60)
				{
					AddMsg("First click on the microscope to the right and choose Hydoponics Farm as research.");
				}
				if (this.Round == 80)
				{
					AddMsg("Now select one of the two small scout ships and select Explore at the bottom.");
				}
				if (this.Round == 100)
				{
					AddMsg("Select the home planet, than click on -change- at the bottom right and choose a Freighter to build.");
				}
				if (this.Round == 120)
				{
					AddMsg("With the big Colony ship its possible to land on a Planet in Range (but not on Gas Giants and Asteroids).");
				}
				if (this.Round == 140)
				{
					AddMsg("Use Arrow keys to move View. PgUp & PgDown or Mousewheel to zoom View.");
				}
				if (this.Round == 160)
				{
					AddMsg("Use + and - keys to change game speed.");
				}
				if (this.Round == 180)
				{
					AddMsg("If necessary change Workers to Farmers to gain more food.");
				}
				if (this.Round == 200)
				{
					AddMsg("Building ships increase the amount of command points used per class. Negative values x10 BCs !");
				}
				if (this.Round == 220)
				{
					AddMsg("Check the options autobuild settings and use diplomacy for tech exchange and treaties.");
				}
				if (this.Round == 230)
				{
					AddMsg("Design new ships to use advanced tech weapon and extras.");
				}
			}
			
			// Every tenth round, NewsCtr counts up until it passes NewsCtrMax. Then a news item
			// runs and a new random limit is drawn.
			if (this.Round % 10 == 0)
			{
				if (++this.NewsCtr > this.NewsCtrMax)
				{
					bNewsAdd = false;
					News();
					this.NewsCtrMax = 1 + RandNext(20);
					// If the new limit happens to be 5, a second news item follows right away and
					// the limit is redrawn smaller. If that second item left bNewsAdd false, a
					// status line follows instead. For example, at round 500 it reads "ruling now
					// since 50 years".
					if (this.NewsCtrMax == 5)
					{
						this.NewsCtrMax = 1 + RandNext(2);

						if (bNewsAdd)
						{
							AddMsg("And also totay on GNN:");
							bNewsAdd = false;
						}
						News();
						if (!bNewsAdd)
						{
							Tribe MajorTribe = (Tribe)this.TR[this.SpNr - 1];
								if (MajorTribe.bGameOver == false)
								{
									AddMsg("You are ruling now since " + this.Round / 10 + " years.");
								}
								else
								{
									AddMsg("Game Over");
								}
						}
					}
				}
				// Antaran attacks can start once Round exceeds 1000 minus 100 per difficulty
				// level, so after round 700 at difficulty 3. Antarans must be set to 1, and
				// AntaranAttackCtr must pass AntaranAttackMax. The counter only advances when the
				// round test holds, because && stops evaluating early.
				if (this.Round > 1000 - this.Universe.Difficulty * 100 && this.Universe.Antarans == 1 && ++this.AntaranAttackCtr > this.AntaranAttackMax)
				{
					StartAntaranAttack();
				}
			}
			if (this.Round % 100 == 0)
			{
				Espionage();
			}
			if (this.Round % 500 == 0)
			{
				Heroes();
			}
			// Every 10000 rounds the party event runs and bOrganiaEvent is cleared. This lets that
			// event happen again.
			if (this.Round % 10000 == 0)
			{
				PartyTime();
				this.bOrganiaEvent = false;
			}

			// eventss

			if(this.Elections > 0)
			{
				// Elections is tested before it is decremented, so FinalVote runs on the round the
				// counter reads 1. It also needs bElection to be set.
				if (this.Elections == 1 && this.bElection)
				{
					FinalVote(false);
				}
				this.Elections--;
			}
			if (this.SpaceFlux > 0)
			{
				if (this.SpaceFlux == 1)
				{
					AddMsg("GNN Newscast: The galaxy has sighed in collective relief as the hyperspace flux that sealed entry into hyperspace has ended as mysteriously as it began.");
				}
				this.SpaceFlux--;
			}
			
			// The counter is decremented first, so the beast attacks whenever the remaining count
			// is even. That includes the last round, which attacks and then posts the end message.
			if (this.HyperSpaceBeastAttackCtr > 0)
			{
				this.HyperSpaceBeastAttackCtr--;
				if (this.HyperSpaceBeastAttackCtr % 2 == 0)
				{
					HyperSpaceBeastAttack();
				}
				if (this.HyperSpaceBeastAttackCtr == 0)
				{
					AddMsg("GNN Newscast: The threat of the Hyperspace Beast has ended. All space fleets may travel in Hyperspace without fear once again.");
				}
			}
			// The pre-decrement inside the condition makes Armageddon fire on the very round the
			// counter reaches zero, and only once.
			if (this.ArmageddonCtr > 0 && --this.ArmageddonCtr == 0)
			{
				Armageddon();
			}
			// When the countdown ends, one of two things happens. If a final wave has already been
			// flagged, a news entry is posted. Otherwise FinalWave is started.
			if (this.FinalCountdown > 0 && --this.FinalCountdown == 0)
			{
				if (this.bFinalWave)
				{
					AddNews(""+105+";"+(this.Universe.Players - 1)+";Bye");
				}
				else
				{
					FinalWave();
				}
			}			

			if (this.SpaceStorms > 0)
			{
				this.SpaceStorms--;
			}
			
			if (this.SubSpaceTime > 0)
			{
				this.SubSpaceTime--;
				// When the subspace timer runs out, the subspace level is reset to 0.
				if (this.SubSpaceTime <= 0)
				{
					this.SubSpaceLevel = 0;
				}
			}
			// The timed events below all follow one pattern: decrement once per round, and on
			// reaching zero post a news entry. The entry is formatted as "code;Players-2;Bye",
			// with the code fixed per event.
			if (this.iWorldPeace > 0)
			{
				this.iWorldPeace--;
				if (this.iWorldPeace == 0)
				{
					AddMsg("GNN Newscast: The world peace of Organia has ended !.");
					AddNews(""+104+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.TholiumCaptain > 0)
			{
				this.TholiumCaptain--;
				if (this.TholiumCaptain == 0)
				{
					AddNews(""+96+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.HappyScientist > 0)
			{
				this.HappyScientist--;
				if (this.HappyScientist == 0)
				{
					AddNews(""+97+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.ShipExploded > 0)
			{
				this.ShipExploded--;
				if (this.ShipExploded == 0)
				{
					AddNews(""+98+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.MineralImprovment > 0)
			{
				this.MineralImprovment--;
				if (this.MineralImprovment == 0)
				{
					AddNews(""+99+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.GNNBot > 0)
			{
				this.GNNBot--;
				if (this.GNNBot == 0)
				{
					AddNews(""+100+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.EmpireFallen > 0)
			{
				this.EmpireFallen--;
				if (this.EmpireFallen == 0) 
				{
					AddNews(""+101+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.Marriage > 0)
			{
				this.Marriage--;
				if (this.Marriage == 0)
				{
					AddNews(""+102+";"+(this.Universe.Players - 2)+";Bye");
				}	
			}
			if (this.PiratesCtr > 0)
			{
				this.PiratesCtr--;
				if (this.PiratesCtr == 0)
				{
					AddNews(""+107+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.StatsCtr > 0)
			{
				this.StatsCtr--;
				if (this.StatsCtr == 0)
				{
					AddNews(""+108+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.MoneyCtr > 0)
			{
				this.MoneyCtr--;
				if (this.MoneyCtr == 0)
				{
					AddNews(""+109+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.PopBoomCtr > 0)
			{
				this.PopBoomCtr--;
				if (this.PopBoomCtr == 0)
				{
					AddNews(""+110+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.NewSystemCtr > 0)
			{
				this.NewSystemCtr--;
				if (this.NewSystemCtr == 0)
				{
					AddNews(""+111+";"+(this.Universe.Players - 2)+";Bye");
				}
			}
			if (this.SuperNovaCtr > 0)
			{
				this.SuperNovaCtr--;
				// Every tenth remaining round, the owning tribe (or any tribe when TEST is 1) is
				// warned. Years left are SuperNovaCtr/10, so 250 gives 25. At zero this test also
				// passes, so a final warning with 0 years comes just before the explosion.
				if (this.SuperNovaCtr%10 == 0)
				{
					GalaxyStruct GalaxyData;
					StarStruct StarData;

					GalaxyData = (GalaxyStruct)this.Universe.Galaxy[0];
					StarData = (StarStruct)GalaxyData.Star[this.SuperNova];

					if (this.SpNr-1 == this.SuperNovaTribe || this.TEST == 1)
					{
						AddMsg("The threat of the Super Nova at " + StarData.Name + " still exists and there only " + this.SuperNovaCtr / 10 + " years left ! you need " + this.SuperNovaResearch / 10 + " RP more at " + StarData.Name + ".");
					}
				}
				if (this.SuperNovaCtr == 0)
				{
					AddNews(""+106+";"+(this.Universe.Players - 2)+";Bye");
					SuperNovaExplode();
				}
			}
			// NewsHideCtr holds one countdown per news code, and the array index is itself the
			// code posted when that countdown reaches zero.
			for (int k = 0; k < this.NewsHideCtr.Length; k++)
			{
				if (this.NewsHideCtr[k] > 0 && --this.NewsHideCtr[k] == 0)
				{
					AddNews(""+(int)k+";"+(this.Universe.Players - 2)+";Bye");

				}
			}
			// Elections start every 1000 rounds unless an apocalypse is running. StartElections
			// runs after the Elections countdown above, so a new countdown is first decremented on
			// the following round.
			if (this.Round % 1000 == 0 && !this.bApocalypse)
			{
				StartElections();
			}
			// Only players with index SpAnz and above get an AI turn.
			for (int p = this.SpAnz; p < this.Universe.Players; p++)
			{
				DoKI(p);
			}

			WorkTC();

			TaxTC();

			WorkPeons();

			Nature();

			

			Transfers();
			TravelLeader();

			// Each round is split into twelve smoothing sub-steps. Smooth tells the animation
			// routines which step they are drawing.
			for (int j = 0; j < 12; j++)
			{
				DateTime dt1 = DateTime.Now;	
				this.Smooth = j;

				AnimateTCs();
				AnimatePeons();
				Shoots();
				AnimatePlanets();
				AnimateNature();
				// Once AntaranPotraitCtr has been started at a positive value, it advances on
				// every sub-step, so twelve times per round.
				if (this.AntaranPotraitCtr > 0)
				{
					this.AntaranPotraitCtr++;
				}
			
				// Visible tiles are refreshed and frames are paced only when Round is above
				// MaxRound. Each sub-step then sleeps for FastSpeed minus the milliseconds already
				// spent. Otherwise the sub-steps run back to back.
				if (this.Round > this.MaxRound)
				{
					UpdateVisibleTiles();

					System.TimeSpan ts1 = DateTime.Now.Subtract(dt1);
					if (ts1.Milliseconds < this.FastSpeed)
					{
						System.Threading.Thread.Sleep(this.FastSpeed - ts1.Milliseconds);
					}
				}
			}
		}
		

		
		/// <summary>
		/// Builds the TT list, whose position is the Typ value used for things elsewhere. The first
		/// six entries (Space Eel to Guardian, indices 0 to 5) and index 31 onward (Doomsday
		/// Machine to Independent Freighter) are the ones FightMob attacks. Inserting or reordering
		/// entries shifts every later Typ value. One variable is filled and added repeatedly.
		/// Fields not set again before an Add keep whatever value they last held on that variable.
		/// </summary>
		public void InitThingTyp()
		{
			
			ThingTyp aThingTyp = new ThingTyp();

			aThingTyp.Name = "Space Eel";
			aThingTyp.AnimationStart = 1030;
			aThingTyp.AnimationLength = 3;
			aThingTyp.AmountMax = 200;
			aThingTyp.ShotTyp = 57;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Space Crystal";
			aThingTyp.AnimationStart = 1010;
			aThingTyp.AnimationLength = 5;
			aThingTyp.AmountMax = 300;
			aThingTyp.ShotTyp = 39;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Space Amoebea";
			aThingTyp.AnimationStart = 1040;
			aThingTyp.AnimationLength = 3;
			aThingTyp.AmountMax = 400;
			aThingTyp.ShotTyp = 52;
			this.TT.Add((object)aThingTyp);
			
			aThingTyp.Name = "Space Hydra";
			aThingTyp.AnimationStart = 1050;
			aThingTyp.AnimationLength = 3;
			aThingTyp.AmountMax = 600;
			aThingTyp.ShotTyp = 53;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Space Dragon";
			aThingTyp.AnimationStart = 1020;
			aThingTyp.AnimationLength = 3;
			aThingTyp.AmountMax = 800;
			aThingTyp.ShotTyp = 54;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Guardian";
			aThingTyp.AnimationStart = 1060;
			aThingTyp.AnimationLength = 3;
			aThingTyp.AmountMax = 1000;
			aThingTyp.ShotTyp = 33;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Space Debris";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Pirate Cache";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Gold Deposits";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Gem Deposits";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Ancient Artefacts";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Orion Special";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Black Hole";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Wormhole I";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Nebula";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Wormhole II";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Natives";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Splinter Colony";
			this.TT.Add((object)aThingTyp);

			// Adds eight entries named "Leader 7" to "Leader 14" at indices 18 to 25.
			for (int i = 0; i < 8; i++)
			{
				aThingTyp.Name = "Leader " + (7 + i);
				this.TT.Add((object)aThingTyp);
			}
			aThingTyp.Name = "Dimension Portal";
			aThingTyp.AnimationStart = 26;
			aThingTyp.AnimationLength = 1;
			aThingTyp.AmountMax = 1000;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Temp Wormhole";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Artemis System Net";
			aThingTyp.AnimationStart = 27;
			aThingTyp.AnimationLength = 3;
			aThingTyp.AmountMax = 1000;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Hyperspace Beast";
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Wreck";
			aThingTyp.AmountMax = 10;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Doomsday Machine";
			aThingTyp.AnimationStart = 63;
			aThingTyp.AnimationLength = 1;
			aThingTyp.AmountMax = 10000;
			aThingTyp.ShotTyp = 37;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Nebula Cellar";
			aThingTyp.AnimationStart = 388;
			aThingTyp.AnimationLength = 1;
			aThingTyp.AmountMax = 5000;
			aThingTyp.ShotTyp = 19;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Tholium Ship";
			aThingTyp.AnimationStart = 1620;
			aThingTyp.AnimationLength = 2;
			aThingTyp.AmountMax = 200;
			aThingTyp.ShotTyp = 54;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Tholium Web";
			aThingTyp.AnimationStart = 1625;
			aThingTyp.AnimationLength = 4;
			aThingTyp.AmountMax = 75;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Meteroid";
			aThingTyp.AnimationStart = 61;
			aThingTyp.AnimationLength = 1;
			aThingTyp.AmountMax = 2000;
			aThingTyp.ShotTyp = 3;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Ray Cloud";
			aThingTyp.AnimationStart = 409;
			aThingTyp.AnimationLength = 5;
			aThingTyp.AmountMax = 100;
			aThingTyp.ShotTyp = 18;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Organia";
			aThingTyp.AnimationStart = 448;
			aThingTyp.AnimationLength = 1;
			aThingTyp.AmountMax = 10000;
			aThingTyp.ShotTyp = 18;
			this.TT.Add((object)aThingTyp);

			aThingTyp.Name = "Independent Freighter";
			aThingTyp.AnimationStart = 1081;
			aThingTyp.AnimationLength = 2;
			aThingTyp.AmountMax = 50;
			aThingTyp.ShotTyp = 18;
			this.TT.Add((object)aThingTyp);

			// At DETAIL above 0, each name is reported with its index, which helps match Typ
			// values to entries.
			for (int j = 0; j < this.TT.Count; j++)
			{
				aThingTyp = (ThingTyp)this.TT[j];
				if (this.DETAIL > 0)
				{
					Report(aThingTyp.Name + ": " + j);
				}
			}
			Report(this.TT.Count + " Things loaded.");
		}


		/// <summary>
		/// Lets peon f of tribe iTribe fire at the Thing indexed by its EnemyPeon field. The target
		/// must exist, have Amount above 5, and be of a type below 6 or above 30. Otherwise the
		/// peon's Status is set to 1 and it stops fighting. When the target qualifies, each weapon
		/// is checked for range, firing arc and reload, and the method returns without changing
		/// Status.
		/// </summary>
		public void FightMob(int iTribe, int f)
		{
			Tribe MajorTribe = (Tribe)this.TR[iTribe];
			Peon aPeon = (Peon)MajorTribe.P[f];
			aPeon.BoredCtr = 0;
			PeonTyp aPeonTyp = (PeonTyp)this.PT[aPeon.Typ];
			if (aPeon.EnemyPeon >= 0 && aPeon.EnemyPeon < this.T.Count)
			{
				Thing aThing = (Thing)this.T[aPeon.EnemyPeon];
				ThingTyp aThingTyp = (ThingTyp)this.TT[aThing.Typ];
				if (aThing.Amount > 5 && (aThing.Typ < 6 || aThing.Typ > 30))
				{
					// The direction to the target is computed per weapon. If the peon can stand
					// still, it turns to face the target.
					for (int i = 0; i < aPeon.Weapon.Count; i++)
					{
						Weapon aWeapon = (Weapon)aPeon.Weapon[i];
						WeaponTyp aWeaponTyp = (WeaponTyp)this.WT[aWeapon.wTyp];
						int dir = GetDir(aPeon.X, aPeon.Y, aThing.X, aThing.Y);
						if (dir >= 0 && StandStill(iTribe, f))
						{
							aPeon.Dir = dir;
						}
						aPeon.BoredCtr = 0;
						int range = aWeapon.Range;
						// With Extras[28], beam weapons get half their range again, using integer
						// division. Range 10 becomes 15, and range 5 becomes 7.
						if ((bool)aPeonTyp.Extras[28] && aWeaponTyp.bBeam)
						{
							range += aWeapon.Range / 2;
						}
						// Range is checked as a square box around the target, not a circle, so
						// diagonal targets count as reachable farther away.
						if (aPeon.X >= aThing.X - range && aPeon.X <= aThing.X + range && aPeon.Y >= aThing.Y - range && aPeon.Y <= aThing.Y + range)
						{
							if (aWeapon.wTyp != 36)
							{
								// A hunt counts as big when the tribe's CommandPointsUsed exceeds
								// 4 plus twice the creature type. That threshold is 4 for a Space
								// Eel (type 0) and 14 for a Guardian (type 5). A big hunt records
								// the peon's position and the round in the tribe's Hunt fields.
								int bigHuntPoints = 4;
								if (aThing.Typ < 6)
								{
									bigHuntPoints += aThing.Typ * 2;
								}
								if (MajorTribe.CommandPointsUsed > bigHuntPoints)
								{
									MajorTribe.Hunttx = aPeon.X;
									MajorTribe.Huntty = aPeon.Y;
									MajorTribe.HuntRound = this.Round;
									if (this.DETAIL > 1)
									{
										Report(aPeon.Name + " " + aPeon.EnemyPeon + " " + aThingTyp.Name + " Big Hunt");
									}
								}
								else if (this.DETAIL > 1)
								{
									Report(string.Concat(new object[]
									{
										aPeon.Name,
										" ",
										aPeon.EnemyPeon,
										" ",
										aThingTyp.Name,
										"in Weapon Range:",
										range,
										":",
										aWeapon.Reload
									}));
								}
								float angleDiff = 0f;
								if (dir >= 0)
								{
									// The absolute difference is wrapped to 0 to pi, so
									// headings on either side of the 0/2pi seam compare as
									// close.
									angleDiff = Math.Abs(this.dirz[dir] - aPeon.Angle);
									if (angleDiff > Math.PI)
									{
										angleDiff = (float)(2.0 * Math.PI - angleDiff);
									}
								}
								// The firing arc is judged from angleDiff, which is 0 when the
								// peon faces the target. Arc 0 needs less than pi/4 (45 degrees),
								// arc 1 less than 3pi/4, arc 2 more than 3pi/4, and arc 3 more
								// than pi/4. Any other arc value fires in all directions. When no
								// direction is found, angleDiff stays 0.
								bool inArc = false;
								switch (aWeapon.Arc)
								{
									case 0:
										if (angleDiff < 0.7853981633974483)
										{
											inArc = true;
										}
										break;

									case 1:
										if (angleDiff < 2.356194490192345)
										{
											inArc = true;
										}
										break;

									case 2:
										if (angleDiff > 2.356194490192345)
										{
											inArc = true;
										}
										break;

									case 3:
										if (angleDiff > 0.7853981633974483)
										{
											inArc = true;
										}
										break;

									default:
										inArc = true;
										break;
								}

								// Fires only when reloaded, in arc, not anti-missile, not a bomb
								// and not disabled.
								if (aWeapon.Reload <= 0)
								{
									if (inArc)
									{
										if (!aWeaponTyp.bAntiMissile)
										{
											if (!aWeaponTyp.bBomb)
											{
												if (!aWeapon.bDisabled)
												{
													// Extras[26] halves every reload time set below. For
													// example, MaxReload 10 becomes 5.
													int reloadDivisor = 1;
													if ((bool)aPeonTyp.Extras[26])
													{
														reloadDivisor = 2;
													}
													// Weapons with bAF leave Reload at zero for two
													// extra shots. Reload2 counts 1, 2, 3, and only on
													// the third shot is the reload applied and the
													// counter reset, giving bursts of three. With
													// Extras[21] the burst is two shots followed by
													// double the reload time.
													if (aWeapon.bAF)
													{
														if (++aWeapon.Reload2 > 2)
														{
															aWeapon.Reload2 = 0;
															aWeapon.Reload = aWeaponTyp.MaxReload / reloadDivisor;
														}
													}
													else if ((bool)aPeonTyp.Extras[21])
													{
														if (++aWeapon.Reload2 > 1)
														{
															aWeapon.Reload2 = 0;
															aWeapon.Reload = aWeaponTyp.MaxReload * 2 / reloadDivisor;
														}
													}
													else
													{
														aWeapon.Reload = aWeaponTyp.MaxReload / reloadDivisor;
													}
													aPeon.Animation = aPeonTyp.FightAnimation;
													aPeon.AnimationCtr = 0;
													// Shots at type 31 are aimed with an offset of Round
													// modulo 5 (0 to 4) added to both coordinates, so
													// the aim point shifts from round to round.
													int offset = 0;
													if (aThing.Typ == 31)
													{
														offset = this.Round % 5;
													}
													int tx = aThing.X + offset;
													int ty = aThing.Y + offset;
													if (this.DETAIL > 1)
													{
														Report(aPeon.Name + " shots " + aThingTyp.Name);
													}
													NewShot(aWeapon.Typ, aPeon.X, aPeon.Y, tx, ty, aWeapon.Range, false, iTribe, f, aWeapon.Amount, false, false, aWeapon.bPD, aWeapon.bCO, aWeapon.bAP, aWeapon.bSP, aWeapon.bNR, aWeapon.bAF, aWeapon.bEN, aWeapon.bArmored, aWeapon.bECCM, aWeapon.bEG, aWeapon.bFast, aWeapon.bMIRV, aWeapon.bOverloaded);
													PlayFightSound(aThing.X, aThing.Y, aWeaponTyp.AttackSound);
												}
											}
										}
									}
								}
								// The updated weapon, peon and tribe are stored back into their
								// lists so that the reload counters and facing carry into the next
								// call.
								aPeon.Weapon[i] = aWeapon;
							}
						}
						MajorTribe.P[f] = aPeon;
						this.TR[iTribe] = MajorTribe;
					}
					return;
				}
				
			} 
			aPeon.Status = 1;
			MajorTribe.P[f] = aPeon;
			this.TR[iTribe] = MajorTribe;
		}

		/// <summary>
		/// Rotates each background galaxy whose dist is positive by its AngleDelta. The angle wraps
		/// by subtracting 2pi once it passes 2pi. Galaxies with dist 0 or less keep their angle.
		/// </summary>
		public void AnimateGalaxies()
		{
			for (int i = 0; i < this.GalaxyBackground.Count; i++)
			{
				ParalaxGalaxy ParalaxGalaxy1 = (ParalaxGalaxy)this.GalaxyBackground[i];
				if (ParalaxGalaxy1.dist > 0)
				{
					ParalaxGalaxy1.z += ParalaxGalaxy1.AngleDelta;
					if (ParalaxGalaxy1.z > 6.2831855f)
					{
						ParalaxGalaxy1.z -= 6.2831855f;
					}
				}
				this.GalaxyBackground[i] = ParalaxGalaxy1;
			}
		}
	}
}
