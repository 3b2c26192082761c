/*
 * Wraps an event record from NetRpcLib in an object exposed through IEventInfo, copying its fields
 * when it is built. Event ids can travel in a short form in which a known long prefix is replaced
 * by one marker character. Compress and Decompress convert between the two forms, and the
 * constructor expands the incoming id.
 */
using System;
using System.Collections.Generic;

namespace LordaLor
{
    /// <summary>Used for internal registration of events</summary>
    internal class EventInfo : IEventInfo
    {
        int count;
        string eventId;
        bool foundInScenario;
        bool canBeTriggeredBySensor;
        string[] values;

        public int Count
        {
            get { return count; }
        }

        public string EventId
        {
            get { return eventId; }
        }

        public bool FoundInScenario
        {
            get { return foundInScenario; }
        }

        public bool CanBeTriggeredBySensor
        {
            get { return canBeTriggeredBySensor; }
        }

        public string[] Values
        {
            get { return values; }
        }


        public EventInfo(NetRpcLib.EventInfo info)
        {
            count = info.count;
            eventId = Decompress(info.eventId);
            foundInScenario = info.foundInScenario;
            canBeTriggeredBySensor = info.hasSensorOnManikin;
            // Null and empty incoming values both become an empty array, so Values never returns
            // null.
            if (info.values == null || info.values.Length == 0)
                values = new string[0];
            else
            {
                // Copies into a new array so later changes to the incoming array do not reach this
                // object.
                values = new string[info.values.Length];
                info.values.CopyTo(values, 0);
            }
        }

        const string ZalrevelEventLong = "Zalrevel.Event.";
        const char ZalrevelEventShort = '❌';

        internal static string Compress(string id)
        {
            // Ids without the long prefix pass through unchanged, so Decompress(Compress(id))
            // gives back id unless id already began with the marker.
            if (id.StartsWith(ZalrevelEventLong))
                return ZalrevelEventShort + id.Substring(ZalrevelEventLong.Length);
            return id;
        }

        internal static string Decompress(string id)
        {
            // The length check keeps an empty id from throwing; for example the marker followed by
            // "Start" becomes the long prefix followed by "Start".
            if (id.Length > 0 && id[0] == ZalrevelEventShort)
                return ZalrevelEventLong + id.Substring(1);
            return id;
        }

    }
}
