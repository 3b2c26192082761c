/*
To use this module, insert the following code in a new sourcecode file (*.cs):

using WaveLib.MixerLib;

1. Instantiate the mixer object:
	MicPhone mic = new MicPhone();

2. Set the input source:
	mic.selectInputSource( MicPhone.INPUT_SOURCE.LINE_IN );

3. Adjust the volume.
	The volume can be an integer value between the limits returned by:
		mic.getMinVolume();  and   mic.getMaxVolume();

4. Get the volume level:
	uint vol = 0;
	bool retval = mic.GetMicVol( ref vol );
	
	'retval' is true if success, false otherwise
	vol contains the volume value on success

5. Adjust the volume level:
	bool retval = mic.SetMicVolume(3333);
	retval is true if success, false otherwise  
*/
using NetDataLib;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using VoiceConf;

namespace WaveLib.MixerLib
{
	/// <summary>
	/// Controls one capture line of a Windows mixer through the mixer functions wrapped by
	/// MixerNative. It opens a mixer device, switches the input multiplexer to microphone or
	/// line-in, and caches the volume control's range and id. It then reads, sets, mutes and
	/// restores that volume. The handle opened in the constructor is shared by the volume methods
	/// and closed by Dispose or the finalizer.
	/// </summary>
	public unsafe class MicPhone : IDisposable
	{
        #region Private members

        /// <summary>
        /// Zero means no mixer was opened; GetVolumeMicControl, GetMicVol and Dispose check for it
        /// before using the handle.
        /// </summary>
        private IntPtr hMixer;					// Handle to mixer
		/// <summary>
		/// This and the next two fields are filled by GetVolumeMicControl from the selected line's
		/// volume control, and stay 0 until that call succeeds.
		/// </summary>
		private uint dwVolumeMin;				// Minimum volume level
		private uint dwVolumeMax;				// Maximum volume level
		private uint dwVolumeControllID;		// Volume control ID
        /// <summary>
        /// MuteMic saves the volume here for UnMuteMic to restore. The constructor's value marks
        /// that nothing has been saved yet.
        /// </summary>
        private uint muteVol;
        /// <summary>
        /// Last volume applied by SetMicVolume. GetMicVol returns this instead of querying the
        /// mixer when the configuration is a manikin.
        /// </summary>
        private uint currentMicVol;
        /// <summary>
        /// Set by InitMic when a mixer's product name matched the requested name; it picks which
        /// flag value mixerOpen receives.
        /// </summary>
        private bool deviceFoundInList;
        public bool isMicMuted;
        /// <summary>
        /// The line type that selectInputSource switches and that GetVolumeMicControl and
        /// SetMicVolume work on.
        /// </summary>
        private MIXERLINE_COMPONENTTYPE componentType = MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE;
        #endregion

        /// <summary>
        /// selectInputSource maps these values to the microphone and line component types.
        /// </summary>
        public enum INPUT_SOURCE
        {
            MICROPHONE = 0,
            LINE_IN = 1
        }

