/*
 * Binds a native DLL's exports to delegate fields at run time with kernel32 LoadLibrary and
 * GetProcAddress. Initialize loads the library once into _handle, then scans the target object's
 * fields for LibraryImportAttribute. Each named export is turned into a delegate of that field's
 * type. A missing library or export converts the last Win32 error into a thrown exception, so the
 * factory that called Initialize never hands back a partly bound object.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AVS2
{
    /// <summary>
    /// Placed on a delegate field to name the exported function it should be bound to; at most one
    /// per field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]

    public class LibraryImportAttribute : Attribute
    {
        protected string _name;

        public LibraryImportAttribute(string name)
        {
            _name = name;
        }

        public string Name { get { return _name; } set { _name = value; } }
    }

    public class LibraryImport
    {
        [DllImport("Kernel32")]
        protected static extern IntPtr LoadLibrary(string lib);

        [DllImport("Kernel32")]
        protected static extern bool FreeLibrary(IntPtr handle);

        [DllImport("Kernel32")]
        protected static extern IntPtr GetProcAddress(IntPtr handle, string name);

        protected IntPtr _handle;

        protected void _LoadLibrary(string lib)
        {
            // An instance binds a single library; a second load on the same instance throws
            // InvalidOperationException.
            if (IntPtr.Zero != _handle)
            {
                throw new InvalidOperationException();
            }

            _handle = LoadLibrary(lib);
            if (IntPtr.Zero == _handle)
            {
                int hr = Marshal.GetHRForLastWin32Error();
                Win32Exception win32Exception = new Win32Exception(hr);
                Marshal.ThrowExceptionForHR(hr);
            }
        }

        protected void _LoadFunctions(object o, BindingFlags flags)
        {
            // flags must include NonPublic and Instance to reach protected delegate fields, which
            // also brings in protected fields inherited from base classes such as Library.
            foreach (FieldInfo fi in o.GetType().GetFields(flags))
            {
                foreach (LibraryImportAttribute attribute in fi.GetCustomAttributes(typeof(LibraryImportAttribute), true))
                {
                    _AssignFunction(o, fi, attribute.Name);
                }
            }
        }

        protected void _AssignFunction(object o, FieldInfo fi, string name)
        {
            IntPtr fnPtr = GetProcAddress(_handle, name);
            if (IntPtr.Zero == fnPtr)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
            // The field's declared delegate type fixes the parameter marshalling and calling
            // convention used for the native call.
            Delegate fn = Marshal.GetDelegateForFunctionPointer(fnPtr, fi.FieldType);
            fi.SetValue(o, fn);
        }

        protected void Initialize(object o, string lib, BindingFlags flags)
        {
            _LoadLibrary(lib);
            _LoadFunctions(o, flags);
        }

        ~LibraryImport()
        {
        }
    }
}
