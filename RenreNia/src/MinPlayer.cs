/*
 * Minimizes the open Form1; if no form named "Form1" is open, as before PlayerInitialize, this
 * throws NullReferenceException.
 */
using System.Windows.Forms;
namespace RenreNia
{
  public class MinPlayer : DornedexMinimizePlayer
  {
    public bool MinimizePlayer()
    {
        ((Form1)System.Windows.Forms.Application.OpenForms["Form1"]).WindowState = FormWindowState.Minimized;
        return true;
    }
  }
}
