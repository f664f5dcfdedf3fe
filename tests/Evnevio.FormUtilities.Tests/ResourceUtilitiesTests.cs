/*
 * Checks that ResourceUtilities fills Text from the resources of a control's form, and that
 * ComboBoxUtilities lists every value of an enum in a combo box.
 */
using System.Globalization;
using System.Windows.Forms;
using Evnevio.FormUtilities;
using Xunit;

namespace Evnevio.FormUtilities.Tests
{
    /// <summary>
    /// The texts asserted below must be present in this form's resources under the controls' names.
    /// </summary>
    public class TextForm : Form
    {
    }

    public class ResourceUtilitiesTests
    {
        [Fact]
        public void ControlAndMenuTextsComeFromTheParentFormsResources()
        {
            var form = new TextForm();
            var label = new Label { Name = "label" };
            var unknown = new Label { Name = "unknown", Text = "kept" };
            form.Controls.Add(label);
            form.Controls.Add(unknown);
            var item = new ToolStripMenuItem { Name = "menuItem" };

            ResourceUtilities.ApplyResourceText(label, CultureInfo.InvariantCulture);
            ResourceUtilities.ApplyResourceText(unknown, CultureInfo.InvariantCulture);
            // A menu item is not in form.Controls, so its form is passed explicitly.
            ResourceUtilities.ApplyResourceText(item, CultureInfo.InvariantCulture, form);

            Assert.Equal("Label text", label.Text);
            // A name with no resource entry leaves the existing Text unchanged.
            Assert.Equal("kept", unknown.Text);
            Assert.Equal("Menu text", item.Text);
        }

        [Fact]
        public void EnumComboListsEveryValue()
        {
            var combo = new ComboBox();
            ComboBoxUtilities.PopulateEnumCombo(combo, typeof(DockStyle));
            Assert.Equal(System.Enum.GetValues(typeof(DockStyle)).Length, combo.Items.Count);
        }
    }
}
