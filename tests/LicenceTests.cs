/*
 * Checks licence handling in the UI. A tier that excludes DOC opens the upgrade window and resets
 * the format choice. Activation rejects both an empty key and a made-up one and leaves the licence
 * value as it was.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace MSG_Export.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void FormatOutsideTheTier_ShowsUpgradeAndGoesBackToThePlaceholder()
        {
            // The tier value that Form_saving refuses DOC for.
            global_var.lic_type = "UGVyc29uYWw=";
            try
            {
                Form_saving form = new Form_saving();
                form.Show();
                ComboBox format = TestUi.Find<ComboBox>(form, "cmb_SaveOption");
                List<string> seen = TestUi.Run(() => format.SelectedItem = "DOC", "Form_upgrade");
                Assert.Equal(new[] { "Form_upgrade" }, seen);
                // Index 0 is the placeholder entry that the combo box falls back to after the
                // refusal.
                Assert.Equal(0, format.SelectedIndex);

                seen = TestUi.Run(() => format.SelectedItem = "EML", "Form_upgrade");
                // EML is allowed for this tier, so no upgrade window opens and the choice stays.
                Assert.Empty(seen);
                Assert.Equal("EML", format.Text);
                form.Dispose();
            }
            finally
            {
                // Cleared in finally so that the tier does not carry into other tests, which share
                // global_var.
                global_var.lic_type = null;
            }
        }

        [Fact]
        public void Activation_RefusesAnEmptyKeyAndAnyKey()
        {
            Form_Activate form = new Form_Activate();
            form.Show();
            // Clicking with txt_key still empty gives the first message. The key typed next gives
            // the second.
            List<string> seen = TestUi.Run(() => TestUi.Click(form, "btn_activate_Click"));
            TestUi.Find<TextBox>(form, "txt_key").Text = "ABCD-EFGH-IJKL";
            seen.AddRange(TestUi.Run(() => TestUi.Click(form, "btn_activate_Click")));
            Assert.Equal(new[] { "Please enter the license key", "Activation failed: the license key was refused" }, seen);
            // global_var.lic is expected to hold this value after both refusals.
            Assert.Equal("ZGVtbw", global_var.lic);
            form.Dispose();
        }
    }
}
