/*
 * Five-argument MetaTile overload that forwards to the six-argument version.
 */
using System.Windows.Forms;

namespace Tribes {
    public partial class ClientGUI1 : Form {
        public void MetaTile (int mx, int my, int mz, int nrx, int dir) {
            // Fixes the sixth argument to true.
            MetaTile (mx, my, mz, nrx, dir, true);
        }
    }
}
