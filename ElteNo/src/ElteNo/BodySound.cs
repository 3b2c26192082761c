/*
 * Ties one body-sound location to two server-mirrored parameters, a scheme string and a volume
 * percent, and forwards their change notifications as events carrying this object. SetupParameters
 * must run before the value properties are used, because both parameter fields stay null until it
 * has created them. It uses paramSchemeNames to turn the window's sound enum into the response
 * enum whose string form becomes the base of both parameter names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Zalrevel.ScenarioFileLib;
using ElteNoWPF;
using ObsaVex;
using NetClientLib;
using NetParamLibCS;

namespace ElteNo
{
    public class BodySound
    {
        /// <summary>
        /// Evaluated once per type, so every BodySound instance creates its parameters in the same
        /// list.
        /// </summary>
        public static string ParameterListName = ObsaVex.SessionManager.GetApplicationParameterListName("CL");

        private ParameterDocValue<int> soundVolume;
        private ParameterDocValue<string> soundScheme;

        private BodySoundWindow.SoundEnum soundEnum;

        public BodySoundWindow.SoundEnum SoundEnum
        {
            get { return soundEnum; }
        }

        /// <summary>
        /// The indexer on paramSchemeNames throws KeyNotFoundException for a sound type with no
        /// entry, before any parameter is created or soundEnum is used elsewhere.
        /// </summary>
        public void SetupParameters(BodySoundWindow.SoundEnum soundType)
        {
            ParameterMaker pMaker = ParameterMaker.sGet();
            soundEnum = soundType;
            // Shared base name: if it converts to "X", the volume parameter is "XVolume_Percent"
            // and the scheme parameter is "X" itself.
            string soundLocation = Enumerations.AllResponsesEnumToString(paramSchemeNames[soundType]);
            // The explicit cast throws InvalidCastException if the maker returns a parameter of
            // another generic type.
            soundVolume = (ParameterDocValue<int>)pMaker.createServerMirrorParameter(ParameterListName, soundLocation + "Volume_Percent", ParameterType.INT);
            soundVolume.AddValueListener(this.OnSoundVolumeChanged);
            soundScheme = (ParameterDocValue<string>)pMaker.createServerMirrorParameter(ParameterListName, soundLocation, ParameterType.STRING);
            soundScheme.AddValueListener(this.OnSoundSchemeChanged);
        }


        /// <summary>
        /// Handlers receive the BodySound rather than the new value, so they read SoundEnum,
        /// SoundSchemeValue or SoundVolumeValue themselves.
        /// </summary>
        public delegate void SoundChangedHandler(BodySound sound);
        public event SoundChangedHandler SoundVolumeChanged;
        public event SoundChangedHandler SoundSchemeChanged;

        /// <summary>
        /// Sender and event args are dropped; the null check skips raising when nothing has
        /// subscribed.
        /// </summary>
        private void OnSoundVolumeChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (this.SoundVolumeChanged != null)
            {
                this.SoundVolumeChanged(this);
            }
        }

        private void OnSoundSchemeChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (this.SoundSchemeChanged != null)
            {
                this.SoundSchemeChanged(this);
            }
        }

        /// <summary>
        /// Reads and writes go straight to the mirrored parameter with no caching, so this throws
        /// NullReferenceException if SetupParameters has not run.
        /// </summary>
        public string SoundSchemeValue
        {
            get { return soundScheme.paramValue; }
            set { soundScheme.paramValue = value; }
        }

        public int SoundVolumeValue
        {
            get { return soundVolume.paramValue; }
            set { soundVolume.paramValue = value; }
        }
        /// <summary>
        /// Instance field initialized before any constructor code, so it is ready when
        /// SetupParameters runs; only sound types listed here can be set up.
        /// </summary>
        public Dictionary<BodySoundWindow.SoundEnum, Enumerations.AllResponsesEnum> paramSchemeNames = new Dictionary<BodySoundWindow.SoundEnum, Enumerations.AllResponsesEnum>()
        {
            {BodySoundWindow.SoundEnum.HeartInspirationAnterior, Enumerations.AllResponsesEnum.SoundHrtInspACL},
            {BodySoundWindow.SoundEnum.HeartExspirationAnterior, Enumerations.AllResponsesEnum.SoundHrtExpACL},

            {BodySoundWindow.SoundEnum.HeartInspirationPosterior, Enumerations.AllResponsesEnum.SoundHrtInspPCL},
            {BodySoundWindow.SoundEnum.HeartExspirationPosterior, Enumerations.AllResponsesEnum.SoundHrtExpPCL},

            {BodySoundWindow.SoundEnum.LowerLungLeftColorHeartSounds, Enumerations.AllResponsesEnum.SoundLLLtColorHeart},
            {BodySoundWindow.SoundEnum.LowerLungRightColorHeartSounds, Enumerations.AllResponsesEnum.SoundLLRtColorHeart},

            {BodySoundWindow.SoundEnum.LeftLungUpperInspiration, Enumerations.AllResponsesEnum.SoundLULtInsp},
            {BodySoundWindow.SoundEnum.LeftLungLowerInspiration, Enumerations.AllResponsesEnum.SoundLLLtInsp},

            {BodySoundWindow.SoundEnum.LeftLungUpperExpiration, Enumerations.AllResponsesEnum.SoundLULtExp},
            {BodySoundWindow.SoundEnum.LeftLungLowerExpiration, Enumerations.AllResponsesEnum.SoundLLLtExp},

            {BodySoundWindow.SoundEnum.RightLungUpperInspiration, Enumerations.AllResponsesEnum.SoundLURtInsp},
            {BodySoundWindow.SoundEnum.RightLungMiddleInspiration, Enumerations.AllResponsesEnum.SoundLMRtInsp},
            {BodySoundWindow.SoundEnum.RightLungLowerInspiration, Enumerations.AllResponsesEnum.SoundLLRtInsp},

            {BodySoundWindow.SoundEnum.RightLungUpperExpiration, Enumerations.AllResponsesEnum.SoundLURtExp},
            {BodySoundWindow.SoundEnum.RightLungMiddleExpiration, Enumerations.AllResponsesEnum.SoundLMRtExp},
            {BodySoundWindow.SoundEnum.RightLungLowerExpiration, Enumerations.AllResponsesEnum.SoundLLRtExp},

            {BodySoundWindow.SoundEnum.RightLungUpperCrackles, Enumerations.AllResponsesEnum.SoundLURtCrack},
            {BodySoundWindow.SoundEnum.RightLungMiddleCrackles, Enumerations.AllResponsesEnum.SoundLMRtCrack},
            {BodySoundWindow.SoundEnum.RightLungLowerCrackles, Enumerations.AllResponsesEnum.SoundLLRtCrack},

            {BodySoundWindow.SoundEnum.AbdominalNormalScheme, Enumerations.AllResponsesEnum.SoundAbdomenNormal},
            {BodySoundWindow.SoundEnum.AbdominalBorborygmi, Enumerations.AllResponsesEnum.SoundAbdomenBorborygmi},
            {BodySoundWindow.SoundEnum.AbdominalAirless, Enumerations.AllResponsesEnum.SoundAbdomenAirless},
            {BodySoundWindow.SoundEnum.AbdominalHyperactive, Enumerations.AllResponsesEnum.SoundAbdomenHyperactive},
        };
   }
}
