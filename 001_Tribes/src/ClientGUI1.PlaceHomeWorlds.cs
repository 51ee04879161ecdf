/*
 * Lays out the starting map for a new game. PlaceHomeWorlds takes the tribes in TR in index order.
 * For each one it draws random stars from that tribe's galaxy until one passes terrain, spacing
 * and free-area checks, and it loosens those checks as the attempts mount. It then tops up the
 * star's planets, turns planet index 1 into the home world and applies custom or race preset
 * traits. Finally it founds the capital through CreateTC and adds starting units through
 * CreatePeon. The spacing check reads the town centers of earlier tribes, so placement order
 * matters. CreateEmptySpace rewrites all three layers of every gameBoard tile with a seeded
 * starfield, so anything drawn on the board before it is lost.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using System.Net.Sockets;
using Tribes;
namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// Places one home world per tribe for indices 0 to Universe.Players - 1. A tribe that
		/// finds no star within the attempt limit gets no home world, capital or units; a report
		/// and a message record it, and the loop moves on to the next tribe.
		/// </summary>
		public void PlaceHomeWorlds()
		{
			for (int i = 0; i < this.Universe.Players; i++)
			{
				// Progress goes out through pValue, ClientReport and CreationsState before the
				// search starts, and the thread sleeps 100 ms once per tribe.
				this.pValue = 3 + i;
				this.ClientReport("");
				this.CreationsState = "Placing Home World " + i;
				System.Threading.Thread.Sleep(100);
				bool placed = false;
				int attempts = 0;
				int x = 0;
				int y = 0;
				// Starting limits: searchRadius is the half-width of the terrain square scanned
				// around a star, clearArea is the width of the square that must be free of
				// Middle-layer objects, and minTerrain is the tile count that must be exceeded.
				// For Universe.Size 2, clearArea starts at 22 + 8 = 30.
				int searchRadius = 12;
				int clearArea = 22 + this.Universe.Size * 4;
				int minTerrain = 3;
				ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)this.TR[i];
				// Pirates scan a wider terrain square, 70 tiles across instead of 24.
				if (tribe.bPirates)
				{
					searchRadius = 35;
				}
				// Antarans search galaxy 1. Everyone else searches galaxy 0, including a tribe
				// flagged both Antaran and Pirate, because the pirate check comes last.
				int galaxyIndex = 0;
				if (tribe.bAntarans)
				{
					galaxyIndex = 1;
				}
				if (tribe.bPirates)
				{
					galaxyIndex = 0;
				}
				ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[galaxyIndex];
				// The pre-increment means attempts runs from 1 to 49998 inside the loop. A
				// successful placement leaves placed true, which ends the loop.
				while (!placed && ++attempts < 49999)
				{
					int starIndex = 0;
					// In galaxy 0 the offset 3 and the shortened range keep the draw off the first
					// three stars and away from the end of the list. At sizes 4 and 5 the draw is
					// also held to about the first half or third of the list. Example: 100 stars
					// at Universe.Size 4 draws RandNext(44) + 3.
					if (galaxyIndex == 0)
					{
						if (this.Universe.Size == 4)
						{
							starIndex = this.RandNext(galaxyStruct.Star.Count / 2 - 6) + 3;
						}
						else if (this.Universe.Size == 5)
						{
							starIndex = this.RandNext(galaxyStruct.Star.Count / 3 - 6) + 3;
						}
						else
						{
							starIndex = this.RandNext(galaxyStruct.Star.Count - 6) + 3;
						}
					}
					else
					{
						starIndex = this.RandNext(galaxyStruct.Star.Count);
					}
					ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[starIndex];
					// At set attempt counts the free square shrinks, the terrain square widens or
					// the terrain minimum drops, so each step accepts more stars. Example at
					// Universe.Size 3: clearArea starts at 34, becomes 19 at 1990 and 4 at 2990,
					// then goes negative at 3990. At 15000 it is set to 0 outright.
					if (attempts == 1990)
					{
						clearArea -= this.Universe.Size * 5;
						minTerrain = 3;
					}
					if (attempts == 2990)
					{
						clearArea -= this.Universe.Size * 5;
						searchRadius += 5;
					}
					if (attempts == 3990)
					{
						clearArea -= this.Universe.Size * 5;
						minTerrain = 3;
					}
					if (attempts == 4990)
					{
						clearArea -= this.Universe.Size * 5;
						minTerrain = 2;
					}
					if (attempts == 5990)
					{
						clearArea -= this.Universe.Size * 10;
						searchRadius += 5;
					}
					if (attempts == 6990)
					{
						clearArea -= 10;
						searchRadius += 5;
					}
					if (attempts == 7990)
					{
						clearArea -= this.Universe.Size * 15;
						minTerrain = 2;
					}
					if (attempts == 8990)
					{
						clearArea -= 10;
						minTerrain = 1;
					}
					if (attempts == 9900)
					{
						clearArea -= this.Universe.Size * 15;
						searchRadius += 5;
					}
					if (attempts == 15000)
					{
						clearArea = 0;
						searchRadius += 10;
					}
					// From attempt 20000 on, every 1000th attempt tries to add a sun at a random
					// point in a MAXX by MAXY window around T[0]. The 12 by 12 block from sunX - 6
					// to sunX + 5 (and likewise on Y) must pass Inside at its corners and hold
					// nothing above PlainRiver on the Ground layer.
					if (attempts >= 20000 && attempts % 1000 == 0)
					{
						ClientGUI1.Thing thing = (ClientGUI1.Thing)this.T[0];
						int sunX = thing.X + this.RandNext(this.MAXX) - this.MAXX / 2;
						int sunY = thing.Y + this.RandNext(this.MAXY) - this.MAXY / 2;
						if (this.Inside(sunX - 6, sunY - 6) && this.Inside(sunX + 6, sunY + 6))
						{
							bool freeSpace = true;
							for (int j = 0; j < 12; j++)
							{
								for (int k = 0; k < 12; k++)
								{
									if (this.gameBoard[sunX - 6 + j, sunY - 6 + k].Ground > ClientGUI1.TileIndex.PlainRiver)
									{
										freeSpace = false;
									}
								}
							}
							if (freeSpace)
							{
								int pNr = this.GenerateSun(0, sunX, sunY, 0);
								this.CreationsState = "Adding Sun " + pNr;
							}
						}
					}
					// Pirates need no matching terrain. This line runs after the schedule, so it
					// overrides minTerrain on every attempt.
					if (tribe.bPirates)
					{
						minTerrain = 0;
					}
					// Terrain test for everyone except Antarans: count the tiles in a square
					// starting at (X - searchRadius, Y - searchRadius) and spanning 2 *
					// searchRadius each way whose Ground lies above MountainSnow2 up to
					// DeadlyGrass. Radius 12 covers X - 12 to X + 11. The star passes when the
					// count exceeds minTerrain, so a minTerrain of 3 needs at least 4 such tiles.
					int terrainCount = 0;
					x = starStruct.X - searchRadius;
					y = starStruct.Y - searchRadius;
					placed = false;
					int span = searchRadius * 2;
					if (!tribe.bAntarans)
					{
						for (int l = 0; l < span; l++)
						{
							if (placed)
							{
								break;
							}
							for (int m = 0; m < span; m++)
							{
								if (this.Inside(x + l, y + m) && this.gameBoard[x + l, y + m].Ground > ClientGUI1.TileIndex.MountainSnow2 && this.gameBoard[x + l, y + m].Ground <= ClientGUI1.TileIndex.DeadlyGrass)
								{
									terrainCount++;
								}
							}
						}
						if (terrainCount > minTerrain)
						{
							placed = true;
						}
					}
					else
					{
						placed = true;
					}
					// The star's own tile must have nothing on the Middle layer.
					x = starStruct.X;
					y = starStruct.Y;
					if (this.gameBoard[x, y].Middle > ClientGUI1.TileIndex.None)
					{
						placed = false;
					}
					// Spacing: reject the star if any earlier tribe's first town center lies
					// within 2 * StarGAP on both axes. Tribes without a town center, such as ones
					// that found no room, are skipped.
					if (placed)
					{
						for (int n = 0; n < i; n++)
						{
							ClientGUI1.Tribe otherTribe = (ClientGUI1.Tribe)this.TR[n];
							if (otherTribe.TownCenter.Count > 0)
							{
								ClientGUI1.TC otherTC = (ClientGUI1.TC)otherTribe.TownCenter[0];
								if (Math.Abs(otherTC.Y - y) < this.StarGAP * 2 && Math.Abs(otherTC.X - x) < this.StarGAP * 2)
								{
									placed = false;
								}
							}
						}
						// Free-area test: every tile that passes Inside within the square around
						// the star, with dx and dy from -clearArea/2 to clearArea/2 - 1, must have
						// an empty Middle layer. A zero or negative clearArea gives loops that run
						// zero times, so the test passes; for example, -11 yields dx from 5 while
						// dx < -5.
						if (placed)
						{
							span = clearArea;
							for (int dx = -span / 2; dx < span / 2 && placed; dx++)
							{
								for (int dy = -span / 2; dy < span / 2 && placed; dy++)
								{
									if (this.Inside(x + dx, y + dy) && this.gameBoard[x + dx, y + dy].Middle != ClientGUI1.TileIndex.None)
									{
										placed = false;
									}
								}
							}
						}
					}
					// A star named Organia is never accepted for a non-Antaran. The Antaran
					// override comes after every other check, so Antarans take the first star
					// drawn.
					if (starStruct.Name == "Organia")
					{
						placed = false;
					}
					if (tribe.bAntarans)
					{
						placed = true;
					}
					if (placed)
					{
						attempts = 0;
						searchRadius = 35;
						clearArea = 20 + this.Universe.Size * 60;
						minTerrain = 3;
						// Adds planets until the star has five, or until its planets other than
						// index 1 reach a combined MaxPop of at least 3, since 8 plus that sum
						// must exceed 10. Example: a first planet with MaxPop 2 gives 10, so a
						// second planet (index 1, not counted) is added, and then a third decides
						// again.
						bool enoughPop = false;
						while (!enoughPop && starStruct.Planet.Count < 5)
						{
							int dist = 1;
							bool distFree;
							// Finds the smallest distance from 1 upward that no planet of this
							// star already uses.
							do
							{
								distFree = true;
								for (int planetIdx = 0; planetIdx < starStruct.Planet.Count; planetIdx++)
								{
									ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[planetIdx];
									if (planetStruct.Dist == dist)
									{
										distFree = false;
									}
								}
								if (!distFree)
								{
									dist++;
								}
							}
							while (!distFree);
							this.GeneratePlanet(galaxyIndex, starIndex, dist, false);
							// Re-reads the star from the galaxy list so the local sees the planet
							// GeneratePlanet just stored.
							starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[starIndex];
							int totalPop = 8;
							for (int otherIdx = 0; otherIdx < starStruct.Planet.Count; otherIdx++)
							{
								if (otherIdx != 1)
								{
									ClientGUI1.PlanetStruct otherPlanet = (ClientGUI1.PlanetStruct)starStruct.Planet[otherIdx];
									totalPop += otherPlanet.MaxPop;
								}
							}
							if (totalPop > 10)
							{
								enoughPop = true;
							}
						}
						// Planet index 1 becomes the home world, so a star left with a single
						// planet gets a second one. It goes at distance 2 if the first planet sits
						// at 3, otherwise at 4.
						if (starStruct.Planet.Count == 1)
						{
							ClientGUI1.PlanetStruct firstPlanet = (ClientGUI1.PlanetStruct)starStruct.Planet[0];
							int newDist = firstPlanet.Dist;
							if (newDist == 3)
							{
								newDist = 2;
							}
							else
							{
								newDist = 4;
							}
							this.GeneratePlanet(galaxyIndex, starIndex, newDist, false);
							starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[starIndex];
						}
						// Home stars get color 3 and Antaran stars 0, and the Ground tile at the
						// star becomes color + 10. Every planet is renamed with the tribe's
						// start-planet name plus the numeral for its distance, and the star is
						// stored back before the home world is edited.
						starStruct.Color = 3;
						if (tribe.bAntarans)
						{
							starStruct.Color = 0;
						}
						starStruct.Name = this.TribeStartPlanet[tribe.Race];
						galaxyStruct.Star[starIndex] = starStruct;
						for (int planetIdx = 0; planetIdx < starStruct.Planet.Count; planetIdx++)
						{
							ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[planetIdx];
							planetStruct.Name = this.TribeStartPlanet[tribe.Race] + " " + this.PlanetRoman[planetStruct.Dist];
							planetStruct.Natives = false;
							planetStruct.Splinter = false;
							starStruct.Planet[planetIdx] = planetStruct;
						}
						this.gameBoard[starStruct.X, starStruct.Y].Ground = (ClientGUI1.TileIndex)(starStruct.Color + 10);
						// Only planet index 1 becomes the home world. These edits reach the star
						// through the write-back to Planet[1] further down, which also carries the
						// race 5 name change.
						ClientGUI1.PlanetStruct homePlanet = (ClientGUI1.PlanetStruct)starStruct.Planet[1];
						if (tribe.Race == 5)
						{
							homePlanet.Name = "Earth";
						}
						this.ChatText = "Placing Home World:" + homePlanet.Name;
						homePlanet.Gravity = 1;
						homePlanet.Mineral = 2;
						homePlanet.Spin = 5;
						homePlanet.Artefacts = false;
						homePlanet.GemDeposits = false;
						homePlanet.GoldDeposits = false;
						// Pirate home worlds start at size 1 with 2 * Difficulty people; all
						// others get size 2, type 4 and 8 people. AnimationStart depends on size:
						// size 2 gives 2800 + 80 = 2880.
						if (tribe.bPirates)
						{
							homePlanet.Pop = this.Universe.Difficulty * 2;
							homePlanet.Size = 1;
							homePlanet.Typ = 21;
						}
						else
						{
							homePlanet.Spin = 2;
							homePlanet.Typ = 4;
							homePlanet.Pop = 8;
							homePlanet.Size = 2;
						}
						homePlanet.AnimationStart = 2800 + homePlanet.Size * 40;
						homePlanet.AnimationLength = 40;
						// People gets one race entry per inhabitant counted in Pop at this point.
						for (int person = 0; person < homePlanet.Pop; person++)
						{
							homePlanet.People.Add(tribe.Race);
						}
						homePlanet.MaxPop = 12;
						homePlanet.Climate = 1;
						homePlanet.Race = tribe.Race;
						homePlanet.TribeName = tribe.TribeName;
						homePlanet.Natives = false;
						homePlanet.Splinter = false;
						tribe = (ClientGUI1.Tribe)this.TR[i];
						// With TEST set, tribe 0 starts with planet construction and terraforming.
						if (this.TEST > 0 && i == 0)
						{
							tribe.bPlanetConstruction = true;
							tribe.bTerraforming = true;
						}
						// Custom tribes read a comma list from index 7 on. Indices 7 to 15 set pop
						// growth, farming, industry, science, money, ship defense, ship attack,
						// ground combat and espionage from levels "1" to "3". Index 16 sets
						// government 0 to 3 from "1" to "4", indices 17 to 38 are flags, 39 is
						// Bonus and 40 is the tribe name. Other level values leave the trait as it
						// was. Fewer than 41 fields throws at the first missing index.
						if (tribe.bCustom)
						{
							this.Report("Custom:" + tribe.Customization);
							string[] fields = tribe.Customization.Split(new char[]
							{
								','
							});
							// field starts at 6 and every read pre-increments it, so reading order
							// alone decides which index each trait comes from. Inserting a read
							// shifts every later one.
							int field = 6;
							string popGrowthValue = fields[++field];
							if (popGrowthValue != null)
							{
								if (!(popGrowthValue == "1"))
								{
									if (!(popGrowthValue == "2"))
									{
										if (popGrowthValue == "3")
										{
											tribe.PopGrowth = 50;
										}
									}
									else
									{
										tribe.PopGrowth = 75;
									}
								}
								else
								{
									tribe.PopGrowth = 150;
								}
							}
							string farmingValue = fields[++field];
							if (farmingValue != null)
							{
								if (!(farmingValue == "1"))
								{
									if (!(farmingValue == "2"))
									{
										if (farmingValue == "3")
										{
											tribe.Farming = 2f;
										}
									}
									else
									{
										tribe.Farming = 1f;
									}
								}
								else
								{
									tribe.Farming = -0.5f;
								}
							}
							string industryValue = fields[++field];
							if (industryValue != null)
							{
								if (!(industryValue == "1"))
								{
									if (!(industryValue == "2"))
									{
										if (industryValue == "3")
										{
											tribe.Industry = 2f;
										}
									}
									else
									{
										tribe.Industry = 1f;
									}
								}
								else
								{
									tribe.Industry = -1f;
								}
							}
							string scienceValue = fields[++field];
							if (scienceValue != null)
							{
								if (!(scienceValue == "1"))
								{
									if (!(scienceValue == "2"))
									{
										if (scienceValue == "3")
										{
											tribe.Science = 2f;
										}
									}
									else
									{
										tribe.Science = 1f;
									}
								}
								else
								{
									tribe.Science = -1f;
								}
							}
							string moneyValue = fields[++field];
							if (moneyValue != null)
							{
								if (!(moneyValue == "1"))
								{
									if (!(moneyValue == "2"))
									{
										if (moneyValue == "3")
										{
											tribe.Money = 1f;
										}
									}
									else
									{
										tribe.Money = 0.5f;
									}
								}
								else
								{
									tribe.Money = -0.5f;
								}
							}
							string shipDefenseValue = fields[++field];
							if (shipDefenseValue != null)
							{
								if (!(shipDefenseValue == "1"))
								{
									if (!(shipDefenseValue == "2"))
									{
										if (shipDefenseValue == "3")
										{
											tribe.ShipDefense = 50;
										}
									}
									else
									{
										tribe.ShipDefense = 25;
									}
								}
								else
								{
									tribe.ShipDefense = -20;
								}
							}
							string shipAttackValue = fields[++field];
							if (shipAttackValue != null)
							{
								if (!(shipAttackValue == "1"))
								{
									if (!(shipAttackValue == "2"))
									{
										if (shipAttackValue == "3")
										{
											tribe.ShipAttack = 50;
										}
									}
									else
									{
										tribe.ShipAttack = 20;
									}
								}
								else
								{
									tribe.ShipAttack = -20;
								}
							}
							string groundCombatValue = fields[++field];
							if (groundCombatValue != null)
							{
								if (!(groundCombatValue == "1"))
								{
									if (!(groundCombatValue == "2"))
									{
										if (groundCombatValue == "3")
										{
											tribe.GroundCombat = 20;
										}
									}
									else
									{
										tribe.GroundCombat = 10;
									}
								}
								else
								{
									tribe.GroundCombat = -10;
								}
							}
							string espionageValue = fields[++field];
							if (espionageValue != null)
							{
								if (!(espionageValue == "1"))
								{
									if (!(espionageValue == "2"))
									{
										if (espionageValue == "3")
										{
											tribe.Espionage = 20;
										}
									}
									else
									{
										tribe.Espionage = 10;
									}
								}
								else
								{
									tribe.Espionage = -10;
								}
							}
							string governmentValue = fields[++field];
							if (governmentValue != null)
							{
								if (!(governmentValue == "1"))
								{
									if (!(governmentValue == "2"))
									{
										if (!(governmentValue == "3"))
										{
											if (governmentValue == "4")
											{
												tribe.Government = 3;
											}
										}
										else
										{
											tribe.Government = 2;
										}
									}
									else
									{
										tribe.Government = 1;
									}
								}
								else
								{
									tribe.Government = 0;
								}
							}
							// Flags 17 to 38 in this order. Only the exact string "1" sets a flag,
							// and none is cleared here.
							if (fields[++field] == "1")
							{
								tribe.LowG = true;
							}
							if (fields[++field] == "1")
							{
								tribe.HighG = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Aquatic = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Subterran = true;
							}
							if (fields[++field] == "1")
							{
								tribe.LargeHomeWorld = true;
							}
							if (fields[++field] == "1")
							{
								tribe.RichHomeWorld = true;
							}
							if (fields[++field] == "1")
							{
								tribe.PoorHomeWorld = true;
							}
							if (fields[++field] == "1")
							{
								tribe.ArtefactsWorld = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Cybernetic = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Lithovore = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Repulsive = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Charismatic = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Uncreative = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Creative = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Tolerant = true;
							}
							if (fields[++field] == "1")
							{
								tribe.FantasticTrader = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Lucky = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Omniscient = true;
							}
							if (fields[++field] == "1")
							{
								tribe.StealthyShips = true;
							}
							if (fields[++field] == "1")
							{
								tribe.TransDimensional = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Warlord = true;
							}
							if (fields[++field] == "1")
							{
								tribe.Telepathic = true;
							}
							// Convert.ToInt32 throws on a non-numeric Bonus field.
							tribe.Bonus = Convert.ToInt32(fields[++field]);
							tribe.TribeName = fields[++field];
						}
						else
						{
							tribe.Bonus = 100;
							tribe.TribeName = this.TribeName[tribe.Race];
							switch (tribe.Race)
							{
							case 0:
								tribe.Government = 1;
								tribe.ShipDefense = 50;
								tribe.ArtefactsWorld = true;
								homePlanet.Artefacts = true;
								break;
							case 1:
								tribe.Government = 1;
								tribe.ShipAttack = 20;
								tribe.GroundCombat = 10;
								tribe.HighG = true;
								homePlanet.Gravity = 2;
								homePlanet.Spin = 6;
								break;
							case 2:
								tribe.Government = 1;
								tribe.Espionage = 20;
								tribe.StealthyShips = true;
								homePlanet.Spin = 3;
								break;
							case 3:
								tribe.Government = 0;
								tribe.Omniscient = true;
								tribe.ShipAttack = 20;
								tribe.ShipDefense = 25;
								tribe.Telepathic = true;
								tribe.Espionage = 10;
								break;
							case 4:
								tribe.Government = 1;
								tribe.FantasticTrader = true;
								tribe.Money = 1f;
								tribe.Lucky = true;
								tribe.LowG = true;
								tribe.GroundCombat = -10;
								homePlanet.Gravity = 0;
								homePlanet.Spin = 3;
								break;
							case 5:
								tribe.Government = 2;
								tribe.Charismatic = true;
								break;
							case 6:
								tribe.Government = 3;
								tribe.Farming = 1f;
								tribe.Industry = 1f;
								// Size 3 home worlds recompute AnimationStart, 2800 + 120 = 2920,
								// and get MaxPop 16.
								homePlanet.Size = 3;
								homePlanet.AnimationStart = 2800 + homePlanet.Size * 40;
								homePlanet.AnimationLength = 40;
								homePlanet.MaxPop = 16;
								tribe.Uncreative = true;
								break;
							case 7:
								tribe.Government = 1;
								tribe.Industry = 2f;
								tribe.Cybernetic = true;
								break;
							case 8:
								tribe.Government = 1;
								tribe.ShipAttack = 50;
								homePlanet.Mineral = 3;
								tribe.Warlord = true;
								break;
							case 9:
								tribe.Government = 1;
								tribe.Science = 2f;
								tribe.LowG = true;
								homePlanet.Size = 3;
								homePlanet.AnimationStart = 2800 + homePlanet.Size * 40;
								homePlanet.AnimationLength = 40;
								homePlanet.MaxPop = 16;
								tribe.Creative = true;
								homePlanet.Gravity = 0;
								homePlanet.Spin = 3;
								break;
							case 10:
								tribe.Government = 0;
								tribe.PopGrowth = 50;
								tribe.Farming = 1f;
								tribe.Espionage = -10;
								tribe.Subterran = true;
								homePlanet.Size = 3;
								homePlanet.AnimationStart = 2800 + homePlanet.Size * 40;
								homePlanet.AnimationLength = 40;
								homePlanet.MaxPop = 16;
								break;
							case 11:
								tribe.Government = 1;
								tribe.PopGrowth = 200;
								tribe.Lithovore = true;
								tribe.Repulsive = true;
								tribe.Tolerant = true;
								// Race 11 uses another animation base, 3600 + Size * 40, which
								// gives 3680 at size 2.
								homePlanet.Typ = 12;
								homePlanet.Climate = 7;
								homePlanet.AnimationStart = 3600 + homePlanet.Size * 40;
								homePlanet.AnimationLength = 39;
								break;
							case 12:
								tribe.Government = 1;
								tribe.Aquatic = true;
								tribe.TransDimensional = true;
								homePlanet.Typ = 2;
								homePlanet.AnimationStart = 4200 + homePlanet.Size * 40;
								homePlanet.AnimationLength = 40;
								homePlanet.Climate = 2;
								break;
							case 14:
								tribe.TransDimensional = true;
								homePlanet.Climate = 8;
								homePlanet.Size = 4;
								homePlanet.Typ = 7;
								homePlanet.MaxPop = 50;
								homePlanet.Pop = 1;
								tribe.Lithovore = true;
								tribe.Tolerant = true;
								tribe.BC = 100000;
								homePlanet.GemDeposits = true;
								homePlanet.GoldDeposits = true;
								// AntaranAttackMax falls as difficulty rises: difficulty 3 gives
								// 110 - 60 = 50.
								this.AntaranAttackMax = 110 - this.Universe.Difficulty * 20;
								homePlanet.AnimationStart = 3200 + homePlanet.Size * 40;
								homePlanet.AnimationLength = 39;
								break;
							case 15:
								tribe.Government = 0;
								tribe.FuelRange = 500;
								tribe.ShipAttack = 20;
								// BC grows with difficulty, 400 at difficulty 3. Gem deposits come
								// above difficulty 3 and gold above 4.
								tribe.BC = 100 + this.Universe.Difficulty * 100;
								if (this.Universe.Difficulty > 3)
								{
									homePlanet.GemDeposits = true;
								}
								if (this.Universe.Difficulty > 4)
								{
									homePlanet.GoldDeposits = true;
								}
								break;
							}
						}
						// Gravity adjustments run after both the custom and preset paths, so they
						// stack. Race 4's preset -10 ground combat plus LowG ends at -20, and race
						// 1's +10 plus HighG ends at +20.
						if (tribe.LowG)
						{
							tribe.GroundCombat -= 10;
						}
						if (tribe.HighG)
						{
							tribe.GroundCombat += 10;
						}
						// Tribes at index SpAnz and above, reported as NPC below, get research
						// category 6. Their sub-category is 0 if they are Lithovore, Cybernetic or
						// Uncreative, and 1 otherwise.
						if (i >= this.SpAnz)
						{
							tribe.ResearchCategory = 6;
							if (tribe.Lithovore || tribe.Cybernetic || tribe.Uncreative)
							{
								tribe.SubResearchCategory = 0;
							}
							else
							{
								tribe.SubResearchCategory = 1;
							}
						}
						// SpyBonus is 100 plus Espionage: 20 gives 120, -10 gives 90.
						tribe.SpyBonus = 100 + tribe.Espionage;
						// MaxPopStart records MaxPop after all presets. The planet then goes back
						// into slot 1, and its board tile is set from its type: 90 + 4 * 10 = 130
						// for type 4.
						homePlanet.MaxPopStart = homePlanet.MaxPop;
						starStruct.Planet[1] = homePlanet;
						this.gameBoard[homePlanet.X, homePlanet.Y].Ground = (ClientGUI1.TileIndex)(90 + homePlanet.Typ * 10);
						// An Omniscient tribe at index SpNr - 1 has the horizon cleared within 200
						// of its home world.
						if (tribe.Omniscient && i == this.SpNr - 1)
						{
							this.ClearHorizont(homePlanet.X, homePlanet.Y, 200);
						}
						tribe.BaseScanRange = 3;
						if (this.Universe.TechLevel > 1)
						{
							tribe.BaseScanRange = 5;
						}
						// The tribe is stored before CreateTC and read back after it, so CreateTC
						// gets the finished tribe and the local holds the town center at
						// TownCenter[0].
						this.TR[i] = tribe;
						this.CreateTC(i, 1, homePlanet.X, homePlanet.Y, 0);
						tribe = (ClientGUI1.Tribe)this.TR[i];
						ClientGUI1.TC capital = (ClientGUI1.TC)tribe.TownCenter[0];
						ClientGUI1.TCTyp capitalTyp = (ClientGUI1.TCTyp)this.TCT[capital.Typ];
						this.gameBoard[capital.X, capital.Y].Middle = (ClientGUI1.TileIndex)(capitalTyp.Animation + tribe.BannerColor);
						// Staffing is chosen in this order, so a tribe that is both Antaran and
						// Lithovore gets Antaran staffing. The default is 4 farmers, 2 workers and
						// 2 researchers.
						if (tribe.bAntarans)
						{
							capital.Farmer = 1;
							capital.Worker = 1;
							capital.Researcher = 0;
						}
						else if (tribe.Lithovore)
						{
							capital.Farmer = 0;
							capital.Worker = 6;
							capital.Researcher = 2;
						}
						else if (tribe.Cybernetic)
						{
							capital.Farmer = 3;
							capital.Worker = 3;
							capital.Researcher = 2;
						}
						else if (tribe.bPirates)
						{
							capital.Farmer = this.Universe.Difficulty;
							capital.Worker = this.Universe.Difficulty;
							capital.Researcher = 0;
						}
						else
						{
							capital.Farmer = 4;
							capital.Worker = 2;
							capital.Researcher = 2;
						}
						// Four marines, or eight for a Warlord tribe.
						capital.iMarines = 4;
						if (tribe.Warlord)
						{
							capital.iMarines = 8;
						}
						// g, s and p receive the galaxy index, the star index and 1, the home
						// world's planet slot.
						capital.g = galaxyIndex;
						capital.s = starIndex;
						capital.p = 1;
						capital.Name = homePlanet.Name;
						// Buildings 5 and 60 go to each capital placed here. Antarans gain more as
						// Difficulty rises: 9 above 1, 22 above 2, 23 above 3 and 27 above 4.
						capital.Building[5] = true;
						capital.Building[60] = true;
						if (tribe.bPirates)
						{
							capital.Building[9] = true;
						}
						else if (tribe.bAntarans)
						{
							capital.Building[4] = true;
							if (this.Universe.Difficulty > 1)
							{
								capital.Building[9] = true;
							}
							if (this.Universe.Difficulty > 2)
							{
								capital.Building[22] = true;
							}
							if (this.Universe.Difficulty > 3)
							{
								capital.Building[23] = true;
							}
							if (this.Universe.Difficulty > 4)
							{
								capital.Building[27] = true;
							}
							capital.Building[26] = true;
							capital.Building[59] = true;
							capital.Building[38] = true;
							tribe.Weapon[14] = true;
							tribe.Weapon[13] = true;
							tribe.Weapon[24] = true;
							tribe.iRifle = 4;
							tribe.bAntiGravHarness = true;
							tribe.bPersonalShield = true;
							tribe.bPoweredArmor = true;
						}
						else
						{
							capital.Building[2] = true;
						}
						// Writes the capital into TownCenter[0], sets the battle point to its
						// position and stores the tribe back before any units are created.
						tribe.bCapitol = true;
						tribe.TownCenter[0] = capital;
						tribe.Battlety = capital.Y;
						tribe.Battletx = capital.X;
						tribe.BattleRound = 0;
						this.TR[i] = tribe;
						// Pirates get no unit here. Antarans get one per Difficulty level, offset
						// by dirx and diry, and the first one is bound to leader 62 in both L[62]
						// and the peon. Others get one at (X, Y + 1). The per-tribe value 7 + 8 *
						// i or 5 + 8 * i gives each tribe index its own block of eight.
						if (!tribe.bPirates)
						{
							if (tribe.bAntarans)
							{
								for (int peonIndex = 0; peonIndex < this.Universe.Difficulty; peonIndex++)
								{
									int tcPeNr = this.CreatePeon(i, peonIndex + 1, homePlanet.X + this.dirx[peonIndex], homePlanet.Y + this.diry[peonIndex], homePlanet.X + this.dirx[peonIndex], homePlanet.Y + this.diry[peonIndex], 0, 7 + 8 * i, galaxyIndex, starIndex, 1);
									if (peonIndex == 0)
									{
										ClientGUI1.LeaderTyp leaderTyp = (ClientGUI1.LeaderTyp)this.L[62];
										this.Report(tribe.Name + " " + leaderTyp.Name);
										leaderTyp.bExist = true;
										leaderTyp.TrNr = i;
										leaderTyp.bVisible = true;
										leaderTyp.bHired = true;
										leaderTyp.TcPeNr = tcPeNr;
										this.L[62] = leaderTyp;
										ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[tcPeNr];
										peon.Leader = 62;
										tribe.P[tcPeNr] = peon;
									}
								}
							}
							else
							{
								this.CreatePeon(i, 1, homePlanet.X, homePlanet.Y + 1, homePlanet.X, homePlanet.Y + 1, 0, 5 + 8 * i, galaxyIndex, starIndex, 1);
							}
						}
						// Above tech level 1 every tribe gets extra units around the home planet,
						// and the unit at P[1] has Leader set to 0. Above tech level 2 the tribe
						// also gets ResearchBonus 1000 and BC 1000, which replaces any BC from a
						// race preset, plus five more units.
						if (this.Universe.TechLevel > 1)
						{
							if (tribe.bAntarans)
							{
								this.CreatePeon(i, i + 2, homePlanet.X + 2, homePlanet.Y - 2, homePlanet.X + 3, homePlanet.Y + 3, 0, this.AntaranTitanTyp, galaxyIndex, starIndex, 1);
							}
							this.CreatePeon(i, i + 1, homePlanet.X - 1, homePlanet.Y - 1, homePlanet.X - 1, homePlanet.Y - 3, 0, 8 + 8 * i, galaxyIndex, starIndex, 1);
							if (!tribe.bPirates && !tribe.bAntarans)
							{
								this.CreatePeon(i, i + 2, homePlanet.X + 1, homePlanet.Y + 1, homePlanet.X + 1, homePlanet.Y + 2, 0, 0, galaxyIndex, starIndex, 1);
							}
							else
							{
								this.CreatePeon(i, i + 2, homePlanet.X + 1, homePlanet.Y + 1, homePlanet.X + 1, homePlanet.Y + 3, 0, 8 + 8 * i, galaxyIndex, starIndex, 1);
							}
							ClientGUI1.Peon secondPeon = (ClientGUI1.Peon)tribe.P[1];
							secondPeon.Leader = 0;
							tribe.P[1] = secondPeon;
							if (this.Universe.TechLevel > 2)
							{
								tribe = (ClientGUI1.Tribe)this.TR[i];
								tribe.ResearchBonus = 1000;
								tribe.BC = 1000;
								this.TR[i] = tribe;
								this.CreatePeon(i, i + 4, homePlanet.X + 2, homePlanet.Y + 1, homePlanet.X + 2, homePlanet.Y + 3, 0, 0, galaxyIndex, starIndex, 1);
								this.CreatePeon(i, i + 5, homePlanet.X + 3, homePlanet.Y + 1, homePlanet.X + 3, homePlanet.Y + 3, 0, 0, galaxyIndex, starIndex, 1);
								this.CreatePeon(i, i + 6, homePlanet.X + 1, homePlanet.Y + 3, homePlanet.X + 1, homePlanet.Y + 5, 0, 8 + 8 * i + 2, galaxyIndex, starIndex, 1);
								this.CreatePeon(i, i + 7, homePlanet.X + 2, homePlanet.Y + 3, homePlanet.X + 2, homePlanet.Y + 5, 0, 8 + 8 * i + 2, galaxyIndex, starIndex, 1);
								this.CreatePeon(i, i + 8, homePlanet.X + 3, homePlanet.Y + 3, homePlanet.X + 3, homePlanet.Y + 5, 0, 8 + 8 * i + 3, galaxyIndex, starIndex, 1);
							}
							this.CreatePeon(i, i + 3, homePlanet.X + 1, homePlanet.Y - 1, homePlanet.X + 3, homePlanet.Y - 1, 0, 8 + 8 * i, galaxyIndex, starIndex, 1);
						}
						// The report line starts with "PL" for the first SpAnz tribes and "NPC"
						// for the rest, followed by the one-based tribe number.
						if (i < this.SpAnz)
						{
							this.Report(string.Concat(new object[]
							{
								"PL ",
								i + 1,
								" ",
								tribe.LeaderName,
								" ",
								tribe.TribeName,
								" ",
								tribe.BannerColor
							}));
						}
						else
						{
							this.Report(string.Concat(new object[]
							{
								"NPC",
								i + 1,
								" ",
								tribe.LeaderName,
								" ",
								tribe.TribeName,
								" ",
								tribe.BannerColor
							}));
						}
					}
				}
				// Reached only when every attempt failed. The tribe has no town center, so later
				// tribes' spacing checks skip it.
				if (!placed)
				{
					this.Report("No Room for a tribe !" + (i + 1));
					this.AddMsg("Not enough room for tribe " + (i + 1));
				}
			}
		}
		/// <summary>
		/// Rebuilds every tile of gameBoard. The first pass clears all three layers; the second
		/// gives each tile a star on the Ground layer with chance 1/16, an empty Middle layer and
		/// Gruben4 on the Foreground.
		/// </summary>
		public void CreateEmptySpace()
		{
			// Seeded with the game's seed: GenerateGalaxy counts these stars when it places cosmic
			// objects, so every client must lay out the same ones.
			Random random = new Random(Seed);
			for (int i = 0; i < this.gameBoard.GetLength(0); i++)
			{
				for (int j = 0; j < this.gameBoard.GetLength(1); j++)
				{
					this.gameBoard[i, j].Ground = ClientGUI1.TileIndex.None;
					this.gameBoard[i, j].Middle = ClientGUI1.TileIndex.None;
					this.gameBoard[i, j].Foreground = ClientGUI1.TileIndex.None;
				}
			}
			for (int k = 0; k < this.gameBoard.GetLength(0); k++)
			{
				for (int l = 0; l < this.gameBoard.GetLength(1); l++)
				{
					// Among star tiles, Nova takes 1/16, DoppelStern 15/128, Stern1 105/512 and
					// Stern2 315/512. Overall, about 3.8% of tiles are Stern2 and 1 in 256 is a
					// Nova. Tiles draw different numbers of values, so changing the branch order
					// or a test changes every later tile for all clients.
					if (random.Next(16) == 1)
					{
						if (random.Next(16) == 1)
						{
							this.gameBoard[k, l].Ground = ClientGUI1.TileIndex.Nova;
						}
						else if (random.Next(8) == 1)
						{
							this.gameBoard[k, l].Ground = ClientGUI1.TileIndex.DoppelStern;
						}
						else if (random.Next(4) == 1)
						{
							this.gameBoard[k, l].Ground = ClientGUI1.TileIndex.Stern1;
						}
						else
						{
							this.gameBoard[k, l].Ground = ClientGUI1.TileIndex.Stern2;
						}
					}
					else
					{
						this.gameBoard[k, l].Ground = ClientGUI1.TileIndex.None;
					}
					this.gameBoard[k, l].Middle = ClientGUI1.TileIndex.None;
					this.gameBoard[k, l].Foreground = ClientGUI1.TileIndex.Gruben4;
				}
			}
		}
	}
}
