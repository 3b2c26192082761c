/*
 * Declares delegate types and attribute-tagged fields for four exports every activation library
 * provides: reference add and release, plus module start-up and shutdown. LibraryImport fills the
 * protected fields by export name when the library is loaded. The read-only properties hand out
 * those bound delegates, which stay null until then.
 */
using System;
using System.Runtime.InteropServices;

namespace AVS2
{
    public class Library : LibraryImport
    {
        // typedefs
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int tFnOnResult(IntPtr pResult);

        public delegate int tFn_CoAddref(IntPtr p);
        public delegate int tFn_CoRelease(IntPtr p);
        public delegate int tFn_ModuleInitialize();
        public delegate int tFn_ModuleShutdown();

        [LibraryImport("CoAddref")]
        protected tFn_CoAddref _fnCoAddref;

        public tFn_CoAddref CoAddref { get { return _fnCoAddref; } }

        [LibraryImport("CoRelease")]
        protected tFn_CoRelease _fnCoRelease;

        public tFn_CoRelease CoRelease { get { return _fnCoRelease; } }

        [LibraryImport("ModuleInitialize")]
        protected tFn_ModuleInitialize _fnModuleInitialize;

        public tFn_ModuleInitialize ModuleInitialize { get { return _fnModuleInitialize; } }

        [LibraryImport("ModuleShutdown")]
        protected tFn_ModuleShutdown _fnModuleShutdown;

        public tFn_ModuleShutdown ModuleShutdown { get { return _fnModuleShutdown; } }
    }
}
