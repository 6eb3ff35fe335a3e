/*
 * Collects log strings in a lazily created shared instance. ShowMessage returns the newest string,
 * or null when none has been added, and the list only ever grows.
 */
using System.Collections.Generic;

namespace Sensor
{
    public class ValsatoDebugInDll
    {
        private List<string> msg = new List<string>();
        private static ValsatoDebugInDll mgr;
        public static ValsatoDebugInDll Manager
        {
            get { return mgr == null ? (mgr = new ValsatoDebugInDll()) : mgr; }
        }
        public ValsatoDebugInDll()
        { }
        public void AddMessage(string str)
        {
            msg.Add(str);
        }
        public string ShowMessage()
        {
            if (msg.Count > 0)
                return msg[msg.Count - 1];
            return null;
        }
    }
}
