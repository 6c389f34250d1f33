/*
 * Contract for minimizing the camera window; MinPlayer implements it.
 */
namespace RenreNia
{
    public interface DornedexMinimizePlayer{
        bool MinimizePlayer();
    }
}