        // Constructor
        public MicPhone(string inputName = "")
		{
            hMixer = IntPtr.Zero;
			// This starting value is the marker UnMuteMic checks to tell that MuteMic never stored
			// a volume.
			muteVol = 100000;
            // Returned by GetMicVol on manikin setups until SetMicVolume is first called.
            currentMicVol = 30000;

            // Order matters: setInputSel works on its own temporary handle, InitMic then opens
            // hMixer, and GetVolumeMicControl needs that handle to read the range. Failures are
            // not reported, so the object can end up with hMixer zero or a zero volume range.
            setInputSel(componentType);
            if (!InitMic(inputName))
                return; 

            if (GetVolumeMicControl() == false)
                return; 

		}
		// Destructor
		~MicPhone()
		{
			Dispose();
		}
		#region IDisposable Members
		public  void Dispose()
		{
            // Closes the mixer opened by InitMic, if one was opened.
            if (hMixer != IntPtr.Zero)
                MixerNative.mixerClose(hMixer);

		}
		#endregion
		/******************************************************************/
		/*																  */
		/* Function: InitMic()											  */
		/* Purpose: Open a mixer interface				                  */
		/* Returns: True if success, false otherwise					  */
		/******************************************************************/
		private bool InitMic(string inputName = "")
		{
			// Scans every mixer device and compares at most the first 31 characters of its product
			// name with those of inputName; the last match wins. Example: with three devices and
			// matches at 0 and 2, mixerId ends as 2. With no match, mixerId stays 0.
			int nMixers = MixerNative.mixerGetNumDevs();
            int mixerId = 0;
            deviceFoundInList = false;
            MIXERCAPS mixerCaps = new MIXERCAPS();
            for (int nMixer = 0; nMixer < nMixers; nMixer++)
            {
                if (MixerNative.mixerGetDevCaps(nMixer, ref mixerCaps, Marshal.SizeOf(mixerCaps)) == 0)
                {
                    // With the default empty inputName, the comparison succeeds only for a device
                    // whose product name is empty.
                    if (String.Equals(
                        inputName.Substring(0, inputName.Length > 31 ? 31 : inputName.Length),
                        mixerCaps.szPname.Substring(0 , mixerCaps.szPname.Length > 31 ? 31 : mixerCaps.szPname.Length))
                    )
                    {
                        mixerId = nMixer;
                        deviceFoundInList = true;
                    }
                }
            }

            // No mixer devices means false is returned without opening anything.
            if (nMixers != 0)
            {
                // mixerOpen returns zero on success; any other result makes InitMic return false.
                if (0 != MixerNative.mixerOpen(out hMixer, mixerId, IntPtr.Zero, IntPtr.Zero, (uint)(deviceFoundInList ? 0 : 0x20000000)))
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
			return true;
		}
        // Getters
        public uint getMaxVolume()
		{
			// Bounds come from GetVolumeMicControl; both getters return 0 if it never succeeded.
			return this.dwVolumeMax;
		}
        public uint getMinVolume()
		{
			return this.dwVolumeMin;
		}

		/******************************************************************/
		/*																  */
		/* Function: selectInputSource(INPUT_SOURCE source)	              */
		/* Purpose: Select one of the input sources         		      */
		/* Returns: True if success, false otherwise					  */
		/*		     														  */
		/******************************************************************/
        public bool selectInputSource(INPUT_SOURCE source)
        {
            // Asking for the type already in use returns true at once without touching the mixer.
            if (source == INPUT_SOURCE.MICROPHONE && componentType == MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE)
                return true; // no change
            if (source == INPUT_SOURCE.LINE_IN && componentType == MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_LINE)
                return true; // no change

            // do change
            if (source == INPUT_SOURCE.MICROPHONE)
            {
                componentType = MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE;
                // A failed multiplexer switch is only reported. Success still depends on finding
                // the new line's volume control below.
                if (!setInputSel(componentType))
                {
                    ClientWarningManager.get().reportError("selectInputSource, setInputSel (MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE) failed");
                }

                // On success, the cached range and control id now belong to the new line.
                if (GetVolumeMicControl()) 
                    return true;

                // failed - switch back
                componentType = MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_LINE;
            }
            else if (source == INPUT_SOURCE.LINE_IN)
            {
                componentType = MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_LINE;
                if (!setInputSel(componentType))
                {
                    ClientWarningManager.get().reportError("selectInputSource, setInputSel (MIXERLINE_COMPONENTTYPE_SRC_LINE) failed");
                }
                if (GetVolumeMicControl())
                    return true;

                // The early returns rule out the line type here, so the previous type must have
                // been microphone, and this assignment puts it back.
                componentType = MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE;
            }

            return false;
        }
        /******************************************************************/
        /*                                                                */
        /* Function: GetVolumeMicControl()                                */
        /* Purpose: Get the volume control of the selected input line    */
        /* Returns: True if success, false otherwise                      */
        /*                                                                */
        /******************************************************************/
        private bool GetVolumeMicControl()
        {
            // Get control
            MIXERLINE mlMT = new MIXERLINE();
            MIXERLINECONTROLS mlc = new MIXERLINECONTROLS();
            IntPtr ptrMixerCtrl = IntPtr.Zero;

            // Validate handle
            if (hMixer == IntPtr.Zero)
                return false;

            // Set mixline members
            mlMT.cbStruct = (uint)sizeof(MIXERLINE);
            // Asks the mixer for the first line of the current component type.
            mlMT.dwComponentType = (uint)componentType;
            // Get line info
            if (0 != MixerNative.mixerGetLineInfo(hMixer, ref mlMT, MixerNative.MIXER_GETLINEINFOF_COMPONENTTYPE | MixerNative.MIXER_OBJECTF_HMIXER))
            {
                // Couldn't get info for the source..try for the speakers
                mlMT.dwComponentType = 0;
                // Fallback: with the component type cleared, the line is queried as destination 0.
                // The range and id read below then belong to that destination rather than the
                // input line.
                mlMT.dwDestination = 0;
                // Get line info
                if (0 != MixerNative.mixerGetLineInfo(hMixer, ref mlMT, MixerNative.MIXER_OBJECTF_HMIXER))
                    return false;
            }

            // Set line control struct members
            mlc.cbStruct = (uint)(sizeof(MIXERLINECONTROLS));
            mlc.dwLineID = mlMT.dwLineID;
            // Requests exactly one control of the volume type on the line, so the buffer only
            // needs room for one MIXERCONTROL.
            mlc.dwControlType = MIXERCONTROL_CONTROLTYPE.VOLUME;
            mlc.cControls = 1;
            mlc.cbmxctrl = (uint)(Marshal.SizeOf(typeof(MIXERCONTROL)));
            // Allocate memory for control
            ptrMixerCtrl = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MIXERCONTROL)));
            mlc.pamxctrl = ptrMixerCtrl;

