using System.Windows.Forms;

namespace Nomad.Commons.Controls
{
	/// <summary>The base form of the dialogs.</summary>
	public class DialogBase : Form
	{
	}
}
