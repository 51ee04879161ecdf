#if GUI
using System;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1:System.Windows.Forms.Form
	{
		private void  KICheckIdle4(int NPCNr)
		{
			try
			{
				Tribe T = (Tribe) TR[NPCNr];
				int a1 = 0;
				for (int i = 0; i < T.P.Count; i++)
				{
					Peon P = (Peon) T.P[i];
					if (P.Engines > 0 && P.Live > 0 && (P.Status == 1) && StandStill(NPCNr, i))
					{
						a1++;
					}
				}
				if (a1 > 0)
				{
					bool bAlone = true;
					for (int t = 0; t < TR.Count; t++)
					{
						if (t != NPCNr)
						{
							Tribe Tx = (Tribe) TR[t];
							if (!Tx.bAntarans && !Tx.bGameOver)
							{
								if (((DiplomacyTyp) T.Diplomacy[t]).Contact)
								{
									bAlone = false;
								}
							}
						}
					}
					int attackers = 0;
                    for (int a = 0; a < T.P.Count; a++)
                    {
                        Peon P = (Peon)T.P[a];
                        PeonTyp PPT = (PeonTyp)PT[P.Typ];
                        if (PPT.Engines > 0 && P.Engines > 0 && P.Live > 0 && ((P.Status == 1) && StandStill(NPCNr, a) || P.Status == 100))
                        {
                            switch (P.Typ)
                            {
                                case (int)Peon.PEON_TYPE.PEON_TYPE_BUILDER:
                                    break;
                                case (int)Peon.PEON_TYPE.PEON_TYPE_COLONIZER:
                                    Colonize(NPCNr, a);
                                    break;
                                case (int)Peon.PEON_TYPE.PEON_TYPE_COLONIZERSYSTEM:
                                    ColonizeSystem(NPCNr, a);
                                    break;
                                case (int)Peon.PEON_TYPE.PEON_TYPE_OUTPOSTER:
                                    Outpostize(NPCNr, a);
                                    break;
                                case (int)Peon.PEON_TYPE.PEON_TYPE_ORBITER:
                                    bool bMov = false;
                                    for (int i = 0; i < TR.Count; i++)
                                    {
                                        if (i != NPCNr)
                                        {
                                            int itx = P.X, ity = P.Y;
                                            if (Look4ClosestEnemyTC(NPCNr, i, ref itx, ref ity))
                                            {
                                                Tribe TEnemy = (Tribe)TR[itx];
                                                if (!TEnemy.bAntarans)
                                                {
                                                    TC ETC = (TC)TEnemy.TownCenter[ity];
                                                    if (!(bool)ETC.Building[26] && ETC.Live > 0 && ETC.Typ != 3)
                                                    {
                                                        P.g = ETC.g;
                                                        P.s = ETC.s;
                                                        P.p = ETC.p;
                                                        P.DX = P.ResX = ETC.X;
                                                        P.DY = P.ResY = ETC.Y;
                                                        P.Status = 8;
                                                        T.P[a] = P;
                                                        attackers++;
                                                        bMov = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (bMov)
                                    {
                                        continue;
                                    }
                                    Orbit(NPCNr, a);
                                    break;
                                default:
                                    attackers++;

                                    int squares = (int)Math.Sqrt(a1);
                                    if (squares < 2)
                                    {
                                        squares = 2;
                                    }

                                    if (T.BattleRound > Round - 10)
                                    {
                                        P.DX = T.Battletx + (attackers % squares) * 2;
                                        P.DY = T.Battlety + ((attackers / squares) % (squares)) * 2;
                                        P.Stance = 1;
                                        T.P[a] = P;
                                        if (DETAIL > 1)
                                        {
                                            Report("KI Battle");
                                        }
                                    }
                                    else if (PPT.Class < 2)
                                    {
                                        if (P.Status != 100)
                                        {
                                            Explore(NPCNr, a);
                                        }
                                    }
                                    else
                                    {
                                        if (bAlone)
                                        {
                                            P.Stance = 2;
                                            T.P[a] = P;
                                            if (PPT.Class < 3)
                                            {
                                                if (P.Status != 100)
                                                {
                                                    Explore(NPCNr, a);
                                                }
                                            }
                                            else
                                            {
                                                Orbit(NPCNr, a);
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
			}
			catch (System.Exception e)
			{
				Report("KI2:" + e.Message);
			}
		}
	}
}
#endif
