/*
 * Checks the launcher form as a user first meets it: shown with its default choices, and refusing
 * to host with no port. Each test shows the form and pumps the message queue once before it looks
 * at controls, which it finds by name.
 */
using System;
using System.Reflection;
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

        [Fact]
        public void HostWithoutPortSaysSoAndLeavesTheLauncherOpen()
        {
            using (ClientGUI1 gui = new ClientGUI1())
            {
                gui.Show();
                Application.DoEvents();
                gui.Controls.Find("txt_Port", true)[0].Text = "";
                // The host button's private handler is called by reflection with a null sender, as
                // a click would call it.
                typeof(ClientGUI1).GetMethod("button7_Click_1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gui, new object[] { null, EventArgs.Empty });
                Assert.True(gui.Controls.Find("panel1", true)[0].Enabled);
                Assert.Equal("Invalid port", gui.Controls.Find("lbl_error", true)[0].Text);
            }
        }
    }
}
