/*
 * Wraps a managed handler so native code can call it through a StdCall function pointer, passing
 * this wrapper as the handler's first argument. Lock roots the wrapper with a normal GCHandle so
 * it and its delegate stay reachable after the caller's reference goes away. The handler is
 * expected to call Free once invoked, as Debrief._ResultCallback does first.
 */
using System;
using System.Runtime.InteropServices;

namespace AVS2
{
    public class ResultCallback
    {
        // typedefs
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        protected delegate int tFnResultCallback(IntPtr pResult, IntPtr pThis, IntPtr pState);
        public delegate int tFnCallback(ResultCallback callback, IntPtr pResult, IntPtr pThis, IntPtr pState);

        // data
        protected tFnResultCallback _umCallback;
        protected tFnCallback _callback;
        protected GCHandle _gcHandle;

        public ResultCallback(tFnCallback callback)
        {
            _callback = callback;
            // Keeping the delegate in a field ties its lifetime to this object, which is what Lock
            // keeps alive.
            _umCallback = new tFnResultCallback(_Callback);
        }

        public int _Callback(IntPtr pResult, IntPtr pThis, IntPtr pState)
        {
            return _callback(this, pResult, pThis, pState);
        }

        public IntPtr FunctionPointer
        {
            get
            {
                return Marshal.GetFunctionPointerForDelegate(_umCallback);
            }
        }

        /// <summary>
        /// Repeated calls allocate at most one handle, and Free does nothing when no handle is
        /// held.
        /// </summary>
        public void Lock()
        {
            if (!_gcHandle.IsAllocated)
            {
                _gcHandle = GCHandle.Alloc(this, GCHandleType.Normal);
            }
        }

        public void Free()
        {
            if (_gcHandle.IsAllocated)
            {
                _gcHandle.Free();
            }
        }
    }

}
