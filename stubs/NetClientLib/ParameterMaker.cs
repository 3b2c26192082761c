// Stands in for NetClientLib.ParameterMaker (outside library): makes parameters that mirror an
// entry of a parameter list on the simulator server. The caller's cast chooses the class of the
// parameter (see NetParamLibCS.ParameterRequest); the net client keeps it in step with the server.
using System;
using System.Windows.Forms;
using NetParamLibCS;

namespace NetClientLib
{
    public class ParameterMaker
    {
        private static ParameterMaker sInstance;
        private readonly NetClient mNetClient;

        public ParameterMaker(NetClient netClient)
        {
            mNetClient = netClient;
        }

        public static ParameterMaker sGet()
        {
            if (sInstance == null)
                sInstance = new ParameterMaker(NetClient.Default);
            return sInstance;
        }

        public ParameterRequest createServerMirrorParameter(string aParameterListName, string aParameterName)
        {
            return createServerMirrorParameter(aParameterListName, aParameterName, ParameterType.Shared, SendBehavior.ON_CHANGE);
        }

        public ParameterRequest createServerMirrorParameter(string aParameterListName, string aParameterName, ParameterType aType)
        {
            return createServerMirrorParameter(aParameterListName, aParameterName, aType, SendBehavior.ON_CHANGE);
        }

        public ParameterRequest createServerMirrorParameter(string aParameterListName, string aParameterName, ParameterType aType, SendBehavior aBehavior)
        {
            return new ParameterRequest(t => mNetClient.Mirror(t, aParameterListName, aParameterName, aType, aBehavior));
        }

        /// <summary>As above; the parameter's value is also shown in the named property of the control (e.g. a text box's Text).</summary>
        public ParameterRequest createServerMirrorParameter(string aParameterListName, string aParameterName, ParameterType aType, SendBehavior aBehavior, Control aControl, string aPropertyName)
        {
            return new ParameterRequest(t =>
            {
                Parameter p = mNetClient.Mirror(t, aParameterListName, aParameterName, aType, aBehavior);
                var value = p.GetType().GetProperty("paramValue");
                var target = aControl.GetType().GetProperty(aPropertyName);
                Action show = () => target.SetValue(aControl, Convert.ChangeType(value.GetValue(p), target.PropertyType));
                p.AddValueListener((s, e) =>
                {
                    if (aControl.InvokeRequired)
                        aControl.BeginInvoke(show);
                    else
                        show();
                });
                show();
                return p;
            });
        }

        /// <summary>A parameter of a component's own list; it is kept on the server like the others.</summary>
        public ParameterRequest createMirrorParameter(string aComponentName, string aParameterListName, string aParameterName, ParameterType aType)
        {
            return createServerMirrorParameter(aParameterListName, aParameterName, aType, SendBehavior.ON_CHANGE);
        }
    }
}
