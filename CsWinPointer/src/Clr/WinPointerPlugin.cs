/*
 * Bridges a window's real-time stylus to an IWinPointerReader. Initialize creates the stylus on
 * the window handle, requests X, Y and pressure packets, registers this object as a synchronous
 * plug-in and enables it. The stylus then calls only the handlers whose flags DataInterest
 * returns. Each handler passes the pen device type, the stylus id and its inverted flag straight
 * to the reader. The enabled notification records tablet context ids, which GetMaxPressureVal
 * later queries; Initialize must run first, because the handlers use the reader it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.StylusInput;
using Microsoft.StylusInput.PluginData;

namespace CsWinPointer
{
    /// <summary>
    /// A synchronous real-time stylus plug-in on a window that forwards pen input to a reader: packets as
    /// PointerXYEvent, stylus down/up and in/out of range as PointerEvent, barrel buttons as PointerButtonEvent.
    /// </summary>
    public class WinPointerPlugin : IStylusSyncPlugin
    {
        /// <summary>The device type the stylus API delivers: a pen.</summary>
        public const int DeviceTypePen = 1;

        // Event types the reader receives.
        public const int EventMove = 1;
        public const int EventHover = 2;
        public const int EventDown = 3;
        public const int EventUp = 4;
        public const int EventInRange = 5;
        public const int EventOutOfRange = 6;
        public const int EventButtonDown = 7;
        public const int EventButtonUp = 8;

        // Each packet carries these values, in this order.
        private static readonly Guid[] PacketDescription = { PacketProperty.X, PacketProperty.Y, PacketProperty.NormalPressure };

        /// <summary>
        /// Filled by RealTimeStylusEnabled. Until that notification arrives it is empty, so
        /// GetMaxPressureVal returns 0 without touching the stylus.
        /// </summary>
        private readonly List<int> tabletContextIds = new List<int>();
        private IWinPointerReader reader;
        private RealTimeStylus realTimeStylus;

        /// <summary>Attaches a real-time stylus to the window with this plug-in and enables it.</summary>
        public void Initialize(IWinPointerReader reader, IntPtr hWnd)
        {
            this.reader = reader;
            realTimeStylus = new RealTimeStylus(hWnd);
            realTimeStylus.SetDesiredPacketDescription(PacketDescription);
            realTimeStylus.SyncPluginCollection.Add(this);
            // Enabling comes last, after the packet description and plug-in are in place, so the
            // first notifications, RealTimeStylusEnabled included, reach this plug-in with the
            // requested packet layout.
            realTimeStylus.Enabled = true;
        }

        /// <summary>The highest pressure the window's tablets report (0 when none reports pressure).</summary>
        public int GetMaxPressureVal()
        {
            // Each context's property descriptions are searched for NormalPressure, and the
            // largest Maximum wins. Tablets reporting 1023 and 4095 give 4095; no pressure
            // property at all gives 0 through DefaultIfEmpty.
            return tabletContextIds.SelectMany(id => realTimeStylus.GetTabletPropertyDescriptionCollection(id))
                .Where(p => p.PacketPropertyId == PacketProperty.NormalPressure)
                .Select(p => p.PacketPropertyMetrics.Maximum)
                .DefaultIfEmpty(0)
                .Max();
        }

        public DataInterestMask DataInterest
        {
            get
            {
                // Only notifications flagged here are delivered. RealTimeStylusEnabled is needed
                // to fill the tablet ids, and a new handler needs its flag added.
                return DataInterestMask.RealTimeStylusEnabled | DataInterestMask.StylusInRange | DataInterestMask.StylusOutOfRange
                    | DataInterestMask.StylusDown | DataInterestMask.StylusUp | DataInterestMask.StylusButtonDown
                    | DataInterestMask.StylusButtonUp | DataInterestMask.Packets | DataInterestMask.InAirPackets;
            }
        }

        public void RealTimeStylusEnabled(RealTimeStylus sender, RealTimeStylusEnabledData data)
        {
            // Clearing first makes a repeated enable replace the ids rather than add duplicates.
            tabletContextIds.Clear();
            tabletContextIds.AddRange(data);
        }

        public void Packets(RealTimeStylus sender, PacketsData data)
        {
            ForwardPackets(data, EventMove);
        }

        public void InAirPackets(RealTimeStylus sender, InAirPacketsData data)
        {
            ForwardPackets(data, EventHover);
        }

        private void ForwardPackets(StylusDataBase data, int eventType)
        {
            // Packets lie flat in data, PacketPropertyCount values each. The loop steps by that
            // stride and stops before an incomplete tail, so Count 6 with 3 values per packet
            // gives events at i = 0 and i = 3.
            for (var i = 0; i + data.PacketPropertyCount <= data.Count; i += data.PacketPropertyCount)
            {
                // Offsets 0, 1 and 2 are X, Y and pressure because that is the order of
                // PacketDescription.
                reader.PointerXYEvent(DeviceTypePen, data.Stylus.Id, eventType, data.Stylus.Inverted, data[i], data[i + 1], data[i + 2]);
            }
        }

        public void StylusDown(RealTimeStylus sender, StylusDownData data)
        {
            reader.PointerEvent(DeviceTypePen, data.Stylus.Id, EventDown, data.Stylus.Inverted);
        }

        public void StylusUp(RealTimeStylus sender, StylusUpData data)
        {
            reader.PointerEvent(DeviceTypePen, data.Stylus.Id, EventUp, data.Stylus.Inverted);
        }

        public void StylusInRange(RealTimeStylus sender, StylusInRangeData data)
        {
            reader.PointerEvent(DeviceTypePen, data.Stylus.Id, EventInRange, data.Stylus.Inverted);
        }

        public void StylusOutOfRange(RealTimeStylus sender, StylusOutOfRangeData data)
        {
            reader.PointerEvent(DeviceTypePen, data.Stylus.Id, EventOutOfRange, data.Stylus.Inverted);
        }

        public void StylusButtonDown(RealTimeStylus sender, StylusButtonDownData data)
        {
            reader.PointerButtonEvent(DeviceTypePen, data.Stylus.Id, EventButtonDown, data.Stylus.Inverted, data.ButtonIndex);
        }

        public void StylusButtonUp(RealTimeStylus sender, StylusButtonUpData data)
        {
            reader.PointerButtonEvent(DeviceTypePen, data.Stylus.Id, EventButtonUp, data.Stylus.Inverted, data.ButtonIndex);
        }

        // Notifications outside DataInterest: the real-time stylus does not send them.
        public void RealTimeStylusDisabled(RealTimeStylus sender, RealTimeStylusDisabledData data) { }

        public void SystemGesture(RealTimeStylus sender, SystemGestureData data) { }

        public void TabletAdded(RealTimeStylus sender, TabletAddedData data) { }

        public void TabletRemoved(RealTimeStylus sender, TabletRemovedData data) { }

        public void CustomStylusDataAdded(RealTimeStylus sender, CustomStylusData data) { }

        public void Error(RealTimeStylus sender, ErrorData data) { }
    }
}
