namespace CsWinPointer
{
    /// <summary>The listener (a Java object) that receives the pen input of a window.</summary>
    public interface IWinPointerReader
    {
        void PointerXYEvent(int deviceType, int pointerID, int eventType, bool inverted, int x, int y, int pressure);

        void PointerButtonEvent(int deviceType, int pointerID, int eventType, bool inverted, int buttonIndex);

        void PointerEvent(int deviceType, int pointerID, int eventType, bool inverted);
    }
}
