/*
 * Serializable, COM-visible event data that carries one public SimulationType value, which whoever
 * raises the event sets directly.
 */
using System;
using System.Runtime.InteropServices;
using Zalrevel.Startup;

namespace Zalrevel
{
    [Serializable]
    [ComVisible(true)]
    public class SimulationEventArgs
    {

        public static readonly SimulationEventArgs Empty;
        public SimulationType SimulationType;
        public SimulationEventArgs()
        {
           
        }

    }
   
}
