using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void LauncherFormLoadsWithItsControls()
        {
            using (ClientGUI1 gui = new ClientGUI1())
            {
                gui.Show();
                Application.DoEvents();
                Assert.True(gui.Visible);
                Assert.NotNull(gui.D);
                Assert.Equal(0, ((ComboBox)gui.Controls.Find("cb_Difficulty", true)[0]).SelectedIndex);
                Assert.Equal(4, gui.Player.Count);
            }
        }
    }
}
