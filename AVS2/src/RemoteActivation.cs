/*
 * Adds the three activation exports to Library's module exports, so one object covers the sequence
 * LaunchSessionViewer uses. That sequence is ModuleInitialize, Activation_CoCreate,
 * Activation_BeginStart with a callback, Activation_EndStart inside that callback, then CoRelease
 * and ModuleShutdown. Create binds every tagged field; a bare new instance leaves all delegates
 * null.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AVS2
{
    public class RemoteActivation : Library
    {
        /// <summary>
        /// strAddress is marshalled as an ANSI string, and fnCallback must stay valid until the
        /// native side calls it back.
        /// </summary>
        public delegate int tFn_Activation_BeginStart([MarshalAs(UnmanagedType.LPStr)]string strAddress, IntPtr pActivation, IntPtr fnCallback, IntPtr pThis, IntPtr pState);
        public delegate int tFn_Activation_CoCreate(ref IntPtr ppActivation);
        public delegate int tFn_Activation_EndStart(IntPtr pActivation, IntPtr pResult);

        [LibraryImport("Activation_CoCreate")]
        protected tFn_Activation_CoCreate _fnActivation_CoCreate;

        public tFn_Activation_CoCreate Activation_CoCreate { get { return _fnActivation_CoCreate; } }

        [LibraryImport("Activation_BeginStart")]
        protected tFn_Activation_BeginStart _fnActivation_BeginStart;

        public tFn_Activation_BeginStart Activation_BeginStart { get { return _fnActivation_BeginStart; } }

        [LibraryImport("Activation_EndStart")]
        protected tFn_Activation_EndStart _fnActivation_EndStart;

        public tFn_Activation_EndStart Activation_EndStart { get { return _fnActivation_EndStart; } }

        public static RemoteActivation Create(string library)
        {
            RemoteActivation o = new RemoteActivation();
            // These flags reach both the protected fields declared here and those inherited from
            // Library.
            o.Initialize(o, library, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
            return o;
        }
    }
}
