/*
 * Creates server-mirrored parameters in the "CL" list, attaches the caller's callback to value
 * changes, and calls the callback once right away so the caller starts from the current value. The
 * overloads differ only in the parameter type requested and in the cast applied to the result.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using ObsaVex;
using NetClientLib;
using NetParamLibCS;
using System;
using System.ComponentModel;
using System.Windows;

namespace InstructorApplication
{
    static class ParameterLib
    {
        const string ParameterListName = "CL";

        internal static void Assign(out ParameterDocEventBool parameter, string name, Action action)
        {
            // A direct cast, so it throws InvalidCastException if the returned object is not a
            // ParameterDocEventBool.
            parameter = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, name, ParameterType.DocEventBool, SendBehavior.WhenStarted);
            parameter.AddValueListener((object o, PropertyChangedEventArgs p) => { action(); });
            // The out parameter is assigned before this first call, so the callback can already
            // read its value.
            action();
        }
        internal static void Assign(out ParameterVariableInteger parameter, string name, Action action)
        {
            parameter = (ParameterVariableInteger)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, name, ParameterType.VarInt, SendBehavior.WhenStarted);
            parameter.AddValueListener((object o, PropertyChangedEventArgs p) => { action(); });
            action();
        }
        /// <summary>
        /// Requests ParameterType.DocEventBool for a bool and ParameterType.DOC for any other T.
        /// </summary>
        internal static void Assign<T>(out ParameterDocValue<T> parameter, string name, Action action) where T : IComparable<T>
        {
            parameter = (ParameterDocValue<T>)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, name, typeof(T) == typeof(bool) ? ParameterType.DocEventBool : ParameterType.DOC, SendBehavior.WhenStarted);
            parameter.AddValueListener((object o, PropertyChangedEventArgs p) => { action(); });
            action();
        }
    }
}
