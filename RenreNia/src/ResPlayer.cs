/*
 * Restores the open Form1 to normal size, using the same "Form1" lookup as MinPlayer and failing
 * the same way when none is open.
 */
using System.Windows.Forms;
namespace RenreNia
{
public class ResPlayer:DornedexRestorePlayer
{
  public bool RestorePlayer()
    {
        ((Form1)System.Windows.Forms.Application.OpenForms["Form1"]).WindowState = FormWindowState.Normal;
        return true;
    }
  }
}
