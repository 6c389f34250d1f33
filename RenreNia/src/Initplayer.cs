/*
 * Opens the camera window and runs its message loop; Application.Run blocks until the window
 * closes, so PlayerInitialize returns true only then.
 */
using System;
using System.Windows.Forms;
namespace RenreNia
{
public class Initplayer:DornedexPlayer
{
    private static Form playerForm;
    [STAThread]
    public bool PlayerInitialize(string rtsp1,string rtsp2)
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Form1 window = new Form1(rtsp1, rtsp2);
        playerForm=window;
        Application.Run(window);
        window.TopMost=true;
        return true;
    }
    }
    }
