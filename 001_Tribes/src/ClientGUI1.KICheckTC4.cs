/*
 * Picks what an NPC tribe's living town centers should finish early or queue next, based on the
 * tribe's BC treasury and each center's Production, BC and Waste. For each living center it may
 * first pay 2 BC per remaining production unit to finish a running ship or upgrade. Then, if the
 * center has no orders and no countdown, it appends order strings: "PeonCreate" or "PeonUpgrade",
 * followed by the one-based tribe number, center number and type or structure code. Ships come
 * from scrap, colonisation, freighter and military rules. Buildings follow tech flags and planet
 * data, and an order-count snapshot limits most of them to one per call. Updated centers and the
 * tribe are written back, and any exception is reported and ends the pass.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;

namespace Tribes {
    public partial class ClientGUI1 : System.Windows.Forms.Form {

        /// <summary>
        /// NPCNr is the zero-based index into TR and into each tribe's Diplomacy list. Every order
        /// string built below adds 1 to it, and adds 1 to the center index t as well, so order
        /// consumers receive one-based numbers.
        /// </summary>
        public void KICheckTC4(int NPCNr)
        {
            // A single try wraps the whole pass. An exception in one center stops the loop, so
            // later centers get no orders in that call, but changes already written back stay.
            try
            {
            // The tribe is read once here and is written back into TR after each treasury change.
            // This keeps TR[NPCNr] in step with the local copy.
            Tribe Tribe = (Tribe)TR[NPCNr];
            // MADEPEONSHIP is declared outside the center loop, so the freighter order further
            // down goes to at most one center per call. The first idle center that meets the
            // freighter test takes it.
            bool MADEPEONSHIP = false;
            // GetTCAlive gives the number of living centers. It scales the spending gate below and
            // is also used again in the second LensMan test.
            int TotalTCs = GetTCAlive(NPCNr);
            // Nothing is bought or queued unless income and treasury both exceed what the tribe's
            // size asks for. For example, 3 living centers need BCNew of at least 4 and BC of at
            // least 181. With zero living centers, any positive BCNew and BC pass, but the loop
            // then skips every center.
            if (Tribe.BCNew > TotalTCs && Tribe.BC > 60 * TotalTCs)
            {
                // Centers are visited in list order. Earlier centers therefore spend from the
                // shared Tribe.BC first, and the first qualifying center takes the freighter
                // order.
                for (int t = 0; t < Tribe.TownCenter.Count; t++)
                {
                    TC TmpTC = (TC)Tribe.TownCenter[t];
                    // Dead centers (Live of 0 or below) get neither buy-outs nor orders.
                    if (TmpTC.Live <= 0) continue;

                    //TakeOrders
                    if (TmpTC.CountDown > 1)
                    {
                        // FinishInBC stays 0 when no known production is running. The zero then
                        // fails the FinishInBC > 0 test, so nothing is bought.
                        int FinishInBC = 0;
                        // TimeLeft marks that FinishInBC came from a real production entry, either
                        // a ship type or one of the accepted upgrades.
                        bool TimeLeft = false;
                        // A non-negative NextPeonTyp indexes PT as a ship type. Negative values
                        // encode an upgrade instead.
                        if (TmpTC.NextPeonTyp >= 0)
                        {
                            // The TC type entry is looked up only to read MaxStructure for the
                            // test below.
                            TCTyp TmpTCTyp = (TCTyp)TCT[TmpTC.Typ];
                            // Ship production is bought only while StructuredRemained is below the
                            // type's MaxStructure. If it has reached that value, FinishInBC stays
                            // 0.
                            if (TmpTC.StructuredRemained < TmpTCTyp.MaxStructure)
                            {
                                PeonTyp p = (PeonTyp)PT[TmpTC.NextPeonTyp];
                                // The remaining time is the type's ProductionTime minus what has
                                // been produced so far, cast to int. For example, 20 minus 7.5
                                // gives 20 - 7 = 13.
                                FinishInBC = p.ProductionTime - (int)TmpTC.ProductionNow;
                                TimeLeft = true;
                            }
                        }
                        else
                        {
                            // A negative value decodes as -(NextPeonTyp + 1). For example, -6
                            // gives 5 and -9 gives 8.
                            int PeonTyp = -(TmpTC.NextPeonTyp + 1);
                            // Only decoded upgrade numbers 5 through 8 are bought out. Any other
                            // upgrade keeps FinishInBC at 0.
                            if (PeonTyp < 9 && PeonTyp > 4)
                            {
                            //PeonUpgrade
                                UpgradeTyp u = (UpgradeTyp)UT[PeonTyp];
                                // The remaining time is the upgrade's Duration minus
                                // ProductionNow, and UT is indexed by the decoded number.
                                FinishInBC = u.Duration - (int)TmpTC.ProductionNow;
                                TimeLeft = true;
                            }
                        }

                        // Finishing costs two BC per remaining unit, and the treasury must cover
                        // it. For example, FinishInBC 12 needs BC of at least 24 and then deducts
                        // 24. A result of 0 or less, from finished or overshot production, is
                        // never bought.
                        if (2 * FinishInBC <= Tribe.BC && Tribe.BC > 0 && FinishInBC > 0)
                        {
                            if (TimeLeft)
                            {
                                // This deduction happens before later centers are checked, so they
                                // see the reduced treasury in both this test and the BC gates
                                // further down.
                                Tribe.BC -= 2 * FinishInBC;
                                // CountDown 1 and ProductionNow 0 put the center into its final
                                // step. Because the build block below needs CountDown 0, this
                                // center queues nothing more in the same call.
                                TmpTC.CountDown = 1;
                                TmpTC.ProductionNow = 0;
                                // Logs the amount paid and the center's name.
                                Report("KI: Prod. fin." + 2 * FinishInBC + " BC in " + TmpTC.Name);
                                // Both the center and the tribe are stored back at once, so TR
                                // holds the reduced BC.
                                Tribe.TownCenter[t] = TmpTC;
                                TR[NPCNr] = Tribe;
                            }
                        }
                    }

                    //Bauschleife
                    if (TmpTC.OrderList.Count == 0 && TmpTC.CountDown == 0)
                    {
                        //Nicht am bauen!

                        GalaxyStruct TmpGalaxy = (GalaxyStruct)Universe.Galaxy[TmpTC.g];
                        // The center's g, s and p fields index galaxy, star and planet. The star
                        // is also used below to scan its other planets.
                        StarStruct TmpStar = (StarStruct)TmpGalaxy.Star[TmpTC.s];
                        PlanetStruct TmpPlanet = (PlanetStruct)TmpStar.Planet[TmpTC.p];
                        // Every order below is assigned to szOrder and then added to OrderList.
                        // The variable itself carries nothing between orders.
                        string szOrder = "";

                        // IFactoryCount is filled only inside the spaceflight block. If that block
                        // is skipped, it stays 0.
                        int IFactoryCount = 0;
                        // isBiggest stays true unless another living center has strictly higher
                        // Production. A single center is always biggest, and centers tied for the
                        // top each count as biggest. It gates the Capitol, GalacticCyberNet and
                        // DimensionPortal orders.
                        bool isBiggest = true;
                        for (int s = 0; s < Tribe.TownCenter.Count; s++)
                        {
                            if (s != t)
                            {
                                TC TmpTC2 = (TC)Tribe.TownCenter[s];
                                if (TmpTC2.Live > 0 && TmpTC2.Production > TmpTC.Production)
                                    isBiggest = false;
                            }
                        }

                        // Building slot 5 is tested directly and the order code is 5 + 1. This
                        // follows the same one-based code used by the other PeonUpgrade orders.
                        if (!(bool)TmpTC.Building[5])
                        {
                            // The order is queued if Government % 4 is 0 or 1, or the planet has
                            // Pop above 3, or it is full. For example, government 6 (6 % 4 = 2) on
                            // a planet with Pop 2 of MaxPop 5 queues nothing.
                            if (Tribe.Government % 4 < 2 || TmpPlanet.Pop > 3 || TmpPlanet.Pop == TmpPlanet.MaxPop)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (5 + 1);
                                TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        // FreighterCount, like IFactoryCount, stays 0 when the spaceflight block
                        // below is skipped.
                        int FreighterCount = 0;

                        // Fleet pruning, the colony-side freighter order and colony or outpost
                        // ships all require SpaceFlight above 1 and some WarpTechnology.
                        if (Tribe.Upgrades[(int)U.SpaceFlight] > 1 && Tribe.Upgrades[(int)U.WarpTechnology] > 0)
                        {
                        //bauschleife - Peon

                        //raus
                        for (int p = 0; p < Tribe.P.Count; p++)
                        {
                            // Only living peons are counted. The limits are five of type 0 and two
                            // of type 4, and each surplus peon is scrapped in list order.
                            Peon Peon = (Peon)Tribe.P[p];
                            if (Peon.Live > 0)
                            {
                                if (Peon.Typ == 0)
                                {
                                    // The counter rises before the limit test, so after the loop
                                    // it holds every living type-0 peon found, scrapped ones
                                    // included. For example, 7 found leaves IFactoryCount at 7,
                                    // with the sixth and seventh scrapped.
                                    IFactoryCount++;
                                    if (IFactoryCount > 5)
                                    {
                                        // Setting Live to 0 and storing the peon back is how the
                                        // scrap is recorded. The peon stays in the list.
                                        Peon.Live = 0;
                                        PeonTyp TmpPeonTyp = (PeonTyp)PT[Peon.Typ];
                                        Report(Peon.Name + " of " + Tribe.TribeName + " scrapped for " + (BaseCosts[TmpPeonTyp.Class] / 4) + " BC.");
                                        // The refund is a quarter of the class base cost, with
                                        // integer division. For example, a BaseCosts entry of 50
                                        // refunds 12 BC and one of 3 refunds 0.
                                        Tribe.BC += BaseCosts[TmpPeonTyp.Class] / 4;
                                        Tribe.P[p] = Peon;
                                    }
                                }
                                if (Peon.Typ == 4)
                                {
                                    // This count includes scrapped freighters too, so after the
                                    // loop FreighterCount is 0 only when the tribe had no living
                                    // type-4 peon at all.
                                    FreighterCount++;
                                    if (FreighterCount > 2)
                                    {
                                        Peon.Live = 0;
                                        PeonTyp TmpPeonTyp = (PeonTyp)PT[Peon.Typ];
                                        Report(Peon.Name + " of " + Tribe.TribeName + " scrapped for " + (BaseCosts[TmpPeonTyp.Class] / 4) + " BC.");
                                        Tribe.BC += BaseCosts[TmpPeonTyp.Class] / 4;
                                        Tribe.P[p] = Peon;
                                    }
                                }
                            }
                        }
                        // Stores the tribe so TR carries the scrapped peons and the added refunds.
                        TR[NPCNr] = Tribe;
                        //Freighter

                        //rein
                        bool FreighterNeeded = false;
                        // Empty targets are looked for only if the home planet has Pop above 1.
                        // Any other planet of the same star with Climate below 9 and Pop 0 counts.
                        if (TmpPlanet.Pop > 1)
                        {
                            for (int p = 0; p < TmpStar.Planet.Count; p++)
                            {
                                if (p != TmpTC.p)
                                {
                                    PlanetStruct TmpPlanet2 = (PlanetStruct)TmpStar.Planet[p];
                                    if (TmpPlanet2.Climate < 9 && TmpPlanet2.Pop == 0)
                                        FreighterNeeded = true;
                                }
                            }
                        }
                        // If an empty target exists and no type-4 ship survived the scrap pass,
                        // ship type 5 is queued. The colony field is t + 1, as in every other
                        // order.
                        if (FreighterNeeded && FreighterCount == 0)
                        {
                            // The order also needs some positive Production at this center.
                            if (TmpTC.Production > 0)
                            {
                                szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (5);
                                TmpTC.OrderList.Add(szOrder);
                            }
                        }
                        else
                        {
                            //Colony Ship
                            bool Emergency = (bApocalypse || bEmpireStrikeBack);
                            int MinProduction = 10;
                            // Each other player counts as a threat only if contact is made, it is
                            // not pirate or Antaran, it is still in the game and its stance is
                            // OffWarSpec. Each such rival raises MinProduction by 10. For example,
                            // two of them give MinProduction 30 and set Emergency.
                            for (int n = 0; n < Universe.Players; n++)
                            {
                                if (n != NPCNr)
                                {
                                    Tribe TmpTribe2 = (Tribe)TR[n];
                                    DiplomacyTyp TmpDiplomacy2 = (DiplomacyTyp)Tribe.Diplomacy[n];
                                    if (!TmpTribe2.bPirates && !TmpTribe2.bAntarans && TmpDiplomacy2.Contact && !TmpTribe2.bGameOver)
                                        if (TmpDiplomacy2.Stance == (int)Diplomacy.OffWarSpec)
                                        {
                                            Emergency = true;
                                            MinProduction += 10;
                                        }
                                }
                            }

                            // In an emergency the colony ship is allowed only while there is no
                            // living type-0 peon. Otherwise fewer than three are required.
                            int MaxIFacs = 3;
                            if (Emergency)
                                MaxIFacs = 1;

                            // A colony ship (type 1) needs home Pop above 2, a type-0 count below
                            // the cap, Production above MinProduction and ColonyAvailable. Failing
                            // that, an outpost ship (type 2) is tried, but only when colonies are
                            // not available and outposts are.
                            if (TmpPlanet.Pop > 2 && IFactoryCount < MaxIFacs && TmpTC.Production > MinProduction && ColonyAvailable(NPCNr))
                            {
                                szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (1);
                                TmpTC.OrderList.Add(szOrder);
                            }
                            else
                                if (TmpTC.Production > MinProduction && !ColonyAvailable(NPCNr) && OutpostAvailable(NPCNr))
                            {
                                szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (2);
                                TmpTC.OrderList.Add(szOrder);
                            }
                        }
                        }

                        //2. Freighter
                        if (Tribe.Upgrades[(int)U.SpaceFlight] > 0 && !MADEPEONSHIP && Tribe.FreighterUsed > Tribe.FreighterTotal && TmpTC.Production > 5)
                        {
                            szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (4);
                            TmpTC.OrderList.Add(szOrder);
                            MADEPEONSHIP = true;
                        }
                        
                        //KI-MilitaryArchitecture
                        if (Tribe.Upgrades[(int)U.SpaceFlight] > 0 && Tribe.Upgrades[(int)U.WarpTechnology] > 0 && Tribe.Upgrades[(int)U.SpecWarpSpeed1] > 0)
                        {
                            // A center with a Starport, BattleStation or StarFortress may get up
                            // to four ship orders: a planetoid, an antimatter cloud, one heavy
                            // ship (Doomsday, Titan or Destroyer) and one light ship (Cruiser,
                            // Escort or Fighter). A center with none of these gets only an Escort
                            // or a Fighter.
                            if ((bool)TmpTC.Building[(int)TCStructure.Starport] || (bool)TmpTC.Building[(int)TCStructure.BattleStation] || (bool)TmpTC.Building[(int)TCStructure.StarFortress])
                            {
                                if (Tribe.BCNew > 7 && Tribe.bBulletPlanet && TmpTC.Production > 20)
                                {
                                    // The tribe's stored PlanetoidTyp is used as a zero-based type
                                    // and sent as one-based.
                                    szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + ((Tribe.PlanetoidTyp) + 1);
                                    TmpTC.OrderList.Add(szOrder);
                                }
                                if (Tribe.BCNew > 7 && Tribe.bAntiMatterCloud && TmpTC.Production > 25)
                                {
                                    szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + ((Tribe.AntiMatterCloudTyp) + 1);
                                    TmpTC.OrderList.Add(szOrder);
                                }
                                if (Tribe.BCNew > 6 && Tribe.bDoomStarConstruction && TmpTC.Production > 25)
                                {
                                    // GetBestShip returns a zero-based type for the requested
                                    // class, and every ship order adds 1 to it.
                                    szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Doomsday) + 1);
                                    TmpTC.OrderList.Add(szOrder);
                                    if (DETAIL > (int)Logging.KI)
                                        Report(Tribe.TribeName + " DOOM!");
                                }
                                else
                                    if (Tribe.BCNew > 5 && Tribe.bTitanConstruction && TmpTC.Production > 20)
                                    {
                                        szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Titan) + 1);
                                        TmpTC.OrderList.Add(szOrder);
                                        if (DETAIL > (int)Logging.KI)
                                            Report(Tribe.TribeName + " TITAN!");
                                    }
                                    else
                                        if (Tribe.BCNew > 4 && TmpTC.Production > 15)
                                        {
                                            szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Destroyer) + 1);
                                            TmpTC.OrderList.Add(szOrder);
                                        }
                                // This light-ship chain is separate from the heavy one. In the
                                // same example, BCNew 5 and Production 18 also queue a Cruiser, so
                                // that center gets two ship orders.
                                if (Tribe.BCNew > 3 && TmpTC.Production > 5)
                                {
                                    szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Cruiser) + 1);
                                    TmpTC.OrderList.Add(szOrder);
                                }
                                else
                                    if (Tribe.BCNew > 2 && TmpTC.Production > 3)
                                    {
                                        szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Escort) + 1);
                                        TmpTC.OrderList.Add(szOrder);
                                    }
                                    else
                                        if (Tribe.BCNew > 1 && TmpTC.Production > 1)
                                        {
                                            szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Fighter) + 1);
                                            TmpTC.OrderList.Add(szOrder);
                                        }
                            }
                            else
                                if (Tribe.BCNew > 2 && TmpTC.Production > 3)
                                {
                                    szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Escort) + 1);
                                    TmpTC.OrderList.Add(szOrder);
                                }
                                else
                                    if (Tribe.BCNew > 1 && TmpTC.Production > 1)
                                    {
                                        szOrder = "PeonCreate" + (NPCNr + 1) + ";" + (t + 1) + ";" + (GetBestShip(NPCNr, (int)PeonClass.Fighter) + 1);
                                        TmpTC.OrderList.Add(szOrder);
                                    }
                        }
                        
                        int bl = (int)TCStructure.AutomatedFactories;

                        // These three orders use the literal codes 7 and 8 and HydroponicFarms +
                        // 1. They are not limited by the snapshot taken below, so they can stack
                        // with each other and with the ship orders.
                        if (Tribe.bAutomatedFactories && !(bool)TmpTC.Building[(int)TCStructure.AutomatedFactories])
                        {
                            //Automation
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (7);
                            TmpTC.OrderList.Add(szOrder);
                        }
                        // Hydroponic farms are skipped for Lithovore tribes, like every farm-type
                        // building in this method.
                        if (Tribe.bHydroponicFarms && !Tribe.Lithovore && !(bool)TmpTC.Building[(int)TCStructure.HydroponicFarms])
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + ((int)TCStructure.HydroponicFarms + 1);
                            TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.AutomatedFactories + 1;

                        if (Tribe.bResearchLab && !(bool)TmpTC.Building[(int)TCStructure.ResearchLab])
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (8);
                            TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.ResearchLab+1;
                        bl = (int)TCStructure.HydroponicFarms + 1;
                        // Codes 3, 4 and 5 form one if/else chain, so at most one of them is
                        // queued. Each step needs CommandPointsTotal below CommandPointsUsed, plus
                        // a rising center BC (above 1, 2, 3) and Production (above 10, 15, 20)
                        // requirement. The starport step also needs none of the three built. A
                        // later step is tried only when the earlier test fails.
                        if (TmpTC.BC > 1 && !(bool)TmpTC.Building[(int)TCStructure.Starport] && !(bool)TmpTC.Building[(int)TCStructure.BattleStation] && !(bool)TmpTC.Building[(int)TCStructure.StarFortress] && TmpTC.Production > 10 && Tribe.CommandPointsTotal < Tribe.CommandPointsUsed)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (3);
                            TmpTC.OrderList.Add(szOrder);
                        }
                        else
                            if (TmpTC.BC > 2 && Tribe.bBattleStation && !(bool)TmpTC.Building[(int)TCStructure.BattleStation] && !(bool)TmpTC.Building[(int)TCStructure.StarFortress] && TmpTC.Production > 15 && Tribe.CommandPointsTotal < Tribe.CommandPointsUsed)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (4);
                                TmpTC.OrderList.Add(szOrder);
                            }
                            else
                                if (TmpTC.BC > 3 && Tribe.bStarFortress && !(bool)TmpTC.Building[(int)TCStructure.StarFortress] && TmpTC.Production > 20 && Tribe.CommandPointsTotal < Tribe.CommandPointsUsed)
                                {
                                    szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (5);
                                    TmpTC.OrderList.Add(szOrder);
                                }

                        //spies
                        int MaxSpies = 3;
                        if (Tribe.Race == (int)RacialTrait.poison)
                            MaxSpies = 5;
                        // DefensiveSpies must be below 1 + Round / 1000 and below MaxSpies. For
                        // example, at Round 2500 the limit is 1 + 2 = 3, so a tribe with 2 spies
                        // qualifies and one with 3 does not.
                        if (Tribe.DefensiveSpies < 1 + Round / 1000 && Tribe.DefensiveSpies < MaxSpies && TmpTC.Production > 2)
                        {
                            bool SpyAttack = false;
                            // This loop runs over every TR index, including NPCNr itself. Any
                            // contacted entry that is still in the game and is not Antaran or
                            // pirate makes the spy order worthwhile.
                            for (int o = 0; o < TR.Count; o++)
                            {
                                DiplomacyTyp TmpDiplomacy = (DiplomacyTyp)Tribe.Diplomacy[o];
                                if (TmpDiplomacy.Contact)
                                {
                                    Tribe TmpTribe = (Tribe)TR[o];
                                    if (!TmpTribe.bGameOver && !TmpTribe.bAntarans && !TmpTribe.bPirates)
                                        SpyAttack = true;
                                }
                            }
                            if (SpyAttack)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (2);
                                TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        // The snapshot taken here limits the building blocks below. Each block
                        // guarded by OPCount == OrderList.Count adds its order only if nothing was
                        // added since the snapshot, so at most one of them is queued per call. An
                        // unguarded add in between, such as the Fighter Garrison right below, also
                        // blocks all later guarded ones.
                        int OPCount = TmpTC.OrderList.Count;
                        // This needs center BC above 4, Production above 5 and home Pop above 7.
                        if (TmpTC.BC > 2 && Tribe.bFighterGarrison && !(bool)TmpTC.Building[(int)TCStructure.FighterGarrison] && TmpTC.Production > 5 && TmpPlanet.Pop > 7 && TmpTC.BC > 4)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                        }

                        // From here on, bl is set to the previous structure's index + 1, and the
                        // order sends bl + 1. Each block therefore asks for the checked
                        // structure's one-based code only while TCStructure lists these structures
                        // next to each other in this order. Reordering that enum changes which
                        // upgrade each block queues.
                        bl = (int)TCStructure.FighterGarrison + 1;
                        // The chain is tried top to bottom, so an earlier qualifying building
                        // takes the single guarded slot. For example, RoboMinerPlant is ordered
                        // only if SubterranFarms did not qualify.
                        if (TmpTC.BC > 3 && Tribe.bSubterranFarms && !Tribe.Lithovore && !(bool)TmpTC.Building[(int)TCStructure.SubterranFarms] && TmpTC.Production > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.SubterranFarms + 1;
                        if (TmpTC.BC > 2 && Tribe.bRoboMinerPlant && !(bool)TmpTC.Building[(int)TCStructure.RoboMinerPlant] && TmpTC.Production > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.RoboMinerPlant + 1;
                        if (TmpTC.BC > 2 && Tribe.bRoboticFactory && !(bool)TmpTC.Building[(int)TCStructure.RoboticFactory] && TmpTC.Production > 15)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.RoboticFactory + 1;
                        if (TmpTC.BC > 3 && Tribe.bDeepCoreMining && !(bool)TmpTC.Building[(int)TCStructure.DeepCoreMining] && TmpTC.Production > 20)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.DeepCoreMining + 1;
                        if (TmpTC.BC > 2 && Tribe.bPlanetarySuperComputer && !(bool)TmpTC.Building[(int)TCStructure.PlanetarySuperComputer] && TmpTC.Production > 5)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.PlanetarySuperComputer + 1;

                        if (TmpTC.BC > 3 && Tribe.bAutoLab && !(bool)TmpTC.Building[(int)TCStructure.AutoLab] && TmpTC.Production > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.AutoLab + 1;
                        if (Tribe.bBiospheres && !(bool)TmpTC.Building[(int)TCStructure.Biospheres] && TmpPlanet.Pop > TmpPlanet.MaxPop - 1)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Biospheres + 1;
                        if (Tribe.bSpaceport && !(bool)TmpTC.Building[(int)TCStructure.Spaceport] && TmpTC.Production > 1)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Spaceport + 1;
                        // The waste buildings rise in step: PollutionPreprocessor needs Waste
                        // above 2, AtmosphericRenewer above 4, CoreWasteDumps above 6.
                        if (TmpTC.BC > 1 && TmpTC.Waste > 2 && Tribe.bPollutionPreprocessor && !(bool)TmpTC.Building[(int)TCStructure.PollutionPreprocessor])
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.PollutionPreprocessor + 1;
                        if (TmpTC.BC > 2 && TmpTC.Waste > 4 && Tribe.bAtmosphericRenewer && !(bool)TmpTC.Building[(int)TCStructure.AtmosphericRenewer])
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.AtmosphericRenewer + 1;
                        if (TmpTC.Farmer > 0 && !Tribe.Lithovore && Tribe.bSoilEnrichment && !(bool)TmpTC.Building[(int)TCStructure.SoilEnrichment] && TmpTC.Production > 1)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.SoilEnrichment + 1;
                        // Never for HighG tribes. The nested tests reduce to this: a LowG tribe
                        // builds on any planet that is not heavy, and any other tribe on any
                        // planet that is not light. For example, a normal-gravity tribe on a heavy
                        // planet passes both tests.
                        if (TmpTC.BC > 1 && Tribe.bGravityGenerator && !(bool)TmpTC.Building[(int)TCStructure.GravityGenerator] && !Tribe.HighG)
                        {
                            if (Tribe.LowG || Tribe.HighG || TmpPlanet.Gravity != (int)Gravity.light)
                            {
                                if (!Tribe.LowG || TmpPlanet.Gravity != (int)Gravity.heavy)
                                {
                                    szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                    if (OPCount == TmpTC.OrderList.Count)
                                        TmpTC.OrderList.Add(szOrder);
                                }
                            }
                        }

                        bl = (int)TCStructure.GravityGenerator + 1;
                        if (TmpTC.BC > 2 && Tribe.bGroundBatteries && !(bool)TmpTC.Building[(int)TCStructure.GroundBatteries] && TmpTC.Production > 15 && TmpPlanet.Pop > 9)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.GroundBatteries + 1;
                        if (TmpTC.BC > 1 && Tribe.bMissileBase && !(bool)TmpTC.Building[(int)TCStructure.MissileBase] && TmpPlanet.Pop > 5 && TmpTC.BC > 3)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.MissileBase + 1;
                        // Shields form a ladder. Radiation needs none of the three built, Flux
                        // needs neither Flux nor Barrier, and Barrier needs only itself missing.
                        // Each also needs Pop above 3 or Climate above 7.
                        if (TmpTC.BC > 1 && Tribe.bRadiationShield && !(bool)TmpTC.Building[(int)TCStructure.RadiationShield] && !(bool)TmpTC.Building[(int)TCStructure.FluxShield] && !(bool)TmpTC.Building[(int)TCStructure.BarrierShield])
                        {
                            if (TmpPlanet.Pop > 3 || TmpPlanet.Climate > 7)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                if (OPCount == TmpTC.OrderList.Count)
                                    TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.RadiationShield + 1;
                        if (TmpTC.BC > 1 && Tribe.bFLuxShield && !(bool)TmpTC.Building[(int)TCStructure.FluxShield] && !(bool)TmpTC.Building[(int)TCStructure.BarrierShield] && TmpTC.Production > 10)
                        {
                            if (TmpPlanet.Pop > 3 || TmpPlanet.Climate > 7)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                if (OPCount == TmpTC.OrderList.Count)
                                    TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.FluxShield + 1;
                        if (TmpTC.BC > 1 && Tribe.bBarrierShield && !(bool)TmpTC.Building[(int)TCStructure.BarrierShield] && TmpTC.Production > 15)
                        {
                            if (TmpPlanet.Pop > 3 || TmpPlanet.Climate > 7)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                if (OPCount == TmpTC.OrderList.Count)
                                    TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.BarrierShield + 1;
                        // The Nanotech institute depends on the Nanotech flag in the tribe's
                        // Weapon list rather than a building flag.
                        if (TmpTC.BC > 3 && (bool)Tribe.Weapon[(int)R.Nanotech] && !(bool)TmpTC.Building[(int)TCStructure.NanotechInstitute] && TmpTC.Production > 25)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.NanotechInstitute + 1;
                        if (Tribe.bSpaceAcademy && !(bool)TmpTC.Building[(int)TCStructure.SpaceAcademy] && TmpTC.Production > 10 && TmpTC.BC > 6)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.SpaceAcademy + 1;
                        if (TmpTC.BC > 1 && Tribe.bAstroUniversity && !(bool)TmpTC.Building[(int)TCStructure.AstroUniversity] && TmpPlanet.Pop > 5)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.AstroUniversity + 1;
                        if (TmpTC.BC > 3 && Tribe.bWeatherControlSystem && !Tribe.Lithovore && !(bool)TmpTC.Building[(int)TCStructure.WeatherControlSystem] && TmpTC.Production > 20)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.WeatherControlSystem + 1;
                        if (Tribe.bPlanetaryStockExchange && !(bool)TmpTC.Building[(int)TCStructure.PlanetaryStockExchange] && TmpTC.Production > 4)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.PlanetaryStockExchange + 1;
                        // Needs Pop below half of MaxPop, with integer division, on planets with
                        // MaxPop above 7, and not for Subterran tribes. For example, MaxPop 9
                        // halves to 4, so Pop must be 3 or less.
                        if (TmpTC.BC > 1 && Tribe.bCloningCenter && !Tribe.Subterran && !(bool)TmpTC.Building[(int)TCStructure.CloningCenter] && TmpPlanet.Pop < TmpPlanet.MaxPop / 2 && TmpPlanet.MaxPop > 7)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.CloningCenter + 1;
                        bool FreeWorld = false;
                        // FreeWorld is true only for the six listed climates. Every other value
                        // leaves it false.
                        switch (TmpPlanet.Climate)
                        {
                            case (int)PlanetClimate.gaiasbounty:
                            case (int)PlanetClimate.desert:
                            case (int)PlanetClimate.verdant:
                            case (int)PlanetClimate.tropic:
                            case (int)PlanetClimate.eden:
                            case (int)PlanetClimate.utopia:
                                FreeWorld = true;
                                break;
                        }

                        // This climate-creator order is not guarded by the snapshot. It can follow
                        // a guarded building order and then blocks every later guarded block.
                        if (FreeWorld && Tribe.bTerraforming && !(bool)TmpTC.Building[(int)TCStructure.ClimateCreator])
                        {
                            if (FreeWorld && TmpTC.Production > 2)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.ClimateCreator + 1;
                        // HoloSimulator and PleasureDome are skipped when Government % 4 equals
                        // Dictatorship.
                        if (TmpTC.BC > 3 && Tribe.bHoloSimulator && !(bool)TmpTC.Building[(int)TCStructure.HoloSimulator] && TmpTC.Production > 10 && Tribe.Government % 4 != (int)GovernmentTyp.Dictatorship)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.HoloSimulator + 1;
                        if (TmpTC.BC > 4 && Tribe.bPleasureDome && !(bool)TmpTC.Building[(int)TCStructure.PleasureDome] && TmpTC.Production > 15 && Tribe.Government % 4 != (int)GovernmentTyp.Dictatorship)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.PleasureDome + 1;
                        // Only a biggest center gets GalacticCyberNet. The DimensionPortal below
                        // has the same rule.
                        if (isBiggest && Tribe.bGalacticCyberNet && !(bool)TmpTC.Building[(int)TCStructure.GalacticCyberNet] && TmpTC.Production > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.GalacticCyberNet + 1;
                        if (TmpTC.BC > 8 && Tribe.bArtemisSystemNet && !(bool)TmpTC.Building[(int)TCStructure.ArtemisSystemNet] && TmpTC.Production > 20)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.ArtemisSystemNet + 1;
                        if (TmpTC.BC > 2 && TmpTC.Waste > 6 && Tribe.bCoreWasteDumps && !(bool)TmpTC.Building[(int)TCStructure.CoreWasteDumps])
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.CoreWasteDumps + 1;
                        if (TmpTC.BC > 1)
                        {
                            if (isBiggest && Tribe.bDimensionPortal && !(bool)TmpTC.Building[(int)TCStructure.DimensionPortal])
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                if (OPCount == TmpTC.OrderList.Count)
                                    TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.DimensionPortal + 1;
                        if (TmpTC.BC > 2 && Tribe.bArmorBarracks && !(bool)TmpTC.Building[(int)TCStructure.ArmorBarracks] && TmpTC.Production > 5)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.ArmorBarracks + 1;
                        // The scan includes the home planet. Any planet of the star with Climate
                        // above 9 enables the planet construction order, which checks no building
                        // flag.
                        bool GasGiantFound = false;
                        for (int i = 0; i < TmpStar.Planet.Count; i++)
                        {
                            PlanetStruct TmpPlanet2 = (PlanetStruct)TmpStar.Planet[i];
                            if (TmpPlanet2.Climate > 9)
                                GasGiantFound = true;
                        }

                        if (Tribe.bPlanetConstruction)
                        {
                            if (GasGiantFound && TmpTC.Production > 10)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                if (OPCount == TmpTC.OrderList.Count)
                                    TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.PlanetConstruction + 1;
                        if (TmpTC.BC > 1 && Tribe.bRecyclotron && !(bool)TmpTC.Building[(int)TCStructure.Recyclotron] && TmpPlanet.Pop > 3)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Recyclotron + 1;
                        // The three android orders are not snapshot-guarded but share a capacity
                        // test. Pop, existing androids and every order already in the list must
                        // stay below MaxPop, and each add takes one unit. For example, Pop 8, no
                        // androids, 1 order and MaxPop 10 allows the farmer (9 < 10) but not the
                        // researcher (10 < 10 fails).
                        if (!Tribe.Lithovore && Tribe.bAndroidFarmer && TmpPlanet.Pop + TmpTC.iAndroidFarmers + TmpTC.iAndroidResearchers + TmpTC.iAndroidWorkers + TmpTC.OrderList.Count < TmpPlanet.MaxPop)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.AndroidFarmers + 1;
                        if (Tribe.bAndroidResearcher && TmpPlanet.Pop + TmpTC.iAndroidFarmers + TmpTC.iAndroidResearchers + TmpTC.iAndroidWorkers + TmpTC.OrderList.Count < TmpPlanet.MaxPop)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.AndroidResearcher + 1;
                        if (Tribe.bAndroidWorker && TmpPlanet.Pop + TmpTC.iAndroidFarmers + TmpTC.iAndroidResearchers + TmpTC.iAndroidWorkers + TmpTC.OrderList.Count < TmpPlanet.MaxPop)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.AndroidWorker + 1;
                        // FoodReplicators are ordered only while FoodPlus is negative and center
                        // BC is above 20.
                        if (TmpTC.BC > 3 && Tribe.bFoodReplicators && !(bool)TmpTC.Building[(int)TCStructure.FoodReplicators] && TmpTC.Production > 20 && TmpTC.FoodPlus < 0 && TmpTC.BC > 20)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.FoodReplicators + 1;
                        if (TmpTC.BC > 2 && Tribe.bAlienManagementCenter && !(bool)TmpTC.Building[(int)TCStructure.AlienManagementCenter] && TmpTC.Production > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }
                        bl = (int)TCStructure.AlienManagementCenter + 1;
                        // GayaTransformation is ordered only on a toxic planet.
                        if (Tribe.bGayaTransformation && !(bool)TmpTC.Building[(int)TCStructure.GayaTransformation] && TmpPlanet.Climate == (int)PlanetClimate.toxic && TmpTC.Production > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.GayaTransformation + 1;
                        if (TmpTC.BC > 3 && Tribe.bWarpInterdictor && !(bool)TmpTC.Building[(int)TCStructure.WarpInterdictor] && TmpTC.Production > 25 && TmpTC.BC > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.WarpInterdictor + 1;
                        // Counts entries of Tribe.P with type index above 4, class above Cruiser
                        // and at least one engine. This count limits the first and third LensMan
                        // orders.
                        int FleetShips = 0;
                        for (int i = 0; i < Tribe.P.Count; i++)
                        {
                            Peon TmpPeon = (Peon)Tribe.P[i];
                            PeonTyp TmpPeonTyp = (PeonTyp)PT[TmpPeon.Typ];

                            if (TmpPeon.Typ > 4 && TmpPeonTyp.Class > (int)PeonClass.Cruiser && TmpPeonTyp.Engines > 0)
                            {
                                FleetShips++;
                            }
                        }
                        int HiredLeaderCount = 0;
                        // Counts leaders that are visible, not eliminated, hired and assigned to
                        // this tribe by TrNr.
                        for (int i = 0; i < L.Count; i++)
                        {
                            LeaderTyp TmpLeaderTyp = (LeaderTyp)L[i];
                            if (TmpLeaderTyp.bVisible && !TmpLeaderTyp.bEliminated && TmpLeaderTyp.bHired && TmpLeaderTyp.TrNr == NPCNr)
                                HiredLeaderCount++;
                        }
                        bool LensManSet = false;
                        // LensManSet makes LensMan1, LensMan2, LensMan3 and AstroMech exclusive,
                        // so the first qualifying one wins. For example, 17 fleet ships give 17 /
                        // 8 = 2, so LensMan1 is ordered only while fewer than 2 leaders are hired.
                        // Each step needs a higher Tribe.BC.
                        if (Tribe.BC > 80 && Tribe.bLensMan1 && TmpTC.Production > 20 && HiredLeaderCount < FleetShips / 8)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                            LensManSet = true;
                        }

                        bl = (int)TCStructure.LensMan1 + 1;
                        // This step compares hired leaders with living centers divided by 8. It
                        // therefore needs at least 8 living centers before any leader can be
                        // ordered this way.
                        if (Tribe.BC > 100 && Tribe.bLensMan2 && TmpTC.Production > 25 && !LensManSet && HiredLeaderCount < GetTCAlive(NPCNr) / 8)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                            LensManSet = true;
                        }

                        bl = (int)TCStructure.LensMan2 + 1;
                        if (Tribe.BC > 120 && Tribe.bLensMan3 && TmpTC.Production > 30 && !LensManSet && HiredLeaderCount < FleetShips / 8)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                            LensManSet = true;
                        }

                        bl = (int)TCStructure.LensMan3 + 1;
                        if (Tribe.BC > 60 && Tribe.bAstroMech && TmpTC.Production > 15 && !LensManSet)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            TmpTC.OrderList.Add(szOrder);
                            LensManSet = true;
                        }

                        bl = (int)TCStructure.AstroMech + 1;
                        // A creature counts if it is in this center's galaxy and star, has Amount
                        // above 5 and has Typ below Org.plants. Any such creature blocks all five
                        // creature orders.
                        bool CompanionCreatureExists = false;
                        for (int i = 0; i < T.Count; i++)
                        {
                            Thing t2 = (Thing)T[i];
                            if (t2.Amount > 5 && t2.Typ < (int)Org.plants && t2.g == TmpTC.g && t2.s == TmpTC.s)
                                CompanionCreatureExists = true;
                        }
                        // SpaceMonsterCreation selects one creature: values 1 to 4 pick the
                        // matching block and anything above 4 picks the last. Production needs
                        // rise from above 15 to above 19.
                        if (!CompanionCreatureExists && Tribe.SpaceMonsterCreation == 1 && TmpTC.Production > 15 && Tribe.BCNew > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Gigantor + 1;
                        if (!CompanionCreatureExists && Tribe.SpaceMonsterCreation == 2 && TmpTC.Production > 16 && Tribe.BCNew > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Cthulhu + 1;
                        if (!CompanionCreatureExists && Tribe.SpaceMonsterCreation == 3 && TmpTC.Production > 17 && Tribe.BCNew > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Juggernaut + 1;
                        if (!CompanionCreatureExists && Tribe.SpaceMonsterCreation == 4 && TmpTC.Production > 18 && Tribe.BCNew > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Satan + 1;
                        if (!CompanionCreatureExists && Tribe.SpaceMonsterCreation > 4 && TmpTC.Production > 19 && Tribe.BCNew > 10)
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        bl = (int)TCStructure.Destiny + 1;
                        // MindShield needs center BC above 6 and Production above 9.
                        if (TmpTC.BC > 6 && Tribe.bMindShield && TmpTC.Production > 9 && !(bool)TmpTC.Building[(int)TCStructure.MindShield])
                        {
                            szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                            if (OPCount == TmpTC.OrderList.Count)
                                TmpTC.OrderList.Add(szOrder);
                        }

                        //Capitol!!

                        bl = (int)TCStructure.MindShield + 1;
                        // While the tribe has no capitol, every center that is biggest queues code
                        // 61. Tied centers can each queue it in the same call, and this order is
                        // not snapshot-guarded.
                        if (!Tribe.bCapitol)
                        {
                            if (isBiggest)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (61);
                                TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.ExpandMobileTC;
                        bl++;

                        // The MegaEngine order needs center BC above 10, Production above 25, and
                        // Pop above 10 or Climate above 7.
                        if (TmpTC.BC > 10 && Tribe.bMetalSphere && !(bool)TmpTC.Building[(int)TCStructure.MegaEngine] && TmpTC.Production > 25)
                        {
                            if (TmpPlanet.Pop > 10 || TmpPlanet.Climate > 7)
                            {
                                szOrder = "PeonUpgrade" + (NPCNr + 1) + ";" + (t + 1) + ";" + (bl + 1);
                                if (OPCount == TmpTC.OrderList.Count)
                                    TmpTC.OrderList.Add(szOrder);
                            }
                        }

                        bl = (int)TCStructure.MegaEngine + 1;
                        // The updated center, with its new orders, is stored back into the tribe's
                        // list. This list is what Tribe.TownCenter holds on the next iteration and
                        // on later calls.
                        Tribe.TownCenter[t] = TmpTC;
                    }
                }
            }
            }
            catch (Exception e)
            {
                // The prefix tags the message with this pass. Only the exception message is
                // reported.
                Report("KI3:" + e.Message);
            }
        }
    }
}
