using System;
using System.ComponentModel;
using NetClientLib;
using NetParamLibCS;
using ObsaVex;

namespace ElteNoWPF
{
    /// <summary>
    /// The CPR the learner performs, as the simulator's QCPR responses report it: the moving
    /// average rates of compressions and ventilations, each compression with its depth and hand
    /// position, and whether compressions and ventilations are going on (a moving average above 0).
    /// </summary>
    public class PerformanceManager
    {
        public delegate void CompressionsAverageChangeHandler(object handler, CompressionsAverageEventArgs args);
        public delegate void VentilationsAverageChangeHandler(object handler, VentilationsAverageEventArgs args);
        public delegate void CompressionsDepthChangeHandler(object sender, int depth, int handPos);

        public event CompressionsAverageChangeHandler CompAvgChange;
        public event VentilationsAverageChangeHandler VentAvgChange;
        public event EventHandler CompPerformed;
        /// <summary>Depth (mm) and hand position (1: right, 0: not) of the latest compression.</summary>
        public event CompressionsDepthChangeHandler CompDepthChange;
        public event EventHandler CPRStateChanged;
        public event Action SessionStarted;

        private const string Prefix = "Zalrevel.Response.QCPR.";

        public static PerformanceManager Instance { get; } = new PerformanceManager();

        private ParameterDocValue<double> compressionRate;
        private ParameterDocValue<double> ventilationRate;
        private ParameterDocValue<int> compressionCount;
        private ParameterDocValue<double> compressionDepth;
        private ParameterDocValue<bool> compressionHandPosOK;
        private ParameterDocEventBool sessionStart;
        private int lastCompressionCount;

        public bool CompressionsStarted { get; private set; }
        public bool VentilationsStarted { get; private set; }

        private PerformanceManager()
        {
        }

        public void SetupParameters()
        {
            string list = SessionManager.GetApplicationParameterListName("CL");
            ParameterMaker pm = ParameterMaker.sGet();
            compressionRate = (ParameterDocValue<double>)pm.createServerMirrorParameter(list, Prefix + "CompressionMovingAverageRate_cpm", ParameterType.Shared);
            compressionRate.AddValueListener(OnCompressionRateChanged);
            ventilationRate = (ParameterDocValue<double>)pm.createServerMirrorParameter(list, Prefix + "VentilationMovingAverageRate_vpm", ParameterType.Shared);
            ventilationRate.AddValueListener(OnVentilationRateChanged);
            compressionCount = (ParameterDocValue<int>)pm.createServerMirrorParameter(list, Prefix + "CompressionTotalCount", ParameterType.Shared);
            compressionCount.AddValueListener(OnCompressionCountChanged);
            compressionDepth = (ParameterDocValue<double>)pm.createServerMirrorParameter(list, Prefix + "CompressionLatestDepth_mm", ParameterType.Shared);
            compressionHandPosOK = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, Prefix + "CompressionLatestHandPosOK", ParameterType.Shared);
            compressionDepth.AddValueListener(OnCompressionDepthChanged);
            compressionHandPosOK.AddValueListener(OnCompressionDepthChanged);
            sessionStart = (ParameterDocEventBool)pm.createServerMirrorParameter(list, "Started Simulation", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER);
            sessionStart.AddValueListener(OnSessionStart);
        }

        private void OnCompressionRateChanged(object sender, PropertyChangedEventArgs e)
        {
            int rate = (int)Math.Round(compressionRate.paramValue);
            SetStarted(rate > 0, VentilationsStarted);
            CompAvgChange?.Invoke(this, new CompressionsAverageEventArgs { rate = rate });
        }

        private void OnVentilationRateChanged(object sender, PropertyChangedEventArgs e)
        {
            int rate = (int)Math.Round(ventilationRate.paramValue);
            SetStarted(CompressionsStarted, rate > 0);
            VentAvgChange?.Invoke(this, new VentilationsAverageEventArgs { rate = rate });
        }

        private void OnCompressionCountChanged(object sender, PropertyChangedEventArgs e)
        {
            // A lower count is a new session's; only a count that went up is a compression.
            if (compressionCount.paramValue > lastCompressionCount)
                CompPerformed?.Invoke(this, EventArgs.Empty);
            lastCompressionCount = compressionCount.paramValue;
        }

        private void OnCompressionDepthChanged(object sender, PropertyChangedEventArgs e)
        {
            CompDepthChange?.Invoke(this, (int)Math.Round(compressionDepth.paramValue), compressionHandPosOK.paramValue ? 1 : 0);
        }

        private void OnSessionStart(object sender, PropertyChangedEventArgs e)
        {
            if (!sessionStart.paramValue)
                return;
            lastCompressionCount = 0;
            SetStarted(false, false);
            SessionStarted?.Invoke();
        }

        private void SetStarted(bool compressions, bool ventilations)
        {
            if (compressions == CompressionsStarted && ventilations == VentilationsStarted)
                return;
            CompressionsStarted = compressions;
            VentilationsStarted = ventilations;
            CPRStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
