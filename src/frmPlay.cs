using System.Windows.Forms;
using SuDoku;

namespace SmartDeviceSuDoku
{
    public partial class frmPlay : System.Windows.Forms.Form
    {
    }
}
