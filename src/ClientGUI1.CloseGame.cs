using System;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        // Ends the game: the game and video loops stop with WorkerAlive (a network game says bye
        // first, which also clears it), then both windows close on their own thread.
        public void CloseGame()
        {
            if (bNetwork)
            {
                SayBye();
            }
            WorkerAlive = false;
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(cmd_cancel_Click), this, EventArgs.Empty);
            }
            else
            {
                cmd_cancel_Click(this, EventArgs.Empty);
            }
        }
    }
}
