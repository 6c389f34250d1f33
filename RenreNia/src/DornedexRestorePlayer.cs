/*
 * Contract for restoring the camera window; ResPlayer implements it.
 */
namespace RenreNia
{
    public interface DornedexRestorePlayer{
        bool RestorePlayer();
    }
}
