// Stand-in for the Tablet PC real-time stylus API (Microsoft.StylusInput): a RealTimeStylus on a window handle
// with its synchronous plug-ins, the data-interest mask, packet properties and tablet property descriptions.
// Pen input comes from the stand-in pen device (PenTablet), not from Windows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.StylusInput.PluginData;

namespace Microsoft.StylusInput
{
    /// <summary>The kinds of notification a plug-in wants.</summary>
    [Flags]
    public enum DataInterestMask
    {
        None = 0,
        RealTimeStylusEnabled = 1,
        RealTimeStylusDisabled = 2,
        StylusInRange = 4,
        StylusOutOfRange = 8,
        StylusDown = 16,
        StylusUp = 32,
        StylusButtonDown = 64,
        StylusButtonUp = 128,
        InAirPackets = 256,
        Packets = 512,
        SystemGesture = 1024,
        TabletAdded = 2048,
        TabletRemoved = 4096,
        CustomStylusDataAdded = 8192,
        Error = 16384,
    }

    /// <summary>A plug-in that the real-time stylus calls on its own thread as input arrives.</summary>
    public interface IStylusSyncPlugin
    {
        void RealTimeStylusEnabled(RealTimeStylus sender, RealTimeStylusEnabledData data);
        void RealTimeStylusDisabled(RealTimeStylus sender, RealTimeStylusDisabledData data);
        void StylusInRange(RealTimeStylus sender, StylusInRangeData data);
        void StylusOutOfRange(RealTimeStylus sender, StylusOutOfRangeData data);
        void StylusDown(RealTimeStylus sender, StylusDownData data);
        void StylusUp(RealTimeStylus sender, StylusUpData data);
        void StylusButtonDown(RealTimeStylus sender, StylusButtonDownData data);
        void StylusButtonUp(RealTimeStylus sender, StylusButtonUpData data);
        void InAirPackets(RealTimeStylus sender, InAirPacketsData data);
        void Packets(RealTimeStylus sender, PacketsData data);
        void SystemGesture(RealTimeStylus sender, SystemGestureData data);
        void TabletAdded(RealTimeStylus sender, TabletAddedData data);
        void TabletRemoved(RealTimeStylus sender, TabletRemovedData data);
        void CustomStylusDataAdded(RealTimeStylus sender, CustomStylusData data);
        void Error(RealTimeStylus sender, ErrorData data);
        DataInterestMask DataInterest { get; }
    }

    /// <summary>Identifiers of the values a packet can carry.</summary>
    public static class PacketProperty
    {
        public static readonly Guid X = new Guid("6a1c0d3e-0001-4c0f-9a6e-5374796c7573");
        public static readonly Guid Y = new Guid("6a1c0d3e-0002-4c0f-9a6e-5374796c7573");
        public static readonly Guid NormalPressure = new Guid("6a1c0d3e-0003-4c0f-9a6e-5374796c7573");
    }

    /// <summary>The range of one packet property on a tablet.</summary>
    public struct TabletPropertyMetrics
    {
        public int Minimum;
        public int Maximum;
    }

    public sealed class TabletPropertyDescription
    {
        public TabletPropertyDescription(Guid packetPropertyId, TabletPropertyMetrics metrics)
        {
            PacketPropertyId = packetPropertyId;
            PacketPropertyMetrics = metrics;
        }

        public Guid PacketPropertyId { get; }
        public TabletPropertyMetrics PacketPropertyMetrics { get; }
    }

    public sealed class TabletPropertyDescriptionCollection : Collection<TabletPropertyDescription>
    {
    }

    public sealed class SyncPluginCollection : Collection<IStylusSyncPlugin>
    {
    }

    /// <summary>The pen (or its eraser end) that input comes from.</summary>
    public sealed class Stylus
    {
        internal Stylus(int id, int tabletContextId, bool inverted)
        {
            Id = id;
            TabletContextId = tabletContextId;
            Inverted = inverted;
        }

        public int Id { get; }
        public int TabletContextId { get; }
        public bool Inverted { get; }
    }

    /// <summary>
    /// Collects pen input on a window and hands it to its synchronous plug-ins, in order, while enabled. Each plug-in
    /// gets only the notifications its DataInterest names; packets carry the desired packet properties in order.
    /// </summary>
    public sealed class RealTimeStylus : IDisposable
    {
        private static readonly List<RealTimeStylus> Attached = new List<RealTimeStylus>();
        private Guid[] packetDescription = { PacketProperty.X, PacketProperty.Y };
        private bool enabled;

        public RealTimeStylus(IntPtr handle)
        {
            if (handle == IntPtr.Zero) throw new ArgumentException("No window handle.", nameof(handle));
            Handle = handle;
            lock (Attached) Attached.Add(this);
        }

        public IntPtr Handle { get; }
        public SyncPluginCollection SyncPluginCollection { get; } = new SyncPluginCollection();

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                var tablets = new ReadOnlyCollection<int>(PenTablet.ContextIds());
                enabled = value;
                if (value) Notify(DataInterestMask.RealTimeStylusEnabled, p => p.RealTimeStylusEnabled(this, new RealTimeStylusEnabledData(tablets)));
                else Notify(DataInterestMask.RealTimeStylusDisabled, p => p.RealTimeStylusDisabled(this, new RealTimeStylusDisabledData(tablets)));
            }
        }

        public void SetDesiredPacketDescription(Guid[] properties)
        {
            packetDescription = (Guid[])properties.Clone();
        }

        public Guid[] GetDesiredPacketDescription()
        {
            return (Guid[])packetDescription.Clone();
        }

        /// <summary>The properties the tablet reports, with their ranges.</summary>
        public TabletPropertyDescriptionCollection GetTabletPropertyDescriptionCollection(int tabletContextId)
        {
            return PenTablet.Find(tabletContextId)?.Describe() ?? throw new ArgumentException("No tablet with context " + tabletContextId + ".");
        }

        public void Dispose()
        {
            Enabled = false;
            lock (Attached) Attached.Remove(this);
        }

        internal static RealTimeStylus[] On(IntPtr window)
        {
            lock (Attached) return Attached.Where(s => s.Handle == window && s.enabled).ToArray();
        }

        /// <summary>One packet as the plug-ins see it: the desired properties' values in order, 0 for a property the tablet lacks.</summary>
        internal int[] Packet(PenTablet tablet, int x, int y, int pressure)
        {
            return packetDescription.Select(p => p == PacketProperty.X ? x : p == PacketProperty.Y ? y : p == PacketProperty.NormalPressure && tablet.MaxPressure > 0 ? pressure : 0).ToArray();
        }

        internal int PacketPropertyCount
        {
            get { return packetDescription.Length; }
        }

        /// <summary>Calls each plug-in, in order, whose DataInterest names the notification.</summary>
        internal void Notify(DataInterestMask interest, Action<IStylusSyncPlugin> call)
        {
            foreach (var plugin in SyncPluginCollection.ToArray())
            {
                if ((plugin.DataInterest & interest) != 0) call(plugin);
            }
        }
    }
}
