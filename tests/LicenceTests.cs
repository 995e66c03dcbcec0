using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SydaRix.Tests
{
    public class LicenceTests
    {
        public LicenceTests()
        {
            Stage.Ready();
        }

        [Fact]
        public void DeviceIsRefusedByTheLicenceService()
        {
            Device device = new Device();

            Assert.False(device.isRegistered());
            Assert.False(device.activateLicense("some key"));
            // The machine id must be 32 uppercase hex characters, which is 128 bits written as
            // hex.
            Assert.Matches(new Regex("^[0-9A-F]{32}$"), device.machineId());
        }

        [Fact]
        public void RenderingControlsStayHiddenOnAnUnregisteredMachine()
        {
            using (Form form = new Form())
            {
                LiveItem item = new LiveItem();
                form.Controls.Add(item);
                form.Show();

                // The form is shown first so Visible reflects the real state: rendering choices
                // stay hidden while Loop stays visible.
                Assert.False(Stage.Get<ComboBox>(item, "comboBox1").Visible);
                Assert.False(Stage.Get<CheckBox>(item, "checkBox2").Visible);
                Assert.True(Stage.Get<CheckBox>(item, "loopCheck").Visible);
            }
        }
    }
}
