/*
 * Runs one simulation pass over the world objects held in T and spawns scripted event objects into
 * it. Nature visits every object with a positive Amount and hands its index to a type-specific
 * handler. After that it runs the planet, star, weather and vegetation updates. Each handler reads
 * its object from T[t], changes position, Amount or type, draws it into the Middle layer of
 * gameBoard, and stores it back into T[t]. The Create methods place a new object on a ring around
 * the map centre, pick a target star in galaxy 0, set a game-state flag and post a newscast.
 */
using System;
using System.Drawing;
namespace Tribes {
public partial class ClientGUI1 : System.Windows.Forms.Form {
/// <summary>
/// The switch has no default, so type codes it does not list (14, 25, 27, 29 and anything above 58)
/// get no per-round action here.
/// </summary>
public void Nature() {

eventctr = 0;
    // The bound is read again on every iteration, so if a handler grows T during the pass, the new
    // entries are visited in this same pass.
    for (int i = 0; i < T.Count ; i++) {
        Thing it;
        it = (Thing)T[i];

        // Amount works as the liveness counter, and objects at zero or below are inert.
        if (it.Amount <= 0) {
            continue;
        }
        switch (it.Typ) {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    Monster(i);
                    break;

                // Types 39 to 58 are deliberately left without behaviour.
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                    break; //dust stuff

                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 15:
                case 16:
                case 17:
                case 18:
                case 30:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                    NatureEvents(i);
                    break; //spezial

                case 12:
                    BlackHole(i);
                    break; //blackhole

                case 13:
                    WormHole(i);
                    break; //wormhole

                // Types 31 to 36 and 38 act only while SpaceFlux is zero, while 26, 28 and 37 act
                // regardless of it.
                case 31:
                    if (SpaceFlux == 0) TOSMonster(i);
                    break; //ToS Monster 1

                case 32:
                    if (SpaceFlux == 0) TOSMonster2(i);
                    break; //ToS Monster 2

                case 33:
                    if (SpaceFlux == 0) TOSMonster3(i);
                    break; //ToS Monster 3

                case 34:
                    if (SpaceFlux == 0) TholiumNet(i);
                    break; //Tholium Net

                case 35:
                    if (SpaceFlux == 0) TOSMonster4(i);
                    break; //ToS Monster 4

                case 36:
                    if (SpaceFlux == 0) TOSMonster5(i);
                    break; //ToS Monster 5

                case 37:
                    Organia(i);
                    break; //Organia

                case 38:
                    if (SpaceFlux == 0) IndependentFreighter(i);
                    break; //Independent Merchant

                case 26:
                    DimensionPortal(i);
                    break; //Portal

                case 28:
                    ArtemisSystemNet(i);
                    break; //Artemis

        } //switch
    } // i
    // These global updates run once per pass, only after every object has acted.
    StopTCs();
    MovePlanets();
    MoveStars();
    Weather();
    Vegetation();
} //Nature

/// <summary>
/// Spawns a type 31 object at the map edge, aimed at a random star of galaxy 0, and raises
/// bDoomsdayMachine.
/// </summary>
public void CreateDoomsdayMachine() {
GalaxyStruct gi0;
int r, rr;
StarStruct si;
Thing nt;
ThingTyp ntt;
int ctr;

gi0 = (GalaxyStruct)Universe.Galaxy[0];
// rr is the distance from the centre, so a larger universe starts the object further out. With
// MAXX 256 and Size 1, ctr is 128, and a direction component of 1 gives X = 192.
rr = 64 * Universe.Size;

// The star index is offset by 2, so the first two stars of the galaxy are skipped as targets.
r=2+RandNext(gi0.Star.Count-2);
si = (StarStruct)gi0.Star[r];
ntt = (ThingTyp)TT[31];

nt = new Thing();
nt.g=0;
nt.s=r;
nt.p=0;

nt.Typ=31;
ctr=MAXX / 2;
r=RandNext(8);
nt.X=ctr + dirx[r]*rr;
nt.Y=ctr + diry[r]*rr;
// An off-map start position falls back to the fixed point (127,127).
if (!Inside(nt.X, nt.Y)) {
    nt.X=127;
    nt.Y=127;
}
nt.Amount=ntt.AmountMax;
nt.bTravelling=true;
// In apocalypse mode Friend keeps its default value. Otherwise it ends as Players-1, which is 5
// with six players. Handlers pass Friend-1 to Look4NearestPeon.
if (bApocalypse) {
} else {
    nt.Friend=Universe.Players-2;
    nt.Friend=nt.Friend+1;
}
AddThing(nt);

AddMsg("GNN Newscast: A giant object has been detected entering our galaxy !");
// The news entry is a semicolon-separated record of a number, the tribe index Players-2 and a
// speaker title. GNNBot is set alongside it.
AddNews(""+100+";"+(Universe.Players-2)+";GNN: Newscast");
GNNBot=10;
bDoomsdayMachine=true;
} //CreateDoomsdayMachine

/// <summary>
/// Same pattern as CreateDoomsdayMachine but for type 32. The star index starts at 1, and Amount is
/// a fixed 500 rather than AmountMax.
/// </summary>
public void CreateCellarNebula() {
GalaxyStruct gi0;
int r, rr;
StarStruct si;
Thing nt;
ThingTyp ntt;
int ctr;

gi0 = (GalaxyStruct)Universe.Galaxy[0];
rr = 64 * Universe.Size;

r=1+RandNext(gi0.Star.Count-1);
si = (StarStruct)gi0.Star[r];
ntt = (ThingTyp)TT[32];

nt = new Thing();
nt.g=0;
nt.s=r;
nt.p=0;

nt.Typ=32;
ctr=MAXX / 2;
r=RandNext(8);
nt.X=ctr + dirx[r]*rr;
nt.Y=ctr + diry[r]*rr;
if (!Inside(nt.X, nt.Y)) {
    nt.X=127;
    nt.Y=127;
}
nt.Amount=500;
nt.bTravelling=true;
if (bApocalypse) {
} else {
    nt.Friend=Universe.Players-2;
    nt.Friend=nt.Friend+1;
}
AddThing(nt);

AddMsg("GNN Newscast: Another unknown object has been detected entering - it seems to consist of some sort of anti matter.");
AddNews(""+100+";"+(Universe.Players-2)+";GNN: Newscast");
GNNBot=10;
iCellarNebula=1;
// Besides flagging the nebula, the spawn changes subspace state to level -3 with a time of 50.
SubSpaceLevel=-3;
SubSpaceTime=50;
} //CreateCellarNebula

/// <summary>
/// Each call adds one more type 33 ship than the call before, because TholiumCtr is never reset
/// here. The first call spawns one and the third spawns three.
/// </summary>
public void CreateTholiumFleet() {
GalaxyStruct gi0;
int r,rr;
StarStruct si;
Thing nt;
ThingTyp ntt;
int ctr;

gi0 = (GalaxyStruct)Universe.Galaxy[0];

ctr=MAXX / 2;
r=RandNext(8);
nt = new Thing();
ntt = (ThingTyp)TT[33];
// The start position is computed once, so every ship of the wave starts from the same point and
// differs only in its random target star.
nt.X=ctr + dirx[r]*64*Universe.Size;
nt.Y=ctr + diry[r]*64*Universe.Size;
if (!Inside(nt.X, nt.Y)) {
    nt.X=127;
    nt.Y=127;
}
nt.Amount=ntt.AmountMax;
nt.bTravelling=true;
if (bApocalypse) {
} else {
    nt.Friend=Universe.Players-2;
    nt.Friend=nt.Friend+1;
}
TholiumCtr++;
// The same nt instance is reconfigured and passed to AddThing on every pass.
for (rr=0;rr < TholiumCtr;rr++) {
    r=2+RandNext(gi0.Star.Count-2);
    si = (StarStruct)gi0.Star[r];

    nt.g=0;
    nt.s=r;
    nt.p=0;

    nt.Typ=33;
    nt.bTravelling=true;
    // During the final wave, Friend is overridden to Players on every ship.
    if (bFinalWave) nt.Friend=Universe.Players;
    // Inside is checked again because the (127,127) fallback is not itself tested.
    if (Inside(nt.X, nt.Y)) AddThing(nt);
}

// The first wave is announced as a single ship with a captain message. Later waves are announced
// as a fleet.
if (TholiumCtr == 1) {
    AddMsg("GNN Newscast: An unknown ship has been detected entering our galaxy !");
    AddNews(""+96+";"+(Universe.Players-2)+";Tholian Captain");
    TholiumCaptain=30;
} else {
    AddNews(""+100+";"+(Universe.Players-2)+";GNN: Newscast");
    GNNBot=10;
    AddMsg("GNN Newscast: A Tholium Fleet has been detected entering our galaxy !");
}
bTholiumWeb=true;
} //CreateTholiumFleet


/// <summary>
/// Spawns a type 35 object aimed at a random star from index 1 upward. The newscast names that
/// target star.
/// </summary>
public void CreateMeteroid() {
GalaxyStruct gi0;
int r, rr;
StarStruct si;
Thing nt;
ThingTyp ntt;
int ctr;

gi0 = (GalaxyStruct)Universe.Galaxy[0];
rr = 64 * Universe.Size;

r=1+RandNext(gi0.Star.Count-1);
si = (StarStruct)gi0.Star[r];
ntt = (ThingTyp)TT[35];

nt = new Thing();
nt.g=0;
nt.s=r;
nt.p=0;

nt.Typ=35;
ctr=MAXX / 2;
r=RandNext(8);
nt.X=ctr + dirx[r]*rr;
nt.Y=ctr + diry[r]*rr;
if (!Inside(nt.X, nt.Y)) {
    nt.X=127;
    nt.Y=127;
}
nt.Amount=ntt.AmountMax;
nt.bTravelling=true;
if (bApocalypse) {
} else {
    nt.Friend=Universe.Players-2;
    nt.Friend=nt.Friend+1;
}
AddThing(nt);
AddNews(""+100+";"+(Universe.Players-2)+";GNN: Newscast");
GNNBot=10;
AddMsg("GNN Newscast: A giant Meteriod has been detected heading to "+si.Name);
bMeteroid=true;
} //CreateMeteroid

/// <summary>
/// Spawns a type 36 cloud like CreateMeteroid, but adds no news entry and leaves GNNBot unchanged.
/// </summary>
public void CreateCloud() {
GalaxyStruct gi0;
int r, rr;
StarStruct si;
Thing nt;
ThingTyp ntt;
int ctr;

gi0 = (GalaxyStruct)Universe.Galaxy[0];
rr = 64 * Universe.Size;

r=1+RandNext(gi0.Star.Count-1);
si = (StarStruct)gi0.Star[r];
ntt = (ThingTyp)TT[36];

nt = new Thing();
nt.g=0;
nt.s=r;
nt.p=0;

nt.Typ=36;
ctr=MAXX / 2;
r=RandNext(8);
nt.X=ctr + dirx[r]*rr;
nt.Y=ctr + diry[r]*rr;
if (!Inside(nt.X, nt.Y)) {
    nt.X=127;
    nt.Y=127;
}
nt.Amount=ntt.AmountMax;
nt.bTravelling=true;
if (bApocalypse) {
} else {
    nt.Friend=Universe.Players-2;
    nt.Friend=nt.Friend+1;
}
AddThing(nt);
AddMsg("GNN Newscast: A giant Ray Cloud has been detected heading to "+si.Name);
bRays=true;
} //CreateCloud

/// <summary>
/// Teleports a nearby ship into the Antaran home area, but only when the portal itself stands on
/// Flowers ground.
/// </summary>
private void DimensionPortal(int t) {
int nx,ny,i1,i2;
Thing it;
ThingTyp ftt;
Tribe ti, tt;
Peon pi;
TC tci;
Thing th;

it=(Thing)T[t];
if (it.Amount <= 0) return;

nx=it.X;
ny=it.Y;

// On success, nx and ny are overwritten with a tribe index and a peon index. Range is 3, and -1 is
// passed as the tribe argument.
if (Look4NearestPeon(-1, ref nx, ref ny, 3)) {
    ftt=(ThingTyp)TT[it.Typ];
    if (DETAIL > 1)
        Report("Ship "+nx+" "+ny+" near "+ftt.Name+" "+(int)gameBoard[it.X, it.Y].Ground);
    // Any ship in range sets Amount to 2, even when no warp follows.
    it.Amount=2;

    ti=(Tribe)TR[nx];
    pi=(Peon)ti.P[ny];

    // Only peons with engines and with Typ other than 3 are moved.
    if (pi.Engines > 0)
    if (pi.Typ != 3) {
        // Clears the ship's tiles at its old position. The Ground layer is cleared as well if the
        // ship is black-holed, energy-absorbed or stasified.
        gameBoard[pi.X, pi.Y].Foreground=TileIndex.None;
        gameBoard[pi.X, pi.Y].Middle=TileIndex.None;
        if (pi.BlackHoled > 0 || pi.EnergyAbsorbed > 0 || pi.Stasifed > 0)
            gameBoard[pi.X, pi.Y].Ground=TileIndex.None;
        if (gameBoard[it.X, it.Y].Ground==TileIndex.Flowers) { //Antaran Sector
            // The Antaran tribe is expected at index Players-2, and its first town center is the
            // anchor for the arrival point.
            tt = (Tribe)TR[Universe.Players-2];
            if (tt.bAntarans) {
                tci=(TC)tt.TownCenter[0];
                i1=tci.X+7;   //Antaraner TC, put it on diff places
                i2=tci.Y+7;
                // Leaves a type 27 marker with Amount 2 at the departure spot. Nature has no case
                // for type 27.
                th=new Thing();
                th.X=pi.X;
                th.Y=pi.Y;
                th.Typ=27;
                th.Amount=2;
                AddThing(th);

                pi.X=i1;
                pi.Y=i2;

                // The new destination lies two steps along the ship's current heading from the
                // arrival point.
                pi.DX=i1+2*dirx[pi.Dir];
                pi.DY=i2+2*diry[pi.Dir];

                // Writes the peon and tribe back so the move takes effect in TR.
                ti.P[ny]=pi;
                TR[nx]=ti;
                PlayFightSound(th.X, th.Y, Teleportsound);

                if (DETAIL>1) {
                    Report("Portal Warp activated !");
                }

                // When the warped ship is the local player's selected peon and the list view is in
                // mode 4, the camera is recentred on the arrival point.
                if (SpNr-1 == nx)
                if (PENR == ny)
                if (ListMode == 4) {
                    AddAudienceMessage("Passing Dimension Portal");
                    Pos.X=pi.X;
                    Pos.Y=pi.Y;
                    bRepos=true;
                }
            } else {
                Report("No Antarans !");
            }
        }
    }
}
T[t]=it;
} //DimensionPortal


/// <summary>
/// Moves the net one step per round toward the nearest peon within 7 tiles, and strikes it when
/// adjacent.
/// </summary>
private void ArtemisSystemNet(int t) {
Thing nt;
GalaxyStruct gi;
StarStruct si;
PlanetStruct pi;
ThingTyp ftt;
int x,y,r,rr,dir, i,j2, tb;
Tribe ti;
Peon pi2;
PeonTyp pt;

nt=(Thing)T[t];
ftt=(ThingTyp)TT[nt.Typ];

// A spent net erases its tile and stops.
if (nt.Amount <= 0) {
    gameBoard[nt.X, nt.Y].Middle=TileIndex.None;
    T[t]=nt;
    return;
}

gi= (GalaxyStruct)Universe.Galaxy[nt.g];
si = (StarStruct)gi.Star[nt.s];
pi=(PlanetStruct)si.Planet[nt.p];
dir = si.Dir;

x=0; y=0;

r=nt.X;
rr=nt.Y;
tb=7;
if (Look4NearestPeon(nt.Friend-1, ref r, ref rr, tb)) {
    ti = (Tribe)TR[r];
    pi2=(Peon)ti.P[rr];
    pt=(PeonTyp)PT[pi2.Typ];

    gameBoard[nt.X, nt.Y].Middle=TileIndex.None;

    // Each axis steps by -1, 0 or +1 toward the target, so diagonal approach is allowed.
    if (pi2.X < nt.X) {
        x=-1;
        dir=6;
    }
    if (pi2.X > nt.X) {
        x=1;
        dir=2;
    }
    if (pi2.Y < nt.Y) {
        y=-1;
        if (dir == 2) dir=1; else if (dir == 6) dir=3; else dir=0;
    }
    if (pi2.Y > nt.Y) {
        y=1;
        if (dir == 2) dir=7; else if (dir == 6) dir=5; else dir=4;
    }

    // If the next step would land on the target, the net strikes instead of moving.
    if (nt.X+x == pi2.X)
    if (nt.Y+y == pi2.Y) {
        // For the local player's tribe, records where and when the hunt happened.
        if (r == SpNr-1) { //Clientinfo, um mausspur anzuzeigen
            Hunttx = pi2.X;
            Huntty = pi2.Y;
            HuntRound = Round;
        }
        i = pi2.Typ;
        pt=(PeonTyp)PT[i];
        // Hit chance per class is 20, 30, 40, 50 or 80, then doubled. Class 2 gives 80, so
        // RandNext(100) < 80. Classes 3 and 4, or a class outside 0 to 4 (which keeps 200), always
        // hit if RandNext stays below 100.
        tb = 100;
        switch (pt.Class) {
            case 0: tb=20; break;
            case 1: tb=30; break;
            case 2: tb=40; break;
            case 3: tb=50; break;
            case 4: tb=80; break;
        } //switch
        tb *= 2;

        if (DETAIL > 1) Report("Artemis");

        if (RandNext(100) < tb) {
            if (DETAIL > 1) Report("Artemis2");
            // Damage scales with class: class 2 draws from a range starting at 200 and ending near
            // 1500.
            j2=RandNext(100 * pt.Class, 500*(pt.Class+1));

            AddScore(nt.X, nt.Y, j2, 0, 0);

            AddMissileExplosion(nt.X, nt.Y, j2 / 20);
            // Armour absorbs damage first, and any excess goes to structure. With armour 300 and
            // damage 500, armour becomes 0 and structure loses 200.
            if (pi2.ArmorRemained > 0) {
                if (pi2.ArmorRemained > j2) {
                    pi2.ArmorRemained -= j2;
                } else {
                    pi2.StructuredRemained -= (j2 - pi2.ArmorRemained);
                    pi2.ArmorRemained = 0;
                }
            } else
                pi2.StructuredRemained -= j2;

            if (pi2.StructuredRemained <= 0) pi2.Live=0;
            ti.P[rr] = pi2;
            TR[r]=ti;
        }
        // The net is used up after one strike attempt, whether it hit or missed.
        nt.Amount=0;
    } else {
        nt.X += x;
        nt.Y += y;
    }
}

if (nt.Amount > 0) {
    // The frame advances every second round: Round 9 with AnimationLength 4 gives 9/2=4, and 4%4
    // selects frame 0.
    i=Round / 2 % ftt.AnimationLength;
    gameBoard[nt.X, nt.Y].Middle=(TileIndex)(ftt.AnimationStart+i);
}

T[t]=nt;
} //ArtemisSystemNet

/// <summary>
/// Works like ArtemisSystemNet with a 12-tile range, lower hit chances and smaller damage. It also
/// decays by one Amount every round, and it handles the loss of a destroyed ship's leader.
/// </summary>
private void TholiumNet(int t) {
Thing nt;
GalaxyStruct gi;
StarStruct si;
PlanetStruct pi;
ThingTyp ftt;
int x,y,r,rr,dir, i,j2, tb, ax1,ax2;
Tribe ti1, ti;
Peon pi2;
PeonTyp pt;
TC tci;
LeaderTyp le;

nt=(Thing)T[t];
ftt=(ThingTyp)TT[nt.Typ];

if (nt.Amount <= 0) {
    gameBoard[nt.X, nt.Y].Middle=TileIndex.None;
    T[t]=nt;
    return;
}

gi= (GalaxyStruct)Universe.Galaxy[nt.g];
si = (StarStruct)gi.Star[nt.s];
pi=(PlanetStruct)si.Planet[nt.p];
dir = si.Dir;

x=0; y=0;

r=nt.X;
rr=nt.Y;

tb=12;
if (Look4NearestPeon(nt.Friend-1, ref r, ref rr, tb)) {
    ti = (Tribe)TR[r];
    pi2=(Peon)ti.P[rr];
    pt=(PeonTyp)PT[pi2.Typ];

    gameBoard[nt.X, nt.Y].Middle=TileIndex.None;

    if (pi2.X < nt.X) {
        x=-1;
        dir=6;
    }
    if (pi2.X > nt.X) {
        x=1;
        dir=2;
    }
    if (pi2.Y < nt.Y) {
        y=-1;
        if (dir == 2) dir=1; else if (dir == 6) dir=3; else dir=0;
    }
    if (pi2.Y > nt.Y) {
        y=1;
        if (dir == 2) dir=7; else if (dir == 6) dir=5; else dir=4;
    }

    if (nt.X+x == pi2.X)
    if (nt.Y+y == pi2.Y) {
        if (r == SpNr-1) { //Clientinfo, um mausspur anzuzeigen
            Hunttx = pi2.X;
            Huntty = pi2.Y;
            HuntRound = Round;
        }

        pt=(PeonTyp)PT[pi2.Typ];
        tb = 100;
        switch (pt.Class) {
            case 0: tb=10; break;
            case 1: tb=20; break;
            case 2: tb=25; break;
            case 3: tb=30; break;
            case 4: tb=40; break;
        } //switch

        if (DETAIL > 1) Report("TholiumWeb");

        // Doubled chances are 20, 40, 50, 60 or 80 by class. An unlisted class gives 200.
        if (RandNext(100) < tb*2) {
            // Damage runs from 10*Class to 50*Class, so class 3 draws from about 30 to 150.
            j2=RandNext(10 * pt.Class, 50*pt.Class);

            AddMissileExplosion(nt.X, nt.Y, j2 / 20);

            AddScore(nt.X, nt.Y, j2, 0, 0);

            if (pi2.ArmorRemained > 0) {
                if (pi2.ArmorRemained > j2) {
                    pi2.ArmorRemained -= j2;
                } else {
                    pi2.StructuredRemained -= (j2 - pi2.ArmorRemained);
                    pi2.ArmorRemained = 0;
                }
            }
            else
                pi2.StructuredRemained -= j2;

            if (pi2.StructuredRemained <= 0) {
                pi2.Live=0;
                // A destroyed ship with an attached leader decides that leader's fate.
                if (pi2.Leader >= 0) {
                    le=(LeaderTyp)L[pi2.Leader];
                    // With survival pods, an astronaut is spawned and the leader is freed but
                    // survives. The nearest town center is used only for the escape message.
                    if (ti.bSurvivalPods) {
                        ax1=pi2.X;
                        ax2=pi2.Y;
                        AddAstronaut(ax1, ax2);
                        PlayFightSound(ax1, ax2, RightOnsound);
                        if (Look4NearestTCNr(ref ax1, ref ax2)) {
                            ti1=(Tribe)TR[ax1];
                            tci=(TC)ti1.TownCenter[ax2];
                            if (r == SpNr-1)
                                AddMsg(pi2.Name+" destroyed. "+le.Name+" did make his escape to "+tci.Name+".");
                        } else {
                            if (r == SpNr-1)
                                AddMsg(pi2.Name+" destroyed. "+le.Name+" did make his escap2.");
                        }
                        le.bAssigned=false;
                    } else {
                        PlayFightSound(pi2.X, pi2.Y, Nosound);
                        // Leader 38 is special-cased to be marked as not existing rather than
                        // eliminated.
                        if (pi2.Leader == 38) {
                            le.bEliminated=false;
                            le.bExist=false;
                            if (r == SpNr-1)
                                AddMsg(pi2.Name+" destroyed. "+le.Name+" vanished.");
                        } else {
                            if (r == SpNr-1) {
                                if (pi2.Leader == 0 || le.Name.StartsWith("AstroMech"))
                                    AddMsg(pi2.Name+" with "+le.Name+" destroyed.");
                                else
                                    AddMsg(pi2.Name+" destroyed. "+le.Name+" died");
                            }
                            le.bEliminated=true;
                        }
                        le.bVisible=false;
                        le.bHired=false;
                        le.bAssigned=false;
                    }
                    // Stores the leader record back and detaches it, so the dead peon no longer
                    // references it.
                    L[pi2.Leader] = le;
                    pi2.Leader = -1;
                }
            }
            ti.P[rr] = pi2;
            TR[r]=ti;
        }
        nt.Amount=0;
    } else {
        nt.X += x;
        nt.Y += y;
    }
}

// The net loses one Amount per round and clears its tile when it reaches zero, so an unused net
// expires.
if (nt.Amount > 0) {
    nt.Amount--;
    if (nt.Amount > 0) {
        i=Round / 2 % ftt.AnimationLength;
        gameBoard[nt.X, nt.Y].Middle=(TileIndex)(ftt.AnimationStart+i);
    } else
        gameBoard[nt.X, nt.Y].Middle=TileIndex.None;
} else
    gameBoard[nt.X, nt.Y].Middle=TileIndex.None;

T[t]=nt;
} //Tholium

/// <summary>
/// Amount above 5 means an active freighter. Amounts 1 to 5 are a dying state that turns it into a
/// type 30 object.
/// </summary>
private void IndependentFreighter(int t) {
Thing nt;
GalaxyStruct gi;
StarStruct si, si2;
PlanetStruct pi;
ThingTyp ntt;
int x,y,j,r,rr,rrr,j2, i, i2, dir;
Tribe ti;
TC tci;
Peon pi2;
PeonTyp pt;
ShotTyp sti;
WeaponTyp wt;

nt=(Thing)T[t];
ntt=(ThingTyp)TT[nt.Typ];

if (nt.Amount <= 0) {
    T[t]=nt;
    return;
}

if (nt.Amount > 5) {
    gi= (GalaxyStruct)Universe.Galaxy[nt.g];
    si = (StarStruct)gi.Star[nt.s];
    pi=(PlanetStruct)si.Planet[nt.p];

    dir = -1;
    x=0; y=0;

    // r and j are the search origin for Look4NearestPirate. rr and rrr are used only in reports.
    rr=nt.X; rrr=nt.Y;
    r=rr;
    j=rrr;

    if (!nt.bTravelling) {
        rr = si.X; rrr = si.Y;
    }

    // The defence radius widens from 12 to 15 once Amount has dropped more than 10 below
    // AmountMax.
    j2=12;
    if (nt.Amount < ntt.AmountMax-10) j2=15;

    // The defence check runs only every eighth round and is staggered by index t. It needs Amount
    // above a third of AmountMax.
    if ((Round+t) % 8 == 0) {
        if (nt.Amount > ntt.AmountMax/3)
        if (Look4NearestPirate(ref r, ref j, j2)) {

            if (DETAIL > 0)
                Report("IndFreighter Aggro Ship "+rr+" "+rrr);
            ti=(Tribe)TR[r];
            pi2=(Peon)ti.P[j];
            pt=(PeonTyp)PT[pi2.Typ];

            // Only Antaran or pirate tribes are fired on, and only within 18 tiles on both axes.
            if (ti.bAntarans || ti.bPirates) {
            if (Math.Abs(nt.X - pi2.X) < 18)
            if (Math.Abs(nt.Y - pi2.Y) < 18) {
                if (DETAIL > 0)
                    Report("IndFreighter shots Ship "+rr+" "+rrr);
                // x and y are still 0 here, so the shot starts at the freighter's own tile.
                NewShot(ntt.ShotTyp, nt.X+x, nt.Y+y, r, j, 7, true, nt.Friend-1, -1, 1);
                sti = (ShotTyp)STyp[ntt.ShotTyp];
                wt=(WeaponTyp)WT[sti.wTyp];
                PlayFightSound(nt.X, nt.Y, wt.AttackSound); //Defense

                if (DETAIL > 1)
                    Report("Ind. Freighter Defense"+ x + " "+ y);

            }
            }
        }
        if (DETAIL>3)
            Report("Freighter Aggro"+ x + " "+ y);

    } //(Round+t) % 8

    // The freighter heads toward its target planet. GetDir returns -1 when no direction is
    // available.
    dir=GetDir(nt.X, nt.Y, pi.X, pi.Y);
    if (dir >= 0) {
        x=dirx[dir];
        y=diry[dir];
    }

    // At the planet, or with no direction, Amount refills by one per round. Trade and a new target
    // happen only once Amount reaches AmountMax.
    if (CloseBy(pi.X, pi.Y, nt.X, nt.Y) || dir == -1) {
        //Planet aufsuchen
        if (DETAIL > 0)
            Report("IndFreighter Fill up"+ t +":"+nt.Amount);
        if (nt.Amount >= ntt.AmountMax) {
            if (DETAIL > 0)
                Report("IndFreighter Retarget1"+ t);
            gi=(GalaxyStruct)Universe.Galaxy[nt.g];
            // A random star in the same galaxy is tried. If it has no planets, nothing changes and
            // the attempt repeats next round.
            r=RandNext(gi.Star.Count);
            si2=(StarStruct)gi.Star[r];
            if (si2.Planet.Count > 0) {
                // Every live town center at the freighter's current planet pays its tribe 10 BC,
                // or 20 BC if Building[17] is set.
                for (i=0;i < Universe.Players;i++) {
                    ti=(Tribe)TR[i];
                    for (i2=0;i2 < ti.TownCenter.Count;i2++) {
                        tci=(TC)ti.TownCenter[i2];
                        if (tci.Live > 0)
                        if (tci.g == nt.g)
                        if (tci.s == nt.s)
                        if (nt.p == tci.p) {
                            ti.BC=ti.BC+10;
                            if ((bool)tci.Building[17]) {
                                ti.BC=ti.BC+10;
                                if (i == SpNr-1)
                                    AddMsg("Trade with an independent Merchant at "+tci.Name+" Spaceport adds 20 BC to your treasury.");
                            }
                            else
                                if (i == SpNr-1)
                                    AddMsg("Trade with an independent Merchant at "+tci.Name+" adds 10 BC to your treasury.");
                        }
                    }
                    TR[i]=ti;
                }
                // Retargeting happens after payment, so trade is credited to the planet just
                // reached.
                nt.s=r;
                nt.p=RandNext(si2.Planet.Count);
                if (DETAIL > 0)
                    Report("Freighter Retarget II"+ t);
            }
        } else {
            nt.Amount=nt.Amount+1;
        }
        T[t]=nt;
    }


    if (nt.Amount > 5) {
        nt.bMoved=false;
        if (dir >= 0) {
            nt.dir=dir;
            if (FreePeon(nt.X+x, nt.Y+y)) {
                gameBoard[nt.X, nt.Y].Middle=TileIndex.None;
                nt.X=nt.X+x;
                nt.Y=nt.Y+y;
                nt.bMoved=true;
                gameBoard[nt.X, nt.Y].Middle=(TileIndex)(ntt.AnimationStart+Round % ntt.AnimationLength);
            } else {
                // If the direct step is blocked, one neighbouring direction (dir+1 mod 8) is
                // tried. If that is also blocked, the freighter waits.
                nt.dir=(dir+1) % 8;
                x=dirx[nt.dir];
                y=diry[nt.dir];
                if (FreePeon(nt.X+x, nt.Y+y)) {
                    gameBoard[nt.X, nt.Y].Middle=TileIndex.None;
                    nt.X=nt.X+x;
                    nt.Y=nt.Y+y;
                    nt.bMoved=true;
                    gameBoard[nt.X, nt.Y].Middle=(TileIndex)(ntt.AnimationStart+Round % ntt.AnimationLength);
                }
            }
        }
    } else {
        nt.bMoved=false;
        gameBoard[nt.X, nt.Y].Middle=(TileIndex)(ntt.AnimationStart+Round % ntt.AnimationLength);
    }
} else
    if (nt.Amount > 0) {
        // A dying freighter with Amount 3 drops to 2 and is converted to type 30 with Amount 6, so
        // NatureEvents handles it next pass. At Amount 1 it drops to 0 and its tile is cleared.
        nt.Amount--;
        if (nt.Amount > 0) {
            gameBoard[nt.X, nt.Y].Middle=(TileIndex)991;
            nt.Typ=30;
            nt.dir=-1;
            nt.Amount=6;
        } else {
            gameBoard[nt.X, nt.Y].Middle=TileIndex.None;
            nt.Amount=0;
        }
    }
T[t]=nt;

} //IndependentFreighter

} //class
} //namespace
