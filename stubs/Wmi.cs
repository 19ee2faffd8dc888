// Stand-in for Windows' WMI service (System.Management), built in place of Mono's
// System.Management, which throws on every call. Only the members that USBThumbDrive.cs and
// MainForm.FlashProgramming.cs call are here. This machine has no WMI and no drive letters: every query
// finds nothing, so no USB disk is listed, and the watchers start but never raise an event.
using System;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        public object this[string propertyName]
        {
            get { return null; }
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection();
        }
    }

    public class WqlEventQuery
    {
        public string EventClassName { get; set; }
        public TimeSpan WithinInterval { get; set; }
        public string Condition { get; set; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementEventWatcher
    {
        public ManagementEventWatcher(WqlEventQuery query)
        {
        }

        public event EventArrivedEventHandler EventArrived;

        public void Start()
        {
        }
    }
}
