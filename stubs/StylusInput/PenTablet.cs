// Stand-in for the pen device: a tablet, plugged in while the object lives, whose pen works over one window.
// Feeding it pen input (range, down, moves, buttons, up) makes every enabled RealTimeStylus on that window call
// its plug-ins as Windows would.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.StylusInput.PluginData;

namespace Microsoft.StylusInput
{
    public sealed class PenTablet : IDisposable
    {
        private static readonly List<PenTablet> Plugged = new List<PenTablet>();
        private static int lastContextId;
        private readonly IntPtr window;
        private Stylus stylus;
        private bool down;

        /// <summary>A tablet of the given ranges; a maximum pressure of 0 is a tablet without pressure.</summary>
        public PenTablet(IntPtr window, int maxX, int maxY, int maxPressure)
        {
            this.window = window;
            MaxX = maxX;
            MaxY = maxY;
            MaxPressure = maxPressure;
            lock (Plugged)
            {
                TabletContextId = ++lastContextId;
                Plugged.Add(this);
            }
            stylus = new Stylus(1, TabletContextId, false);
        }

        public int TabletContextId { get; }
        public int MaxX { get; }
        public int MaxY { get; }
        public int MaxPressure { get; }

        internal static List<int> ContextIds()
        {
            lock (Plugged) return Plugged.Select(t => t.TabletContextId).ToList();
        }

        internal static PenTablet Find(int tabletContextId)
        {
            lock (Plugged) return Plugged.FirstOrDefault(t => t.TabletContextId == tabletContextId);
        }

        internal TabletPropertyDescriptionCollection Describe()
        {
            var properties = new TabletPropertyDescriptionCollection
            {
                new TabletPropertyDescription(PacketProperty.X, new TabletPropertyMetrics { Maximum = MaxX }),
                new TabletPropertyDescription(PacketProperty.Y, new TabletPropertyMetrics { Maximum = MaxY }),
            };
            if (MaxPressure > 0) properties.Add(new TabletPropertyDescription(PacketProperty.NormalPressure, new TabletPropertyMetrics { Maximum = MaxPressure }));
            return properties;
        }

        /// <summary>The pen comes near the window, tip first or (inverted) eraser first.</summary>
        public void InRange(bool inverted)
        {
            stylus = new Stylus(inverted ? 2 : 1, TabletContextId, inverted);
            Raise(DataInterestMask.StylusInRange, (s, p) => p.StylusInRange(s, new StylusInRangeData(stylus)));
        }

        public void Down(int x, int y, int pressure)
        {
            down = true;
            Raise(DataInterestMask.StylusDown, (s, p) => p.StylusDown(s, new StylusDownData(stylus, s.PacketPropertyCount, s.Packet(this, x, y, pressure))));
        }

        /// <summary>A move: a packet while the pen touches, an in-air packet (no pressure) while it hovers.</summary>
        public void Move(int x, int y, int pressure)
        {
            if (down) Raise(DataInterestMask.Packets, (s, p) => p.Packets(s, new PacketsData(stylus, s.PacketPropertyCount, s.Packet(this, x, y, pressure))));
            else Raise(DataInterestMask.InAirPackets, (s, p) => p.InAirPackets(s, new InAirPacketsData(stylus, s.PacketPropertyCount, s.Packet(this, x, y, 0))));
        }

        public void Up(int x, int y)
        {
            down = false;
            Raise(DataInterestMask.StylusUp, (s, p) => p.StylusUp(s, new StylusUpData(stylus, s.PacketPropertyCount, s.Packet(this, x, y, 0))));
        }

        public void Button(int buttonIndex, bool pressed)
        {
            if (pressed) Raise(DataInterestMask.StylusButtonDown, (s, p) => p.StylusButtonDown(s, new StylusButtonDownData(stylus, buttonIndex)));
            else Raise(DataInterestMask.StylusButtonUp, (s, p) => p.StylusButtonUp(s, new StylusButtonUpData(stylus, buttonIndex)));
        }

        public void OutOfRange()
        {
            Raise(DataInterestMask.StylusOutOfRange, (s, p) => p.StylusOutOfRange(s, new StylusOutOfRangeData(stylus)));
        }

        private void Raise(DataInterestMask interest, Action<RealTimeStylus, IStylusSyncPlugin> call)
        {
            foreach (var realTimeStylus in RealTimeStylus.On(window)) realTimeStylus.Notify(interest, p => call(realTimeStylus, p));
        }

        /// <summary>Unplugs the tablet.</summary>
        public void Dispose()
        {
            lock (Plugged) Plugged.Remove(this);
        }
    }
}
