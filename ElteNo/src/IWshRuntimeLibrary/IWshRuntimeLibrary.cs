/*
 * COM interop declarations for the Windows Script Host shell and shortcut objects. They cover
 * creating a shortcut, reading its full name, and reading or writing its target path. Calls go
 * through IDispatch, so each DispId must match the ID the COM object uses, and strings are
 * marshalled as BSTR. CreateShortcut returns an untyped IDispatch object, which can be cast to
 * IWshShortcut. Both interfaces carry TypeIdentifier, so they are matched to the COM types by
 * their GUIDs.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [Guid("F935DC21-1CF0-11D0-ADB9-00C04FD58A0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComImport]
    public interface IWshShell
    {
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateShortcut([MarshalAs(UnmanagedType.BStr), In] string PathLink);
    }

    /// <summary>
    /// FullName is the default member and maps to dispatch ID 0, the ID COM uses for a default
    /// property.
    /// </summary>
    [DefaultMember("FullName")]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComImport]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1005)]
        string TargetPath
        {
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


    }
}
