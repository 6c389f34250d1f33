/*
 * Contract for opening the camera window; Initplayer implements it.
 */
namespace RenreNia
{
    public interface DornedexPlayer{
        bool PlayerInitialize(string rtsp1,string rtsp2);
    }
}
