// Stand-in for the plug-in data classes of the Tablet PC real-time stylus API (Microsoft.StylusInput.PluginData):
// what the real-time stylus hands its plug-ins with each notification.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.StylusInput.PluginData
{
    /// <summary>Packets of one stylus: Count values, PacketPropertyCount per packet, in the desired property order.</summary>
    public abstract class StylusDataBase
    {
        private readonly int[] values;

        protected StylusDataBase(Stylus stylus, int packetPropertyCount, int[] values)
        {
            Stylus = stylus;
            PacketPropertyCount = packetPropertyCount;
            this.values = values;
        }

        public Stylus Stylus { get; }
        public int PacketPropertyCount { get; }
        public int Count { get { return values.Length; } }
        /// <summary>
        /// Only a getter here, whereas the real class's indexer can also set a value, which lets a
        /// plug-in change packets before later plug-ins see them; in this stub no plug-in can
        /// change packet values.
        /// </summary>
        public int this[int index] { get { return values[index]; } }
        public int[] GetData() { return (int[])values.Clone(); }
    }

    public sealed class StylusDownData : StylusDataBase
    {
        public StylusDownData(Stylus stylus, int packetPropertyCount, int[] values) : base(stylus, packetPropertyCount, values) { }
    }

    public sealed class StylusUpData : StylusDataBase
    {
        public StylusUpData(Stylus stylus, int packetPropertyCount, int[] values) : base(stylus, packetPropertyCount, values) { }
    }

    public sealed class PacketsData : StylusDataBase
    {
        public PacketsData(Stylus stylus, int packetPropertyCount, int[] values) : base(stylus, packetPropertyCount, values) { }
    }

    public sealed class InAirPacketsData : StylusDataBase
    {
        public InAirPacketsData(Stylus stylus, int packetPropertyCount, int[] values) : base(stylus, packetPropertyCount, values) { }
    }

    public sealed class StylusInRangeData
    {
        public StylusInRangeData(Stylus stylus) { Stylus = stylus; }
        public Stylus Stylus { get; }
    }

    public sealed class StylusOutOfRangeData
    {
        public StylusOutOfRangeData(Stylus stylus) { Stylus = stylus; }
        public Stylus Stylus { get; }
    }

    public sealed class StylusButtonDownData
    {
        public StylusButtonDownData(Stylus stylus, int buttonIndex) { Stylus = stylus; ButtonIndex = buttonIndex; }
        public Stylus Stylus { get; }
        public int ButtonIndex { get; }
    }

    public sealed class StylusButtonUpData
    {
        public StylusButtonUpData(Stylus stylus, int buttonIndex) { Stylus = stylus; ButtonIndex = buttonIndex; }
        public Stylus Stylus { get; }
        public int ButtonIndex { get; }
    }

    /// <summary>The context ids of the tablets the real-time stylus takes input from.</summary>
    public sealed class RealTimeStylusEnabledData : ReadOnlyCollection<int>
    {
        public RealTimeStylusEnabledData(IList<int> tabletContextIds) : base(tabletContextIds) { }
    }

    public sealed class RealTimeStylusDisabledData : ReadOnlyCollection<int>
    {
        public RealTimeStylusDisabledData(IList<int> tabletContextIds) : base(tabletContextIds) { }
    }

    // Notifications the stand-in pen never raises; the plug-in interface names them.
    public sealed class SystemGestureData { }

    public sealed class TabletAddedData { }

    public sealed class TabletRemovedData { }

    public sealed class CustomStylusData { }

    public sealed class ErrorData { }
}
