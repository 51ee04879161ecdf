/*
 * Handles the ship design panel's buttons and its saved-design list. Cancel either backs out of
 * the list or closes the panel and returns to the shop. Loading reads the first line of each
 * selected design file and passes it to AddOrder, then closes the design views and rebuilds the
 * shop.
 */
namespace Tribes { public partial class ClientGUI1 : System.Windows.Forms.Form {

private void cmd_DesignSHipCancel_Click(object sender, System.EventArgs e)
{ if (ListMode == 14)
 { cmd_DesignLoad.Show();
  // Mode 14 means the saved-design list is open, so cancel returns to mode 13 and leaves the panel
  // open.
  lst_Constructions.Hide();
  ListMode = 13;
 }
else
 { mod.Hide();
  pan_Design.Hide();
  PrepareShop();
 }
}
private void cmd_DesignClearWeapon_Click(object sender, System.EventArgs e3)
{ ProtoTyp.Weapon.Clear();
  for (int i = 0; i < ProtoTyp.Extras.Count; i++)
  { ProtoTyp.Extras[i] = false;
  }
  // The weapon indices restart at zero alongside the emptied weapon list before DesignIt redraws.
  WeaponNr = 0;
  WeaponTypNr = 0;
  DesignIt(false, false);
}
private void pic_DesignWeapon_Click(object sender, System.EventArgs e)
{ }
private void txt_DesignTyp_MouseEnter(object sender, System.EventArgs e)
{ tip.SetToolTip(txt_PlanetName, "Rename Design");
  tip.Active = true;
}
private void txt_DesignTyp_MouseLeave(object sender, System.EventArgs e)
{ tip.Active = false;
}
private void lst_Constructions_DoubleClick(object sender, System.EventArgs e)
{ LoadDesgn();
}
private void LoadDesgn()
{ if (lst_Constructions.SelectedIndices.Count > 0)
 { for (int i = 0; i < lst_Constructions.SelectedIndices.Count; i++)
  { string fn = lst_Constructions.Items[lst_Constructions.SelectedIndices[i]].ToolTipText;
   // A failing file is reported and skipped, so the other selections still load.
   try
   { using (System.IO.StreamReader readFile = new System.IO.StreamReader(fn))
    { string line;
     if ((line = readFile.ReadLine()) != null)
     { AddOrder(line); }
    }
   }
   catch (System.Exception ex) { AddMsg("Error loading " + fn + " " + ex.Message); }
  }
  lst_Constructions.Hide();
  pan_Design.Hide();
  PrepareShop();
  mod.Hide();
 }
else
 { AddMsg("Select a Construction"); }
}

} }