            // Get line controls
            if (0 != MixerNative.mixerGetLineControls(hMixer, ref mlc, MixerNative.MIXER_GETLINECONTROLSF_ONEBYTYPE | MixerNative.MIXER_OBJECTF_HMIXER))
            {
                // Couldn't ger line controls free memory
                if (ptrMixerCtrl != IntPtr.Zero)
                {
                    // The unmanaged buffer is freed on both the failure path and the success path.
                    Marshal.FreeHGlobal(ptrMixerCtrl);
                    ptrMixerCtrl = IntPtr.Zero;
                }
                return false;
            }

            // Get mixer control struct
            MIXERCONTROL mxc = (MIXERCONTROL)Marshal.PtrToStructure(ptrMixerCtrl, typeof(MIXERCONTROL));

            // Get max and min volume
            dwVolumeMin = mxc.Bounds.dwMinimum;
            // Example: a control with bounds 0 and 65535 makes getMinVolume return 0 and
            // getMaxVolume return 65535.
            dwVolumeMax = mxc.Bounds.dwMaximum;
            // GetMicVol reads the volume through this cached control id.
            dwVolumeControllID = mxc.dwControlID;

            // Free controll memory
            if (ptrMixerCtrl != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrMixerCtrl);
                ptrMixerCtrl = IntPtr.Zero;
            }

            return true;
        }
		/******************************************************************/
		/*																  */
		/* Function: SetMicVolume(uint	vol ) 							  */
		/* Purpose: Set MIC volume level                                  */
		/* Returns: True if success, false otherwise					  */
		/*												  */
		/******************************************************************/
		public bool SetMicVolume( uint volume )
        {
            string name;
            // The name is searched for in the upper-cased source name. A source without that text
            // is still used when its component type equals componentType.
            if (this.componentType == MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE)
                name = "MIC";
            else if (this.componentType == MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_LINE)
                name = "Line In";
            else
                return false;   
            
            MIXERLINECONTROLS mxlcA = new MIXERLINECONTROLS();
            MIXERLINE mxlA = new MIXERLINE();
            MIXERCONTROL mxcA = new MIXERCONTROL();

            VoiceConfTypes.MMResult RetVal;

            mxlA.cbStruct = (uint)Marshal.SizeOf(mxlA);
            // Looks up a destination line by this component type, the same one setInputSel
            // queries, and then walks that line's source connections.
            mxlA.dwComponentType = 7u;

            RetVal = (VoiceConfTypes.MMResult)MixerNative.mixerGetLineInfo(hMixer, ref mxlA, MixerNative.MIXER_GETLINEINFOF_COMPONENTTYPE);
            if (RetVal != VoiceConfTypes.MMResult.NOERROR)
                return false;

            UInt32 dwLineID = mxlA.dwLineID;

            uint dwConnections = mxlA.cConnections;
            // A destination without any source connections gives false.
            if (dwConnections == 0)
                return false;
            // Every accepted source is set in turn, so two matching sources both receive the
            // volume. The first failure returns false before later sources are set and before
            // currentMicVol changes. If no source is accepted, true is returned without writing
            // anything.
            for (uint i = 0; i < dwConnections; ++i)
            {
                // dwSource picks which connection the source query fills the structure with.
                mxlA.dwSource = i;

                RetVal = (VoiceConfTypes.MMResult)MixerNative.mixerGetLineInfo(hMixer, ref mxlA, MixerNative.MIXER_GETLINEINFOF_SOURCE);
                string check = new String(mxlA.szName);
                if (check.ToUpper().Contains(name))
                {
                    dwLineID = mxlA.dwLineID;
                }
                else
                {
                    if (mxlA.dwComponentType != (uint)this.componentType)
                        continue;
                    else
                        dwLineID = mxlA.dwLineID;
                }

                // Both the buffer and its declared size use this fixed byte count, not
                // Marshal.SizeOf of MIXERCONTROL as GetVolumeMicControl does.
                uint volCntlSize = 152; // don't know why the sizeof is 152 ...
                mxlcA.pamxctrl = Marshal.AllocCoTaskMem((int)volCntlSize);
                mxlcA.cbStruct = (uint)Marshal.SizeOf(mxlcA);
                mxlcA.dwLineID = dwLineID;
                mxlcA.dwControlType = MIXERCONTROL_CONTROLTYPE.VOLUME;
                mxlcA.cControls = 1;
                mxlcA.cbmxctrl = volCntlSize;
                mxcA.cbStruct = volCntlSize;


                RetVal = (VoiceConfTypes.MMResult)MixerNative.mixerGetLineControls(hMixer, ref mxlcA, MixerNative.MIXER_GETLINECONTROLSF_ONEBYTYPE);

                if (RetVal != VoiceConfTypes.MMResult.NOERROR)
                {
                    Marshal.FreeCoTaskMem(mxlcA.pamxctrl);
                    return false;
                }

                // Only dwControlID is used from the copied control; the buffer is freed right
                // after the copy.
                mxcA = (MIXERCONTROL)Marshal.PtrToStructure(mxlcA.pamxctrl, typeof(MIXERCONTROL));
                Marshal.FreeCoTaskMem(mxlcA.pamxctrl);

                MIXERCONTROLDETAILS mxcdA = new MIXERCONTROLDETAILS();
                MIXERCONTROLDETAILS_UNSIGNED mxcduA = new MIXERCONTROLDETAILS_UNSIGNED();

                mxcdA.cMultipleItems = 0;

                mxcdA.dwControlID = mxcA.dwControlID;
                mxcdA.cbStruct = (uint)Marshal.SizeOf(mxcdA);
                mxcdA.cbDetails = (uint)Marshal.SizeOf(mxcduA);
                // Writing one channel applies the same value to every channel of the control.
                mxcdA.cChannels = 1;
                mxcduA.dwValue = volume;

                // The value goes through an unmanaged copy that is freed right after the set call,
                // whatever its result.
                mxcdA.paDetails = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED)));
                Marshal.StructureToPtr(mxcduA, mxcdA.paDetails, false);

                RetVal = (VoiceConfTypes.MMResult)MixerNative.mixerSetControlDetails(hMixer, ref mxcdA, MixerNative.MIXER_SETCONTROLDETAILSF_VALUE);
                Marshal.FreeCoTaskMem(mxcdA.paDetails);

                if (RetVal != VoiceConfTypes.MMResult.NOERROR)
                {
                    return false;
                }
            }

            // Recorded only after every accepted source was set, so a manikin GetMicVol reports
            // the last requested value.
            currentMicVol = volume;
            return true;

        }
		/******************************************************************/
		/*																  */
		/* Function: GetMicVol()									      */
		/* Purpose: Get the current MIC volume level                      */
		/* Returns: True if success, false otherwise					  */
		/*												  */
		/******************************************************************/
		public bool GetMicVol(ref uint val)
        {
            // With no mixer handle this fails even on a manikin setup, so the cached value is only
            // reachable once a mixer is open.
            if (hMixer == IntPtr.Zero)
                return false;

            // On a manikin configuration the mixer is not queried. The result is the last volume
            // passed to SetMicVolume, or the constructor's starting value.
            if (ConfigManager.sGet().IsManikin)
            {
                val = currentMicVol; // the manikin need to be compatible with the server. And simple a remote mixer function is deemed to be awfull
                return true;
            }

            IntPtr pDetails = IntPtr.Zero;
            {
                // Allocate memory for the control details
                pDetails = Marshal.AllocHGlobal(sizeof(MIXERCONTROLDETAILS_UNSIGNED));
            }

            MIXERCONTROLDETAILS mxcd = new MIXERCONTROLDETAILS();
            // Set control details members
            mxcd.cbStruct = (uint)sizeof(MIXERCONTROLDETAILS);
            // Uses the control id cached by GetVolumeMicControl; with one channel the call returns
            // the uniform value.
            mxcd.dwControlID = dwVolumeControllID;
            mxcd.cChannels = 1;
            mxcd.cMultipleItems = 0;
            mxcd.cbDetails = (uint)sizeof(MIXERCONTROLDETAILS_UNSIGNED);
            mxcd.paDetails = pDetails;

            if (0 != MixerNative.mixerGetControlDetails(hMixer, ref mxcd, MixerNative.MIXER_GETCONTROLDETAILSF_VALUE | MixerNative.MIXER_OBJECTF_HMIXER))
            {
                // Free memory
                if (pDetails != IntPtr.Zero)
                    Marshal.FreeHGlobal(pDetails);
                // The details buffer is freed before returning false.
                return false;
            }
            // Get MIXERCONTROLDETAILS_UNSIGNED struct
            MIXERCONTROLDETAILS_UNSIGNED mxcdU = (MIXERCONTROLDETAILS_UNSIGNED)Marshal.PtrToStructure(pDetails, typeof(MIXERCONTROLDETAILS_UNSIGNED));

            // val is written only on success, so callers keep their own value on failure.
            val = mxcdU.dwValue;

            // Free memory
            if (pDetails != IntPtr.Zero)
                Marshal.FreeHGlobal(pDetails);

			return true;
		}

        public bool MuteMic()
        {
            // Saves the current volume into muteVol before writing 0. If the volume can't be read,
            // nothing changes and true is still returned.
            if (GetMicVol(ref muteVol))
            {
                isMicMuted = true;
                return SetMicVolume(0);
            }

            return true;
        }

        public bool UnMuteMic()
        {

            // muteVol still holding the constructor's value means MuteMic never stored a volume,
            // so the current level is read and written back instead.
            if (muteVol == 100000)
            {
                if (!GetMicVol(ref muteVol))
                    return false;
            }
            // Restores the saved level; muteVol keeps it, so a later unmute without a new mute
            // restores the same value.
            if (SetMicVolume(muteVol))
            {
                isMicMuted = false;
                return true;
            }

            // isMicMuted is cleared even when restoring the volume failed.
            isMicMuted = false;
            return false;
        }

        private bool setInputSel(MIXERLINE_COMPONENTTYPE compType)
        {
                
            // setInputSel works on a temporary handle hM opened on device 0, separate from hMixer,
            // and closed at the end.
            IntPtr hM;

            VoiceConfTypes.MMResult rc;

            MIXERLINE ml = new MIXERLINE();
            MIXERCONTROL mc = new MIXERCONTROL();
            MIXERLINECONTROLS mlc = new MIXERLINECONTROLS();
			IntPtr ptrMixerCtrl = IntPtr.Zero;

			int i=0;
			uint dwControlID, dwDetails;
            MIXERCONTROL_CONTROLTYPE dwControlType;
			bool found = false;

			rc = (VoiceConfTypes.MMResult)MixerNative.mixerOpen(out hM, 0, IntPtr.Zero, IntPtr.Zero, 0x20000000u);
			if (rc != VoiceConfTypes.MMResult.NOERROR)
				return false;
            if (rc == VoiceConfTypes.MMResult.NOERROR)
            {
                ml.cbStruct = (uint)sizeof(MIXERLINE);
                // Finds the destination line by this component type, then its multiplexer control,
                // whose list items each name one source line.
                ml.dwComponentType = 7u;

                rc = (VoiceConfTypes.MMResult)MixerNative.mixerGetLineInfo(hM, ref ml, MixerNative.MIXER_GETLINEINFOF_COMPONENTTYPE | MixerNative.MIXER_OBJECTF_HMIXER);
				if (rc != VoiceConfTypes.MMResult.NOERROR)
					return false;
                if (rc == VoiceConfTypes.MMResult.NOERROR )
                {
                    dwControlType = MIXERCONTROL_CONTROLTYPE.MUX;
                    mlc.cbStruct = (uint)sizeof(MIXERLINECONTROLS);
                    mlc.dwLineID = ml.dwLineID;
                    mlc.dwControlType = MIXERCONTROL_CONTROLTYPE.MUX;
                    mlc.cControls = 1;
                    mlc.cbmxctrl = (uint)Marshal.SizeOf(typeof(MIXERCONTROL));
                    // allocate a buffer for the control
                    ptrMixerCtrl = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MIXERCONTROL)));
                    mlc.pamxctrl = ptrMixerCtrl;

                    rc = (VoiceConfTypes.MMResult)MixerNative.mixerGetLineControls(hM, ref mlc, MixerNative.MIXER_GETLINECONTROLSF_ONEBYTYPE | MixerNative.MIXER_OBJECTF_HMIXER);
					if (rc != VoiceConfTypes.MMResult.NOERROR)
						return false;
                    if (rc == VoiceConfTypes.MMResult.NOERROR)
                    {
                        // copy the mixer control structure
                        mc = (MIXERCONTROL)Marshal.PtrToStructure(ptrMixerCtrl, typeof(MIXERCONTROL));

                        dwControlID = mc.dwControlID;
                        // cMultipleItems is the number of selectable inputs, and it sizes both the
                        // list-text buffer and the on/off buffer.
                        dwDetails = mc.cMultipleItems;

                        MIXERCONTROLDETAILS mcd = new MIXERCONTROLDETAILS();

                        IntPtr ptrDet = IntPtr.Zero;

                        mcd.cbStruct = (uint)sizeof(MIXERCONTROLDETAILS);
                        mcd.dwControlID = dwControlID;
                        mcd.cChannels = 1;
                        mcd.cMultipleItems = dwDetails;
                        mcd.cbDetails = (uint)Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_LISTTEXT));
                        // Allocate a buffer for the control
                        ptrDet = Marshal.AllocHGlobal((int)(mcd.cbDetails * dwDetails));
                        mcd.paDetails = ptrDet;

                        rc = (VoiceConfTypes.MMResult)MixerNative.mixerGetControlDetails(hM, ref mcd, MixerNative.MIXER_GETCONTROLDETAILSF_LIST | MixerNative.MIXER_OBJECTF_HMIXER);

                        if (rc == VoiceConfTypes.MMResult.NOERROR)
                        {
                            MIXERCONTROLDETAILS_LISTTEXT mcdT = new MIXERCONTROLDETAILS_LISTTEXT();

                            for (i = 0; i < dwDetails; i++)
                            {
                                MIXERLINE mlT = new MIXERLINE();

                                // Computes the address of item i as the buffer start plus i times
                                // cbDetails.
                                IntPtr ptr = (IntPtr)((uint)(mcd.paDetails) + (uint)(i) * mcd.cbDetails);

                                mcdT = (MIXERCONTROLDETAILS_LISTTEXT)Marshal.PtrToStructure(ptr, typeof(MIXERCONTROLDETAILS_LISTTEXT));

                                mlT.cbStruct = (uint)sizeof(MIXERLINE);

                                // dwParam1 of a list item holds the line id of the source it
                                // selects; the next call resolves that id to a component type.
                                mlT.dwLineID = mcdT.dwParam1;

                                rc = (VoiceConfTypes.MMResult)MixerNative.mixerGetLineInfo(hM, ref mlT, MixerNative.MIXER_GETLINEINFOF_LINEID | MixerNative.MIXER_OBJECTF_HMIXER);
                                if (rc == VoiceConfTypes.MMResult.NOERROR && mlT.dwComponentType == (uint)compType)
                                {
                                    found = true;

                                    // The break leaves i at the matching item's index, which is
                                    // used below to select that item.
                                    break;
                                }
                            }
                        }
                        if (found)
                        {
                            MIXERCONTROLDETAILS mcdX = new MIXERCONTROLDETAILS();

                            MIXERCONTROLDETAILS_BOOLEAN[] mcdB;

                            IntPtr ptrDetX = IntPtr.Zero;

                            mcdX.cbStruct = (uint)sizeof(MIXERCONTROLDETAILS);
                            mcdX.dwControlID = dwControlID;
                            mcdX.cChannels = 1;
                            mcdX.cMultipleItems = dwDetails;
                            mcdX.cbDetails = (uint)Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN));
                            // allocate a buffer for the control value buffer
                            ptrDetX = Marshal.AllocHGlobal((int)(Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN)) * dwDetails));
                            mcdX.paDetails = ptrDetX;

                            // Reads the current on/off state of all items before the new states
                            // are written.
                            rc = (VoiceConfTypes.MMResult)MixerNative.mixerGetControlDetails(hM, ref mcdX, MixerNative.MIXER_GETCONTROLDETAILSF_VALUE | MixerNative.MIXER_OBJECTF_HMIXER);

                            if (rc == VoiceConfTypes.MMResult.NOERROR)
                            {
                                if (dwControlType != MIXERCONTROL_CONTROLTYPE.MUX)
                                {
                                    throw new ApplicationException("MicPhone.cs, setInputSel: m_dwControlType not MUX!!");
                                }
                                // A new array is all zeros, so only item i is set and every other
                                // input of the multiplexer is written as off.
                                mcdB = new MIXERCONTROLDETAILS_BOOLEAN[dwDetails];

                                mcdX.cbStruct = (uint)sizeof(MIXERCONTROLDETAILS);
                                mcdX.dwControlID = dwControlID;
                                mcdX.cChannels = 1;
                                mcdX.cMultipleItems = dwDetails;
                                mcdX.cbDetails = (uint)Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN));
                                // allocate a buffer for the control value buffer
                                ptrDetX = Marshal.AllocHGlobal((int)(mcdX.cbDetails * dwDetails));

                                // select the found input
                                mcdB[i].fValue = 1;

                                // iterate through the details structure and write the values
                                for (int j = 0; j < dwDetails; j++)
                                {
                                    // set pointer to array item from base pointer
                                    IntPtr ptrDet2 = (IntPtr)((uint)(mcdX.paDetails) + (uint)(j) * mcdX.cbDetails);

                                    // set it in the buffer using local pointer
                                    Marshal.StructureToPtr(mcdB[j], ptrDet2, false);
                                }
                                // set the control value
                                rc = (VoiceConfTypes.MMResult)MixerNative.mixerSetControlDetails(hM, ref mcdX, MixerNative.MIXER_GETCONTROLDETAILSF_VALUE | MixerNative.MIXER_OBJECTF_HMIXER);
                            }
                        }
                    }
				}
            }
			// The handle is closed before the result is checked.
			MixerNative.mixerClose(hM);
			// rc holds the result of the last mixer call made. Returns true only if that call
			// succeeded and the wanted source was in the list. A source missing from the list
			// gives false, reported only when the last query in the search failed.
			if (rc != VoiceConfTypes.MMResult.NOERROR)
			{ 
				ClientWarningManager.get().reportError("setInputSel failed");
				return false;
			}
			else if (found)
				return true; // selection successful

			return false;
		}
	}
}
