/*
 * Loads the decimal-digit count and four unit-prefix preferences from application settings into
 * the dialog's controls, and copies them back on OK. The constructor fills every unit combo with
 * the same six prefixes and makes sure each one has a valid selection. OK writes the choices into
 * Settings.Default. FormClosing then persists them, so saving happens on every close path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigViewSPM.Properties;

namespace ConfigViewSPM.Forms
{
  /// <summary>
  /// A dialog for making settings specific to ConfigView.
  /// </summary>
  public partial class SettingsForm : Form
  {
      /// <summary>
      /// Constructor for settings form
      /// </summary>
    public SettingsForm()
    {
      InitializeComponent();
      // Maximum must be set before Value because NumericUpDown rejects a Value outside
      // Minimum..Maximum. The designer limits the control to 15, so a larger stored digit count
      // would otherwise throw here.
      this.digitsUdn.Maximum = ConfigViewSPM.Properties.Settings.Default.DisplayDigitsMaximum;
      this.digitsUdn.Value = Properties.Settings.Default.DisplayDigits;

      // Adding meter model to SettingsForm title since it contains unit prefixes dropdown.

      this.Text = this.Text + " (Elite 440)" ;


      // Insertion order fixes the indices: PreferredUnitDefault is added sixth, so the index 5
      // used below always selects it.
      List<string> prefixList = new List<string>();
      prefixList.Add(Resources.PreferredUnitMilli);
      prefixList.Add(Resources.PreferredUnitNoUnit);
      prefixList.Add(Resources.PreferredUnitKilo);
      prefixList.Add(Resources.PreferredUnitMega);
      prefixList.Add(Resources.PreferredUnitGiga);
      prefixList.Add(Resources.PreferredUnitDefault);
     
      energyUnitcbo.Items.AddRange(prefixList.ToArray());
      demandUnitCbo.Items.AddRange(prefixList.ToArray());
      voltageUnitCbo.Items.AddRange(prefixList.ToArray());
      currentUnitCbo.Items.AddRange(prefixList.ToArray());

      // An empty stored string means no preference was saved, so the default entry is chosen
      // instead of searching the list.
      if (Properties.Settings.Default.PreferredEnergyUnit.Length != 0)
          energyUnitcbo.SelectedItem = Properties.Settings.Default.PreferredEnergyUnit;
      else
      energyUnitcbo.SelectedIndex = 5; //Defaults to Unit Unchanged
      if (Properties.Settings.Default.PreferredDemandUnit.Length != 0)
          demandUnitCbo.SelectedItem = Properties.Settings.Default.PreferredDemandUnit;
      else
      demandUnitCbo.SelectedIndex = 5; //Defaults to Unit Unchanged
      if (Properties.Settings.Default.PreferredVoltageUnit.Length != 0)
          voltageUnitCbo.SelectedItem = Properties.Settings.Default.PreferredVoltageUnit;
      else
      voltageUnitCbo.SelectedIndex = 5; //Defaults to Unit Unchanged
      if (Properties.Settings.Default.PreferredCurrentUnit.Length != 0)
          currentUnitCbo.SelectedItem = Properties.Settings.Default.PreferredCurrentUnit;
      else
      currentUnitCbo.SelectedIndex = 5; //Defaults to Unit Unchanged
      // A stored preference that matches no entry also falls back to index 5.
      if (energyUnitcbo.SelectedIndex < 0) energyUnitcbo.SelectedIndex = 5;
      if (demandUnitCbo.SelectedIndex < 0) demandUnitCbo.SelectedIndex = 5;
      if (voltageUnitCbo.SelectedIndex < 0) voltageUnitCbo.SelectedIndex = 5;
      if (currentUnitCbo.SelectedIndex < 0) currentUnitCbo.SelectedIndex = 5;
    }

    private void okBtn_Click(object sender, EventArgs e)
    {
      // Each SelectedItem is non-null here: the constructor forces every combo to a valid index,
      // and DropDownList style allows no free text.
      Properties.Settings.Default.DisplayDigits = digitsUdn.Value;
      Properties.Settings.Default.PreferredEnergyUnit = energyUnitcbo.SelectedItem.ToString();
      Properties.Settings.Default.PreferredDemandUnit = demandUnitCbo.SelectedItem.ToString();
      Properties.Settings.Default.PreferredVoltageUnit = voltageUnitCbo.SelectedItem.ToString();
      Properties.Settings.Default.PreferredCurrentUnit = currentUnitCbo.SelectedItem.ToString();
      // Writing to disk is left to SettingsForm_FormClosing, which this Close triggers.
      this.Close();
    }

    /// <summary>
    /// Runs on every close, including Cancel. Cancel leaves Settings.Default untouched, so the
    /// values already held there are simply written again.
    /// </summary>
    private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      Properties.Settings.Default.Save();
    }
  }
}
