/*
 * Fills the unit-type table PT and offers two CreatePeon overloads that look up a type's MaxLive
 * before forwarding to a 13-argument CreatePeon. InitPeonTyp reuses one working PeonTyp and one
 * set of Weapon variables, changes only the fields each entry needs, and appends the result to PT,
 * so any field a block leaves alone keeps the value the previous block set and the order of blocks
 * matters. Neutral ships come first, then eight types for every player in Universe.Players, the
 * Avenger, a Planetoid and an Anti Matter Cloud per player, and finally the Invader, Ancient Ship,
 * NCC-1701 and NX-1. The PT indices of the Avenger and those last four are kept in LoknarTyp,
 * AntaranTitanTyp, AncientShipTyp, NCCShipTyp and NXShipTyp. Most weapon ranges are read from STyp
 * and Extras is sized from ET, so STyp, ET and TR must be filled before this runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Summary description for ClientGUI1.
    /// </summary>

    public partial class ClientGUI1 : System.Windows.Forms.Form
    {

/// <summary>
/// Appends every unit type in a fixed order. With P players and an empty PT beforehand, the neutral
/// ships take indices 0 to 4 and player p's eight types start at 5 + 8p. The Avenger lands at 5 +
/// 8P, and the total ends at 10 + 10P, which is 50 for four players. Code that finds types by index
/// depends on this order.
/// </summary>
public void InitPeonTyp()
{
	// A single PeonTyp serves every entry, so each block must reassign any field whose leftover
	// value would be wrong for the new type.
	PeonTyp NewPT = new PeonTyp();
	int j, tmp;
	Tribe tmpT;
	ShotTyp NewShotTyp;

	// tmp also serves as the creator index. It is 0 for the five neutral ships, the player index
	// inside the loops, and Universe.Players once the loops finish.
	tmp = 0;

	// Colonisten 
	// Colony Ship

	NewPT.Name = "Colony Ship";
	NewPT.MaxLive = 30;
	NewPT.IdleAnimation = 530;
	NewPT.WalkAnimation = 530;
	NewPT.FightAnimation = 530;
	NewPT.Speed = 1;
	NewPT.Engines = 1;
	NewPT.Horizont = 4; // 0 is 0, +0.5 per Step
	NewPT.Stance = 0;

	NewPT.ProductionTime = 500;

	NewPT.Class = 2;
	NewPT.Typ = 0;

	// tmp is still 0 here, so the neutral ships are recorded with creator 0.
	NewPT.Creator = tmp;

	// A fresh list is created instead of clearing the old one, so the list referenced by the
	// previous entry is not touched. An empty list means no armament.
	NewPT.Weapon = new System.Collections.ArrayList();

	NewPT.Extras = new System.Collections.ArrayList();
	// Extras holds one bool per entry of ET and is indexed by EXII values, so it must be filled to
	// ET.Count before any flag is set. ArrayList throws ArgumentOutOfRangeException for an index
	// at or past Count.
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);

	// The flag's position is the EXII value cast to int. Colony, outpost and transport ships get
	// Colonisator; the freighter and colony base do not.
	NewPT.Extras[(int)EXII.Colonisator] = true;

	// The index returned by Add is ignored for these types, unlike the named ships further down.
	PT.Add(NewPT);



	// Aussenposten
	// Outpost Ship

	NewPT.Name = "Outpost Ship";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation = 540;
	NewPT.WalkAnimation = 540;
	NewPT.FightAnimation = 540;
	NewPT.Speed = 1;
	NewPT.Engines = 1;
	NewPT.Horizont = 2; // 0 is 0, +0.5 per Step
	NewPT.Stance = 0;

	NewPT.ProductionTime = 100;
	NewPT.Class = 1;
	NewPT.Typ = 0;

	NewPT.Creator = tmp;

	NewPT.Weapon = new System.Collections.ArrayList();

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);

	NewPT.Extras[(int)EXII.Colonisator] = true;

	PT.Add(NewPT);


	// Transporter
	// Transport Ship

	NewPT.Name = "Transport Ship";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation = 550;
	NewPT.WalkAnimation = 550;
	NewPT.FightAnimation = 550;
	NewPT.Speed = 1;
	NewPT.Engines = 1;
	NewPT.Horizont = 2; // 0 is 0, +0.5 per Step
	NewPT.Stance = 1;

	NewPT.ProductionTime = 100;
	NewPT.Class = 1;
	NewPT.Typ = 0;

	NewPT.Creator = tmp;

	NewPT.Weapon = new System.Collections.ArrayList();

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);

	NewPT.Extras[(int)EXII.Colonisator] = true;

	PT.Add(NewPT);


	// Frachter
	// Freighter Ship

	NewPT.Name = "Freighter Ship";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation = 560;
	NewPT.WalkAnimation = 560;
	NewPT.FightAnimation = 560;
	NewPT.Speed = 1;
	NewPT.Engines = 1;
	NewPT.Horizont = 0; // 0 is 0, +0.5 per Step
	NewPT.Stance = 0;

	NewPT.ProductionTime = 50;

	NewPT.Creator = tmp;

	NewPT.Class = 2;
	NewPT.Typ = 0;

	NewPT.Weapon = new System.Collections.ArrayList();

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);

	PT.Add(NewPT);



	// Kolonie Basis
	// Colony Base

	NewPT.Name = "Colony Base";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation = 570;
	NewPT.WalkAnimation = 570;
	NewPT.FightAnimation = 570;
	NewPT.Speed = 1;
	NewPT.Engines = 1;
	NewPT.Horizont = 0; // 0 is 0, +0.5 per Step
	NewPT.Stance = 0;

	NewPT.ProductionTime = 200;

	NewPT.Creator = tmp;

	NewPT.Class = 1;
	NewPT.Typ = 0;

	NewPT.Weapon = new System.Collections.ArrayList();

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);

	// Armor, Shield, Computer and Cost are not assigned in any of the first five blocks, so these
	// types keep whatever a new PeonTyp starts with.
	PT.Add(NewPT);


	// Starbase, Battlestation, Starfortress

	NewShotTyp = (ShotTyp)STyp[(int)GI.Laser];
	Weapon PhaserStarbase = new Weapon();
	PhaserStarbase.Typ = (int)GI.Laser;
	PhaserStarbase.wTyp = (int)wT.Projectile;
	PhaserStarbase.Reload = 0;
	PhaserStarbase.Range = NewShotTyp.Range;
	PhaserStarbase.Amount = 1;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Gamma];
	Weapon GammaTorpStarbase = new Weapon();
	GammaTorpStarbase.Typ = (int)GI.Gamma;
	GammaTorpStarbase.wTyp = (int)wT.beam;
	GammaTorpStarbase.Reload = 0;
	GammaTorpStarbase.Range = NewShotTyp.Range;
	GammaTorpStarbase.Amount = 1;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Delta];
	Weapon GammaTorpFortress = new Weapon();
	GammaTorpFortress.Typ = (int)GI.Delta;
	GammaTorpFortress.wTyp = (int)wT.beam;
	GammaTorpFortress.Reload = 0;
	GammaTorpFortress.Range = NewShotTyp.Range;
	GammaTorpFortress.Amount = 1;
	GammaTorpFortress.bHeavyMount = true;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Electro];
	Weapon ElectroTorpFortress = new Weapon();
	ElectroTorpFortress.Typ = (int)GI.Electro;
	ElectroTorpFortress.wTyp = (int)wT.Electro;
	ElectroTorpFortress.Reload = 0;
	ElectroTorpFortress.Range = NewShotTyp.Range;
	ElectroTorpFortress.Amount = 1;
	ElectroTorpFortress.bHeavyMount = true;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Chaingun];
	Weapon ChainGun = new Weapon();
	ChainGun.Typ = (int)GI.Chaingun;
	ChainGun.wTyp = (int)wT.Projectile;
	ChainGun.Reload = 0;
	ChainGun.Range = NewShotTyp.Range;
	ChainGun.Amount = 1;
	ChainGun.bPD = true;

	NewShotTyp = (ShotTyp)STyp[(int)GI.SpaceMachinegun];
	Weapon MachineGunFortress = new Weapon();
	MachineGunFortress.wTyp = (int)wT.Projectile;
	MachineGunFortress.Typ = (int)GI.SpaceMachinegun;
	MachineGunFortress.Reload = 0;
	MachineGunFortress.Range = NewShotTyp.Range;
	MachineGunFortress.Amount = 1;
	MachineGunFortress.bHeavyMount = true;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Seeker];
	Weapon Rocket = new Weapon();
	Rocket.wTyp = (int)wT.Rocket;
	Rocket.Typ = (int)GI.Seeker;
	Rocket.Reload = 0;
	Rocket.Range = NewShotTyp.Range;
	Rocket.Amount = 1;
	// Missile stock starts at 5. The Starbase block raises it to 20, and it is set back to 5 after
	// the stations in each iteration.
	Rocket.MissilesNow = Rocket.MissilesMax = 5;
	Rocket.Reload2 = 0;
	Rocket.Arc = 4;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Plasma];
	Weapon Plasma = new Weapon();
	Plasma.wTyp = (int)wT.Plasma;
	Plasma.Typ = (int)GI.Plasma;
	Plasma.Reload = 0;
	Plasma.Range = NewShotTyp.Range;
	Plasma.Amount = 1;
	Plasma.Arc = 4;

	NewShotTyp = (ShotTyp)STyp[(int)GI.AntiMatterTorp];
	Weapon AntiMatterTorpWeapons = new Weapon();
	AntiMatterTorpWeapons.wTyp = (int)wT.AntiMatterTorp;
	AntiMatterTorpWeapons.Typ = (int)GI.AntiMatterTorp;
	AntiMatterTorpWeapons.Reload = 0;
	AntiMatterTorpWeapons.Range = NewShotTyp.Range;
	AntiMatterTorpWeapons.Amount = 1;
	AntiMatterTorpWeapons.Arc = 4;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Stasis];
	Weapon Stasis = new Weapon();
	Stasis.wTyp = (int)wT.Stasis;
	Stasis.Typ = (int)GI.Stasis;
	Stasis.Reload = 0;
	// Stasis uses a fixed range of 3 rather than the Range of its shot type.
	Stasis.Range = 3;
	Stasis.Amount = 1;
	Stasis.Arc = 4;

	// The result is discarded, so this cast only checks that STyp holds a ShotTyp at this index; a
	// wrong entry throws InvalidCastException. The range is set to 20 directly below.
	_ = (ShotTyp)STyp[(int)GI.PlanetKiller];
	Weapon PlanetKiller = new Weapon();
	PlanetKiller.wTyp = (int)wT.PlanetKiller;
	PlanetKiller.Typ = (int)GI.PlanetKiller;
	PlanetKiller.Reload = 0;
	PlanetKiller.Range = 20;
	PlanetKiller.Amount = 1;
	PlanetKiller.Arc = 4;

	NewShotTyp = (ShotTyp)STyp[(int)GI.Ion];
	Weapon Ion = new Weapon();
	Ion.Typ = (int)GI.Ion;
	Ion.wTyp = (int)wT.Ion;
	Ion.Reload = 0;
	Ion.Range = NewShotTyp.Range;
	Ion.Amount = 1;

	NewShotTyp = (ShotTyp)STyp[(int)GI.EMP];
	Weapon EMP = new Weapon();
	EMP.Typ = (int)GI.EMP;
	EMP.wTyp = (int)wT.EMP;
	EMP.Reload = 0;
	EMP.Range = NewShotTyp.Range;
	EMP.Amount = 1;
	EMP.Arc = 4;

	// Builds eight types per player in order: Starbase, Battlestation, Starfortress, Scout,
	// Corvette, Light Cruiser, Heavy Cruiser and Battleship.
	for (tmp = 0; tmp < Universe.Players; tmp++)
	{
		// The tribe's bAntarans and bPirates flags choose the loadouts, and its Race chooses the
		// hull names from ShipName.
		tmpT = (Tribe)TR[tmp];

		NewPT.Name = "Starbase";
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 380;
		NewPT.WalkAnimation = 400;
		NewPT.FightAnimation = 400;
		NewPT.Speed = 1;
		NewPT.Horizont = 4; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.ProductionTime = 35;
		NewPT.Class = 3;
		NewPT.Typ = 0;

		// Creator ties each type to this player's index in TR.
		NewPT.Creator = tmp;

		// Armor, Shield, Computer and Engines are reset here because the previous iteration's
		// Battleship may have left Antaran values in NewPT, such as Armor 5.
		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 0;

		NewPT.Weapon = new System.Collections.ArrayList();
		// Amounts are set immediately before each Add because the same Weapon variables serve
		// every type and earlier blocks may have changed them.
		MachineGunFortress.Amount = 1;
		NewPT.Weapon.Add(MachineGunFortress);
		PhaserStarbase.Amount = 3;
		NewPT.Weapon.Add(PhaserStarbase);
		Rocket.Amount = 1;
		// Stations get 20 missiles. Battlestation and Starfortress keep that value because the
		// reset to 5 happens only after the Starfortress is added.
		Rocket.MissilesNow = Rocket.MissilesMax = 20;
		NewPT.Weapon.Add(Rocket);
		ChainGun.Amount = 5;
		ChainGun.Arc = 4;
		NewPT.Weapon.Add(ChainGun);

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		PT.Add(NewPT);

		NewPT.Name = "Battlestation";
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 390;
		NewPT.WalkAnimation = 410;
		NewPT.FightAnimation = 410;
		NewPT.Speed = 1;
		NewPT.Horizont = 6; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.ProductionTime = 35;
		NewPT.Class = 4;
		NewPT.Typ = 0;

		NewPT.Creator = tmp;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 0;

		NewPT.Weapon = new System.Collections.ArrayList();
		MachineGunFortress.Amount = 3;
		NewPT.Weapon.Add(MachineGunFortress);
		PhaserStarbase.Amount = 5;
		NewPT.Weapon.Add(PhaserStarbase);
		Rocket.Amount = 3;
		NewPT.Weapon.Add(Rocket);
		ChainGun.Amount = 7;
		NewPT.Weapon.Add(ChainGun);

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		PT.Add(NewPT);

		NewPT.Name = "Starfortress";
		NewPT.MaxLive = 20;
		// The Starfortress has no Speed assignment and keeps Speed 1 from the Battlestation block.
		NewPT.IdleAnimation = 1710;
		NewPT.WalkAnimation = 420;
		NewPT.FightAnimation = 420;
		NewPT.Horizont = 8; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.ProductionTime = 35;
		NewPT.Class = 5;
		NewPT.Typ = 0;

		NewPT.Creator = tmp;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 0;

		NewPT.Weapon = new System.Collections.ArrayList();
		// Antaran fortresses get Armor 5, a shield of Difficulty minus 1, Computer 3, and heavy
		// gamma, gamma and planet-killer mounts. Every other tribe gets a larger copy of the
		// station loadout.
		if (tmpT.bAntarans)
		{
			NewPT.Armor = 5;
			NewPT.Shield = Universe.Difficulty - 1;
			GammaTorpFortress.Amount = 5;
			NewPT.Weapon.Add(GammaTorpFortress);
			// Adding the same variable twice puts two entries in the list, because ArrayList does
			// not merge duplicates.
			NewPT.Weapon.Add(GammaTorpFortress);
			GammaTorpStarbase.Amount = 5;
			NewPT.Weapon.Add(GammaTorpStarbase);
			NewPT.Weapon.Add(GammaTorpStarbase);
			NewPT.Weapon.Add(GammaTorpStarbase);
			NewPT.Weapon.Add(GammaTorpStarbase);
			NewPT.Weapon.Add(GammaTorpStarbase);
			NewPT.Computer = 3;
			PlanetKiller.Amount = 5;
			NewPT.Weapon.Add(PlanetKiller);
		}
		else
		{
			MachineGunFortress.Amount = 5;
			NewPT.Weapon.Add(MachineGunFortress);
			PhaserStarbase.Amount = 7;
			NewPT.Weapon.Add(PhaserStarbase);
			Rocket.Amount = 5;
			NewPT.Weapon.Add(Rocket);
			ChainGun.Amount = 9;
			NewPT.Weapon.Add(ChainGun);
		}

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		PT.Add(NewPT);

		// Restores the rocket template to one launcher with 5 missiles for the ship types that
		// follow.
		Rocket.Amount = 1;
		Rocket.MissilesNow = Rocket.MissilesMax = 5;

		// Scout
		NewPT.Name = "Scout";
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 580;
		NewPT.WalkAnimation = 580;
		NewPT.FightAnimation = 580;
		NewPT.Speed = 1;
		NewPT.Horizont = 4; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.Class = 0;
		NewPT.Typ = 0;

		NewPT.Creator = tmp;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 1;

		NewPT.Weapon = new System.Collections.ArrayList();
		// Every Amount is set to 1 first, so whichever weapon the branch adds is a single mount,
		// whatever earlier blocks left behind.
		MachineGunFortress.Amount = 1;
		PhaserStarbase.Amount = 1;
		Ion.Amount = 1;
		ChainGun.Amount = 1;
		Rocket.Amount = 1;
		// The flags are tested in order, so a tribe with both bAntarans and bPirates set gets the
		// Antaran loadout.
		if (tmpT.bAntarans)
		{
			NewPT.Armor = 5;
			NewPT.Shield = Universe.Difficulty - 1;
			NewPT.Weapon.Add(GammaTorpStarbase);
		}
		else if (tmpT.bPirates)
		{
			NewPT.Weapon.Add(Ion);
			// Pirate scouts take their Typ from RandNext(8) and use animation 979 instead of the
			// shared 580.
			NewPT.Typ = RandNext(8);
			NewPT.FightAnimation = NewPT.WalkAnimation = NewPT.IdleAnimation = 979;
			NewPT.bSingular = true;
		}
		else
		{
			NewPT.Weapon.Add(PhaserStarbase);
		}
		// The chained assignment gives both fields the same value, 24 for the Scout.
		NewPT.ProductionTime = NewPT.Cost = 24;

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		// Every Scout gets Colonisator; Antaran scouts also get Steoroids.
		NewPT.Extras[(int)EXII.Colonisator] = true;
		if (tmpT.bAntarans)
			NewPT.Extras[(int)EXII.Steoroids]= true;
		PT.Add(NewPT);

		// Korvette
		NewPT.Name = ShipName[tmpT.Race, (int)ShipNameIndex.Corvette];
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 590;
		NewPT.WalkAnimation = 590;
		NewPT.FightAnimation = 590;
		NewPT.Speed = 1;
		NewPT.Horizont = 4; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.Class = 0;
		NewPT.Typ = 1;

		NewPT.Creator = tmp;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 1;

		NewPT.Weapon = new System.Collections.ArrayList();
		// Both amounts are set to 2 before the branch, so either the phaser or the ion mount added
		// below is a double mount.
		PhaserStarbase.Amount = 2;
		Ion.Amount = 2;
		if (tmpT.bAntarans)
		{
			NewPT.Computer = 3;
			NewPT.Armor = 5;
			NewPT.Shield = Universe.Difficulty - 1;
			GammaTorpStarbase.Amount = 2;
			NewPT.Weapon.Add(GammaTorpStarbase);
		}
		else if (tmpT.bPirates)
		{
			NewPT.Weapon.Add(Ion);
			NewPT.Typ = RandNext(8);
			NewPT.FightAnimation = NewPT.WalkAnimation = NewPT.IdleAnimation = 992;
			NewPT.bSingular = true;
		}
		else
		{
			NewPT.Weapon.Add(PhaserStarbase);
		}
		// A second, independent test of bAntarans picks the torpedo: antimatter for Antarans and
		// one plasma mount for everyone else, pirates included.
		if (tmpT.bAntarans)
		{
			AntiMatterTorpWeapons.Amount = 1;
			NewPT.Weapon.Add(AntiMatterTorpWeapons);
		}
		else
		{
			Plasma.Amount = 1;
			NewPT.Weapon.Add(Plasma);
		}
		NewPT.ProductionTime = NewPT.Cost = 25;

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		// Only Antaran corvettes get extras; for other tribes every flag stays false.
		if (tmpT.bAntarans)
		{
			NewPT.Extras[(int)EXII.Scanner] = true;
			NewPT.Extras[(int)EXII.Hyperspace_Comm_Receiver] = true;
			NewPT.Extras[(int)EXII.Warpfield_Stabilizer]= true;
			NewPT.Extras[(int)EXII.Steoroids] = true;
		}
		PT.Add(NewPT);

		// Leichter Kreuzer
		NewPT.Name = ShipName[tmpT.Race, (int)ShipNameIndex.Light_Cruiser];
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 660;
		NewPT.WalkAnimation = 660;
		NewPT.FightAnimation = 660;
		NewPT.Speed = 1;
		NewPT.Engines = 1;
		NewPT.Horizont = 4; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.Creator = tmp;

		NewPT.Class = 1;
		NewPT.Typ = 0;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 1;

		NewPT.Weapon = new System.Collections.ArrayList();
		if (tmpT.bAntarans)
		{
			NewPT.Armor = 5;
			NewPT.Shield = Universe.Difficulty - 1;
			GammaTorpFortress.Amount = 1;
			NewPT.Weapon.Add(GammaTorpFortress);
			GammaTorpStarbase.Amount = 3;
			NewPT.Weapon.Add(GammaTorpStarbase);
			AntiMatterTorpWeapons.Amount = 3;
			NewPT.Weapon.Add(AntiMatterTorpWeapons);
			NewPT.Computer = 3;
			PlanetKiller.Amount = 1;
			NewPT.Weapon.Add(PlanetKiller);
		}
		else
		{
			// This block does not set the machine gun's Amount, so it is added with the 1 that the
			// Scout block left.
			NewPT.Weapon.Add(MachineGunFortress);
			PhaserStarbase.Amount = 3;
			NewPT.Weapon.Add(PhaserStarbase);
			Plasma.Amount = 3;
			NewPT.Weapon.Add(Plasma);
		}
		// Cost and production time grow with hull size: 24, 25, 76, 261 and 608 from Scout to
		// Battleship.
		NewPT.ProductionTime = NewPT.Cost = 76;

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		if (tmpT.bAntarans)
		{
			NewPT.Extras[(int)EXII.Scanner] = true;
			NewPT.Extras[(int)EXII.Hyperspace_Comm_Receiver] = true;
			NewPT.Extras[(int)EXII.Warpfield_Stabilizer]= true;
			NewPT.Extras[(int)EXII.Steoroids] = true;
		}
		PT.Add(NewPT);

		// Schwerer Kreuzer
		NewPT.Name = ShipName[tmpT.Race, (int)ShipNameIndex.Heavy_Cruiser];
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 740;
		NewPT.WalkAnimation = 740;
		NewPT.FightAnimation = 740;
		NewPT.Speed = 1;
		NewPT.Engines = 1;
		NewPT.Horizont = 4; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.Creator = tmp;

		NewPT.Class = 2;
		NewPT.Typ = 0;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 1;

		NewPT.Weapon = new System.Collections.ArrayList();
		if (tmpT.bAntarans)
		{
			NewPT.Armor = 5;
			NewPT.Shield = Universe.Difficulty - 1;
			GammaTorpFortress.Amount = 3;
			NewPT.Weapon.Add(GammaTorpFortress);
			GammaTorpStarbase.Amount = 5;
			NewPT.Weapon.Add(GammaTorpStarbase);
			AntiMatterTorpWeapons.Amount = 6;
			NewPT.Weapon.Add(AntiMatterTorpWeapons);
			NewPT.Computer = 3;
			PlanetKiller.Amount = 2;
			NewPT.Weapon.Add(PlanetKiller);
		}
		else
		{
			// The machine gun again keeps Amount 1 from the Scout block.
			NewPT.Weapon.Add(MachineGunFortress);
			PhaserStarbase.Amount = 2;
			NewPT.Weapon.Add(PhaserStarbase);
			Plasma.Amount = 5;
			// Rocket is added before Plasma, so the list order is machine gun, phaser, rocket,
			// plasma.
			Rocket.Amount = 3;
			NewPT.Weapon.Add(Rocket);
			NewPT.Weapon.Add(Plasma);
		}
		NewPT.ProductionTime = NewPT.Cost = 261;

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		if (tmpT.bAntarans)
		{
			NewPT.Extras[(int)EXII.Scanner] = true;
			NewPT.Extras[(int)EXII.Battle_Scanner] = true;
			NewPT.Extras[(int)EXII.Warpfield_Stabilizer]= true;
			NewPT.Extras[(int)EXII.Steoroids] = true;
			// Antaran heavy cruisers also get Stasis, added after the extras. Its Amount is 1 at
			// this point.
			NewPT.Weapon.Add(Stasis);
		}
		PT.Add(NewPT);

		// Schlachtschiff
		NewPT.Name = ShipName[tmpT.Race, (int)ShipNameIndex.Battleship];
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 820;
		NewPT.WalkAnimation = 820;
		NewPT.FightAnimation = 820;
		NewPT.Speed = 1;
		NewPT.Engines = 1;
		NewPT.Horizont = 5; // 0 is 0, +0.5 per Step
		NewPT.Stance = 1;

		NewPT.Creator = tmp;

		NewPT.Class = 3;
		NewPT.Typ = 0;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 1;

		NewPT.Weapon = new System.Collections.ArrayList();
		if (tmpT.bAntarans)
		{
			NewPT.Armor = 5;
			NewPT.Shield = Universe.Difficulty - 1;
			GammaTorpFortress.Amount = 3;
			NewPT.Weapon.Add(GammaTorpFortress);
			NewPT.Weapon.Add(GammaTorpFortress);
			GammaTorpStarbase.Amount = 5;
			NewPT.Weapon.Add(GammaTorpStarbase);
			NewPT.Weapon.Add(GammaTorpStarbase);
			NewPT.Weapon.Add(GammaTorpStarbase);
			AntiMatterTorpWeapons.Amount = 9;
			NewPT.Weapon.Add(AntiMatterTorpWeapons);
			NewPT.Computer = 3;
			// Stasis is added with Amount 3 and set back to 1 right after. Later types that add it
			// without setting Amount therefore get one mount, such as the next player's heavy
			// cruiser and the Avenger.
			Stasis.Amount = 3;
			NewPT.Weapon.Add(Stasis);
			Stasis.Amount = 1;
			PlanetKiller.Amount = 3;
			NewPT.Weapon.Add(PlanetKiller);
		}
		else
		{
			MachineGunFortress.Amount = 3;
			NewPT.Weapon.Add(MachineGunFortress);
			PhaserStarbase.Amount = 3;
			NewPT.Weapon.Add(PhaserStarbase);
			Rocket.Amount = 6;
			NewPT.Weapon.Add(Rocket);
			Plasma.Amount = 8;
			NewPT.Weapon.Add(Plasma);
		}
		NewPT.ProductionTime = NewPT.Cost = 608;

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);
		if (tmpT.bAntarans)
		{
			NewPT.Extras[(int)EXII.Long_Range_Scanner] = true;
			NewPT.Extras[(int)EXII.Battle_Scanner] = true;
			NewPT.Extras[(int)EXII.Warpfield_Stabilizer]= true;
			NewPT.Extras[(int)EXII.Steoroids] = true;
		}
		PT.Add(NewPT);
	}

	// Avenger
	NewPT.Name = "Avenger";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation = 990;
	NewPT.WalkAnimation = 990;
	NewPT.FightAnimation = 990;
	NewPT.Speed = 1;
	NewPT.Engines = 4;
	NewPT.Horizont = 5; // 0 is 0, +0.5 per Step
	NewPT.Stance = 1;

	NewPT.Creator = -1;

	NewPT.Class = 3;
	NewPT.Typ = 0;

	// Armor 4 is overwritten with 5 a few lines below, so the type ends up with Armor 5.
	NewPT.Armor = 4;
	NewPT.Computer = 1;

	NewPT.Weapon = new System.Collections.ArrayList();
	NewPT.Armor = 5;
	NewPT.Shield = 4;
	GammaTorpFortress.Amount = 3;
	NewPT.Weapon.Add(ElectroTorpFortress);
	NewPT.Weapon.Add(ElectroTorpFortress);
	GammaTorpStarbase.Amount = 5;
	NewPT.Weapon.Add(GammaTorpStarbase);
	NewPT.Weapon.Add(GammaTorpStarbase);
	AntiMatterTorpWeapons.Amount = 9;
	NewPT.Weapon.Add(AntiMatterTorpWeapons);
	NewPT.Computer = 4;
	// Stasis holds Amount 1 here, after the Battleship blocks reset it.
	NewPT.Weapon.Add(Stasis);
	NewPT.ProductionTime = NewPT.Cost = 608;

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);
	NewPT.Extras[(int)EXII.Inertial_Stabilizer] = true;
	NewPT.Extras[(int)EXII.Automated_Repair] = true;
	NewPT.Extras[(int)EXII.Long_Range_Scanner]= true;
	NewPT.Extras[(int)EXII.Battle_Scanner] = true;
	NewPT.Extras[(int)EXII.Warpfield_Stabilizer] = true;
	NewPT.Extras[(int)EXII.Reinforced_Hull] = true;
	NewPT.Extras[(int)EXII.Steoroids] = true;
	NewPT.bSingular = true;
	// ArrayList.Add returns the new entry's index, which is kept so the Avenger can be found
	// later. With P players and an empty PT beforehand it is 5 + 8P, for example 37 for four
	// players.
	LoknarTyp = PT.Add(NewPT);
	// Clears bSingular so the types that follow do not inherit it.
	NewPT.bSingular = false;

	// A second per-player pass runs after the Avenger, so these two types per player sit at
	// indices 6 + 8P onward.
	for (tmp = 0; tmp < Universe.Players; tmp++)
	{
		// Planetoid
		tmpT = (Tribe)TR[tmp];

		// The trailing space is part of the stored name.
		NewPT.Name = "Planetoid ";
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 1580;
		NewPT.WalkAnimation = 1580;
		NewPT.FightAnimation = 1580;
		NewPT.Speed = 1;
		NewPT.Horizont = 4; // 0 is 0, +0.5 per Step
		NewPT.Stance = 3;

		NewPT.ProductionTime = 2000;
		NewPT.Class = 6;
		NewPT.Typ = 0;

		NewPT.Creator = tmp;

		NewPT.Armor = 2;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 1;

		NewPT.Weapon = new System.Collections.ArrayList();

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);

		// The Planetoid assigns bSingular false explicitly because the previous iteration's Anti
		// Matter Cloud left it true.
		NewPT.bSingular = false;

		// bSiege is true only around this Add, so no other type in the table gets it.
		NewPT.bSiege = true;
		PT.Add(NewPT);
		NewPT.bSiege = false;

		// Antimateriewolke
		NewPT.Name = "Anti Matter Cloud ";
		NewPT.MaxLive = 20;
		NewPT.IdleAnimation = 991;
		NewPT.WalkAnimation = 991;
		NewPT.FightAnimation = 991;
		NewPT.Speed = 1;
		NewPT.Horizont = 8; // 0 is 0, +0.5 per Step
		NewPT.Stance = 2;

		NewPT.ProductionTime = 3000;
		NewPT.Class = 6;
		NewPT.Typ = 0;

		NewPT.Creator = tmp;

		NewPT.Armor = 0;
		NewPT.Shield = 0;
		NewPT.Computer = 1;
		NewPT.Engines = 2;

		NewPT.Weapon = new System.Collections.ArrayList();

		NewPT.Extras = new System.Collections.ArrayList();
		for (j = 0; j < ET.Count; j++ )
			NewPT.Extras.Add(false);

		// bSingular stays true until the next Planetoid assigns it or the reset after the loop
		// runs.
		NewPT.bSingular = true;
		PT.Add(NewPT);

	}
	// Clears the flag left by the last Anti Matter Cloud before the Invader is built.
	NewPT.bSingular = false;
	
	// Eindringling
	// Invader

	NewPT.Name = "Invader";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation = 820;
	NewPT.WalkAnimation = 820;
	NewPT.FightAnimation = 820;
	NewPT.Speed = 1;
	NewPT.Horizont = 6; // 0 is 0, +0.5 per Step
	NewPT.Stance = 1;

	// After the loop tmp equals Universe.Players, so the Invader's Creator is one past the last
	// player index, for example 4 with four players.
	NewPT.Creator = tmp;

	NewPT.Class = 4;
	NewPT.Typ = 0;

	NewPT.Engines = 1;

	NewPT.Weapon = new System.Collections.ArrayList();
	NewPT.Armor = 5;
	// The shield follows the difficulty; Difficulty 3 gives Shield 2.
	NewPT.Shield = Universe.Difficulty - 1;
	GammaTorpFortress.Amount = 5;
	NewPT.Weapon.Add(GammaTorpFortress);
	NewPT.Weapon.Add(GammaTorpFortress);
	NewPT.Weapon.Add(GammaTorpFortress);
	GammaTorpStarbase.Amount = 7;
	NewPT.Weapon.Add(GammaTorpStarbase);
	NewPT.Weapon.Add(GammaTorpStarbase);
	NewPT.Weapon.Add(GammaTorpStarbase);
	NewPT.Weapon.Add(GammaTorpStarbase);
	NewPT.Weapon.Add(GammaTorpStarbase);
	AntiMatterTorpWeapons.Amount = 9;
	NewPT.Weapon.Add(AntiMatterTorpWeapons);
	NewPT.Weapon.Add(AntiMatterTorpWeapons);
	NewPT.Weapon.Add(AntiMatterTorpWeapons);
	NewPT.Computer = 3;
	Stasis.Amount = 4;
	NewPT.Weapon.Add(Stasis);
	Stasis.Amount = 1;
	PlanetKiller.Amount = 5;
	NewPT.Weapon.Add(PlanetKiller);
	NewPT.Weapon.Add(PlanetKiller);
	NewPT.ProductionTime = NewPT.Cost = 1095;

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);
	NewPT.Extras[(int)EXII.Long_Range_Scanner] = true;
	NewPT.Extras[(int)EXII.Battle_Scanner]= true;
	NewPT.Extras[(int)EXII.Warpfield_Stabilizer] = true;
	NewPT.Extras[(int)EXII.Steoroids] = true;
	NewPT.Extras[(int)EXII.Maneuvering_Jets] = true;
	NewPT.Extras[(int)EXII.Nebula_Gas_Harvester] = true;
	NewPT.Extras[(int)EXII.Transwarp_Drive] = true;
	NewPT.Extras[(int)EXII.Cloak] = true;
	// The Invader's index is kept in AntaranTitanTyp. With an empty PT beforehand and P players it
	// is 6 + 10P.
	AntaranTitanTyp = PT.Add(NewPT);

	// AncientShip
	// Alte Schiff

	NewPT.Name = "Ancient Ship";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation = 718;
	NewPT.WalkAnimation = 718;
	NewPT.FightAnimation = 718;
	NewPT.Speed = 1;
	NewPT.Horizont = 6; // 0 is 0, +0.5 per Step
	NewPT.Stance = 1;

	// Creator -1 matches the Avenger, NCC-1701 and NX-1, none of which is tied to a player index.
	NewPT.Creator = -1;

	NewPT.Class = 1;
	NewPT.Typ = 0;

	NewPT.Engines = 2;

	NewPT.Weapon = new System.Collections.ArrayList();
	NewPT.Armor = 1;
	NewPT.Shield = 1;
	MachineGunFortress.Amount = 1;
	NewPT.Weapon.Add(MachineGunFortress);
	PhaserStarbase.Amount = 2;
	NewPT.Weapon.Add(PhaserStarbase);
	Plasma.Amount = 3;
	Rocket.Amount = 2;
	NewPT.Weapon.Add(Rocket);
	NewPT.Weapon.Add(Plasma);
	ChainGun.Amount = 3;
	NewPT.Weapon.Add(ChainGun);
	NewPT.ProductionTime = NewPT.Cost = 1095;

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);
	NewPT.Extras[(int)EXII.Maneuvering_Jets] = true;
	NewPT.Extras[(int)EXII.Hyperspace_Comm_Receiver]= true;
	NewPT.bSingular = true;
	// Keeps the Ancient Ship's index, 7 + 10P when PT started empty.
	AncientShipTyp = PT.Add(NewPT);

	// NCC-1701
	NewPT.Name = "NCC-1701";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation=729;
	NewPT.WalkAnimation = 729;
	NewPT.FightAnimation = 729;
	NewPT.Speed = 1;
	NewPT.Horizont = 6; // 0 is 0, +0.5 per Step
	NewPT.Stance = 1;

	NewPT.Creator = -1;

	NewPT.Class = 3;
	NewPT.Typ = 0;

	NewPT.Engines = 2;

	NewPT.Weapon = new System.Collections.ArrayList();
	NewPT.Armor = 1;
	NewPT.Shield = 3;
	GammaTorpFortress.Amount = 2;
	NewPT.Weapon.Add(GammaTorpFortress);
	GammaTorpStarbase.Amount = 4;
	NewPT.Weapon.Add(GammaTorpStarbase);
	NewPT.Weapon.Add(GammaTorpStarbase);
	AntiMatterTorpWeapons.Amount = 9;
	NewPT.Weapon.Add(AntiMatterTorpWeapons);
	NewPT.Computer = 2;
	PlanetKiller.Amount = 1;
	NewPT.Weapon.Add(PlanetKiller);

	NewPT.ProductionTime = NewPT.Cost = 1095;

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);
	NewPT.Extras[(int)EXII.Colonisator] = true;
	NewPT.Extras[(int)EXII.Maneuvering_Jets] = true;
	NewPT.Extras[(int)EXII.Hyperspace_Comm_Receiver] = true;
	NewPT.Extras[(int)EXII.Cloak] = true;
	NewPT.Extras[(int)EXII.Stealth_Field] = true;
	NewPT.bSingular = true;
	// Keeps this ship's index, 8 + 10P when PT started empty.
	NCCShipTyp = PT.Add(NewPT);

	// NX-1
	NewPT.Name = "NX-1";
	NewPT.MaxLive = 20;
	NewPT.IdleAnimation=728;
	NewPT.WalkAnimation = 728;
	NewPT.FightAnimation = 728;
	NewPT.Speed = 1;
	NewPT.Horizont = 6; // 0 is 0, +0.5 per Step
	NewPT.Stance = 1;

	NewPT.Creator = -1;

	NewPT.Class = 4;
	NewPT.Typ = 0;

	NewPT.Engines = 3;

	NewPT.Weapon = new System.Collections.ArrayList();
	NewPT.Armor = 2;
	NewPT.Shield = 3;
	GammaTorpFortress.Amount = 4;
	NewPT.Weapon.Add(GammaTorpFortress);
	GammaTorpStarbase.Amount = 8;
	NewPT.Weapon.Add(GammaTorpStarbase);
	NewPT.Weapon.Add(GammaTorpStarbase);
	AntiMatterTorpWeapons.Amount = 9;
	NewPT.Weapon.Add(AntiMatterTorpWeapons);
	NewPT.Computer = 3;
	PlanetKiller.Amount = 2;
	NewPT.Weapon.Add(PlanetKiller);

	NewPT.ProductionTime = NewPT.Cost = 1095;

	NewPT.Extras = new System.Collections.ArrayList();
	for (j = 0; j < ET.Count; j++ )
		NewPT.Extras.Add(false);
	NewPT.Extras[(int)EXII.Maneuvering_Jets] = true;
	NewPT.Extras[(int)EXII.Nebula_Gas_Harvester] = true;
	NewPT.Extras[(int)EXII.Hyperspace_Comm_Receiver] = true;
	NewPT.Extras[(int)EXII.Transwarp_Drive] = true;
	NewPT.Extras[(int)EXII.Cloak] = true;
	NewPT.Extras[(int)EXII.Stealth_Field] = true;
	NewPT.bSingular = true;
	// This is the last entry, 9 + 10P when PT started empty, so PT.Count ends at 10 + 10P.
	NXShipTyp = PT.Add(NewPT);

	// Walks the finished table and only reads it. When DETAIL is above 1, each name is reported
	// with the index it ended up at.
	for (tmp = 0; tmp < PT.Count; tmp++)
	{
		NewPT = (PeonTyp)PT[tmp];
		if (DETAIL > 1)
		{
			Report(NewPT.Name + ": " + tmp);
		}
	}
	// Always reports the total, for example "50 Units loaded." for four players and an empty PT
	// beforehand.
	Report(PT.Count + " Units loaded.");
}

/// <summary>
/// Overload without a level argument. It reads the type's MaxLive and forwards it in the ninth slot
/// of the 13-argument overload, with 0 as the last argument. PT[Typ] and TR[s] throw
/// ArgumentOutOfRangeException for indices outside their lists.
/// </summary>
public int CreatePeon(int s, int p, int tmpX, int tmpY, int tmpDX, int tmpDY, int FirstPeonPhase, int Typ, int gg, int ss, int pp)
{
	PeonTyp MyType = (PeonTyp)PT[Typ];
	Tribe MyTribe = (Tribe)TR[s];

	// Despite its name, lvl holds MaxLive here and is passed in the ninth slot, not the last.
	int lvl = MyType.MaxLive;
	return CreatePeon(s, p, tmpX, tmpY, tmpDX, tmpDY, FirstPeonPhase, Typ, lvl, gg, ss, pp, 0);
}

/// <summary>
/// Same as the overload above, but the caller's lvl goes in the last slot. The ninth slot still
/// gets the type's MaxLive, which is 20 for every type InitPeonTyp sets up.
/// </summary>
public int CreatePeon(int s, int p, int tmpX, int tmpY, int tmpDX, int tmpDY, int FirstPeonPhase, int Typ, int gg, int ss, int pp, int lvl)
{
	PeonTyp MyType = (PeonTyp)PT[Typ];
	Tribe MyTribe = (Tribe)TR[s];

	int live = MyType.MaxLive;
	return CreatePeon(s, p, tmpX, tmpY, tmpDX, tmpDY, FirstPeonPhase, Typ, live, gg, ss, pp, lvl);
}

    }
}
