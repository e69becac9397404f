/*
 * Copies each value from Properties.Settings.Default into its control when it is built, and on OK
 * writes the controls back, saves the settings and then protects the saved user settings section.
 * Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;

namespace DaltaNex
{
    /// <summary>
    /// Edits every setting in Properties.Settings; OK saves them to the per-user settings file and
    /// then protects that section.
    /// </summary>
    public partial class DaltaNexSettings : Form
    {
        /// <summary>
        /// FSD passes #AA and #AP lines unchanged; VATSIM_TO_FSD rewrites them in FSDProxyStreamBase.
        /// </summary>
        public enum FSDClientAAAPSyntax { FSD, VATSIM_TO_FSD }

        public DaltaNexSettings()
        {
            InitializeComponent();

            // The data source must be set before SelectedItem is assigned below, because otherwise
            // the combo box has no items to select from.
            comboBoxAAAPSyntax.DataSource = Enum.GetValues(typeof(FSDClientAAAPSyntax));

            Properties.Settings settings = Properties.Settings.Default;
            textBoxUpstreamURL.Text = settings.UpstreamURL;
            numericUpDownUpstreamPort.Value = settings.UpstreamPort;
            numericUpDownLocalPort.Value = settings.LocalPort;
            comboBoxEncoding.SelectedItem = settings.UpstreamEncoding;
            numericUpDownMaximumConnections.Value = settings.MaximumConnections;
            checkBoxDIChallenge.Checked = settings.DIChallenge;
            textBoxDIChallengeText.Text = settings.DIChallengeText;
            checkBoxIDIgnore.Checked = settings.IDIgnore;
            // The setting holds an int, so it is cast to the enum to equal one of the boxed enum
            // values in the data source.
            comboBoxAAAPSyntax.SelectedItem = (FSDClientAAAPSyntax)settings.AAAPSyntax;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Properties.Settings settings = Properties.Settings.Default;
            settings.UpstreamURL = textBoxUpstreamURL.Text;
            // The designer limits both ports to 0 through 65535, so the cast from decimal cannot
            // overflow.
            settings.UpstreamPort = (int)numericUpDownUpstreamPort.Value;
            settings.LocalPort = (int)numericUpDownLocalPort.Value;
            settings.UpstreamEncoding = (string)comboBoxEncoding.SelectedItem;
            settings.MaximumConnections = (int)numericUpDownMaximumConnections.Value;
            settings.DIChallenge = checkBoxDIChallenge.Checked;
            settings.DIChallengeText = textBoxDIChallengeText.Text;
            settings.IDIgnore = checkBoxIDIgnore.Checked;
            // Convert.ToInt32 turns the boxed enum back into its number, so VATSIM_TO_FSD is
            // stored as 1.
            settings.AAAPSyntax = Convert.ToInt32(comboBoxAAAPSyntax.SelectedItem);
            // Saving comes first, so if protection fails the new values are still on disk, only
            // unencrypted.
            settings.Save();

            try
            {
                new ConfigSectionProtector("userSettings/DaltaNex.Properties.Settings").ProtectSection();
            }
            catch (NotSupportedException ex)
            {
                // Mono has no DPAPI provider; the settings are already saved, only unprotected.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The main window ignores this result and reads the saved settings only on its next
            // start.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
