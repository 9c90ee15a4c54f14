using System.Windows.Forms;
using System.IO.Ports;

namespace UpperMonitor
{
}
