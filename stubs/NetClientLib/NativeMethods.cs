// Stands in for NetClientLib.NativeMethods (outside library): window long values (styles) of a
// window. The library wraps user32; this stand-in keeps the values per window handle in memory,
// so code that reads, changes and writes a style runs where user32 is absent.
using System;
using System.Collections.Generic;

namespace NetClientLib
{
    public static class NativeMethods
    {
        private static readonly Dictionary<Tuple<IntPtr, int>, int> sValues = new Dictionary<Tuple<IntPtr, int>, int>();

        public static int GetWindowLong(IntPtr hWnd, int nIndex)
        {
            lock (sValues)
            {
                int value;
                sValues.TryGetValue(Tuple.Create(hWnd, nIndex), out value);
                return value;
            }
        }

        /// <summary>Sets the value; returns the previous one.</summary>
        public static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong)
        {
            lock (sValues)
            {
                int previous = GetWindowLong(hWnd, nIndex);
                sValues[Tuple.Create(hWnd, nIndex)] = dwNewLong;
                return previous;
            }
        }
    }
}
