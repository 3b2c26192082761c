// Stands in for SimulatorService.SoundService (outside library): the manikin's stethoscope sounds
// per listening point, the presets of heart, lungs and bowel, blood pressure sounds, the vocal
// sound player, the auscultation mute and the pregnancy contraction sound. State is kept by
// SimulatorState (in memory, see there); there is no manikin speaker, so a vocal sound is only
// marked as playing, paused or stopped.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using SimulatorApi;
using SimulatorService.Sound;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace SimulatorService
{
    public class SoundService
    {
        private const string Prefix = "ZalrevelResponseAuscultation";
        private const string GapKey = "AuscultationGap";
        private const string KorotkoffKey = "KorotkoffVolume";
        private const string MuteTimeKey = "AuscultationMuteTime";
        private const string VocalKey = "VocalSound";
        private const string ContractionKey = "PregnancyContractionSound";

        /// <summary>How long one press of the mute button silences the stethoscope sounds.</summary>
        private const int MuteSeconds = 60;

        private static readonly object muteLock = new object();
        private static System.Threading.Timer muteTimer;

        private bool initialized;

        public SoundService(ISimulatorParameters parameters) : this(parameters, null)
        {
        }

        /// <summary>manikinType: the manikin's ManikinNameEnum?, or null for the connected one.</summary>
        public SoundService(ISimulatorParameters parameters, object manikinType)
        {
        }

        public event Action<VocalSoundInfo> VocalSoundChanged;
        public event Action<bool> AuscultationMuteChanged;
        public event Action<int> AuscultationMuteTimeChanged;
        public event Action<AuscultationSoundInfo> AuscultationSoundChanged;
        public event Action<SoundWithVolume> AuscultationHeartWholeChanged;
        public event Action<SoundWithVolume> AuscultationBowelWholeChanged;
        public event Action<SoundWithVolume> AuscultationLeftLungWholeChanged;
        public event Action<SoundWithVolume, SoundWithVolume> AuscultationLeftLungAnteriorPosteriorWholeChanged;
        public event Action<SoundWithVolume> AuscultationRightLungWholeChanged;
        public event Action<SoundWithVolume, SoundWithVolume> AuscultationRightLungAnteriorPosteriorWholeChanged;
        public event Action<string> PregnancyContractionSoundChanged;

        public int AuscultationMuteTime => SimulatorState.Get(MuteTimeKey, 0);
        public string PregnancyContractionSound => SimulatorState.Get(ContractionKey, string.Empty);
        public int VocalRepeat => Vocal.Repeat;
        public bool IsVocalSoundPlaying => Vocal.Status == PlayerStatus.PLAYING;
        public bool IsVocalSoundPaused => Vocal.Status == PlayerStatus.PAUSED;

        /// <summary>The vocal sound player's state, changed as a whole.</summary>
        private static VocalSoundInfo Vocal => SimulatorState.Get(VocalKey, new VocalSoundInfo { Status = PlayerStatus.STOPPED, VocalFile = string.Empty });

        private static void SetVocal(string file, PlayerStatus status, int repeat)
        {
            SimulatorState.Set(VocalKey, new VocalSoundInfo { VocalFile = file, Status = status, Repeat = repeat });
        }

        public static AllResponsesEnum GetResponseForLocation(AuscultationLocation location)
        {
            return (AllResponsesEnum)Enum.Parse(typeof(AllResponsesEnum), Prefix + location);
        }

        public void Initialize()
        {
            if (!initialized)
            {
                initialized = true;
                SimulatorState.Changed += OnChanged;
            }
        }

        public void TriggerEventsWithInitialState()
        {
            RefreshVocalSoundStatus();
            AuscultationMuteChanged?.Invoke(true);
            AuscultationMuteTimeChanged?.Invoke(AuscultationMuteTime);
            RefreshAuscultationStatus();
            RefreshAuscultationHeartWhole();
            RefreshAuscultationBothLungsWhole();
            RefreshAuscultationBowelWhole();
            RefreshPregnancyContractionSound();
        }

        #region Stethoscope sounds

        public string GetAuscultationSound(AuscultationLocation location)
        {
            return SimulatorState.Get(Prefix + location, string.Empty);
        }

        public int GetAuscultationVolume(AuscultationLocation location)
        {
            return SimulatorState.Get(Prefix + location + "Volume_Percent", 100);
        }

        public void SetAuscultationSound(AuscultationLocation location, string sound)
        {
            SimulatorState.Set(Prefix + location, sound);
        }

        public void SetAuscultationVolume(AuscultationLocation location, int volume)
        {
            SimulatorState.Set(Prefix + location + "Volume_Percent", volume);
        }

        public void SetAuscultationVolume(AuscultationArea area, int volume)
        {
            foreach (AuscultationLocation location in LocationsOf(area))
            {
                SetAuscultationVolume(location, volume);
            }
        }

        /// <summary>Calls back with the sound and volume of a listening point whenever they change.</summary>
        public void SubscribeToAuscultationLocation(AuscultationLocation location, Action<AuscultationLocation, string> soundChanged, Action<AuscultationLocation, int> volumeChanged)
        {
            string soundKey = Prefix + location;
            Action<string> handler = key =>
            {
                if (key == soundKey) soundChanged(location, GetAuscultationSound(location));
                else if (key == soundKey + "Volume_Percent") volumeChanged(location, GetAuscultationVolume(location));
            };
            SimulatorState.Changed += handler;
        }

        public List<string> ListAuscultationPresets(AuscultationArea area)
        {
            StringCollection names;
            switch (area)
            {
                case AuscultationArea.HEART: names = HeartSoundEnumNames(); break;
                case AuscultationArea.BOWEL: names = BowelSoundEnumNames(); break;
                default: names = LungSoundEnumNames(); break;
            }
            return names.Cast<string>().ToList();
        }

        /// <summary>
        /// Chooses a preset for an area: a named preset (isPreset) or a sound (setSound) is given
        /// to every listening point of the area; "Custom" only records that the points differ.
        /// </summary>
        public void SetPresetForArea(AuscultationArea area, string preset, bool isPreset, bool setSound)
        {
            SimulatorState.Set(PresetKey(area), preset);
            if (isPreset || setSound)
            {
                foreach (AuscultationLocation location in LocationsOf(area))
                {
                    SetAuscultationSound(location, preset);
                }
            }
        }

        public void SetBloodPressureAuscultationGap(bool gap)
        {
            SimulatorState.Set(GapKey, gap);
        }

        public void SetBloodPressureKorotkoffVolume(int volume)
        {
            SimulatorState.Set(KorotkoffKey, volume);
        }

        public void RefreshAuscultationStatus()
        {
            AuscultationSoundChanged?.Invoke(new AuscultationSoundInfo
            {
                HeartPresetName = SimulatorState.Get(PresetKey(AuscultationArea.HEART), string.Empty),
                LeftLungPresetName = SimulatorState.Get(PresetKey(AuscultationArea.LEFT_LUNG), string.Empty),
                RightLungPresetName = SimulatorState.Get(PresetKey(AuscultationArea.RIGHT_LUNG), string.Empty),
                BowelPresetName = SimulatorState.Get(PresetKey(AuscultationArea.BOWEL), string.Empty),
                AuscultationGap = SimulatorState.Get(GapKey, false),
                KorotkoffVolume = SimulatorState.Get(KorotkoffKey, 100)
            });
        }

        public void RefreshAuscultationHeartWhole()
        {
            AuscultationHeartWholeChanged?.Invoke(Whole(LocationsOf(AuscultationArea.HEART)));
        }

        public void RefreshAuscultationBowelWhole()
        {
            AuscultationBowelWholeChanged?.Invoke(Whole(LocationsOf(AuscultationArea.BOWEL)));
        }

        public void RefreshAuscultationBothLungsWhole()
        {
            RefreshLungWhole(AuscultationArea.LEFT_LUNG, AuscultationLeftLungWholeChanged, AuscultationLeftLungAnteriorPosteriorWholeChanged);
            RefreshLungWhole(AuscultationArea.RIGHT_LUNG, AuscultationRightLungWholeChanged, AuscultationRightLungAnteriorPosteriorWholeChanged);
        }

        private void RefreshLungWhole(AuscultationArea area, Action<SoundWithVolume> whole, Action<SoundWithVolume, SoundWithVolume> anteriorPosterior)
        {
            AuscultationLocation[] locations = LocationsOf(area);
            whole?.Invoke(Whole(locations));
            anteriorPosterior?.Invoke(
                Whole(locations.Where(l => l.ToString().Contains("Anterior")).ToArray()),
                Whole(locations.Where(l => l.ToString().Contains("Posterior")).ToArray()));
        }

        /// <summary>The shared sound and volume of the points; an empty name or -1 where they differ.</summary>
        private SoundWithVolume Whole(AuscultationLocation[] locations)
        {
            string[] sounds = locations.Select(GetAuscultationSound).Distinct().ToArray();
            int[] volumes = locations.Select(GetAuscultationVolume).Distinct().ToArray();
            return new SoundWithVolume
            {
                Name = sounds.Length == 1 ? sounds[0] : string.Empty,
                Volume = volumes.Length == 1 ? volumes[0] : -1
            };
        }

        private static AuscultationLocation[] LocationsOf(AuscultationArea area)
        {
            string part = area == AuscultationArea.HEART ? "Heart" : area == AuscultationArea.BOWEL ? "Bowel" : area == AuscultationArea.LEFT_LUNG ? "LungLeft" : "LungRight";
            return Enum.GetValues(typeof(AuscultationLocation)).Cast<AuscultationLocation>().Where(l => l.ToString().StartsWith(part)).ToArray();
        }

        private static string PresetKey(AuscultationArea area)
        {
            string part = area == AuscultationArea.HEART ? "Heart" : area == AuscultationArea.BOWEL ? "Bowel" : area == AuscultationArea.LEFT_LUNG ? "LungLeft" : "LungRight";
            return Prefix + part + "PresetName";
        }

        #endregion

        #region Auscultation mute

        /// <summary>Silences the stethoscope sounds for MuteSeconds, counting down each second.</summary>
        public void MuteAuscultation()
        {
            lock (muteLock)
            {
                SimulatorState.Set(MuteTimeKey, MuteSeconds);
                muteTimer?.Dispose();
                muteTimer = new System.Threading.Timer(_ =>
                {
                    lock (muteLock)
                    {
                        int left = Math.Max(0, AuscultationMuteTime - 1);
                        SimulatorState.Set(MuteTimeKey, left);
                        if (left == 0)
                        {
                            muteTimer?.Dispose();
                            muteTimer = null;
                        }
                    }
                }, null, 1000, 1000);
            }
        }

        public void CancelMuteAuscultation()
        {
            lock (muteLock)
            {
                muteTimer?.Dispose();
                muteTimer = null;
                SimulatorState.Set(MuteTimeKey, 0);
            }
        }

        #endregion

        #region Vocal sounds

        /// <summary>
        /// Plays a vocal sound, or pauses/resumes it when it is the current one and allowPause is
        /// set. willUserAllowTransferIfFileIsBig is asked before a big file would be sent to the
        /// manikin; here nothing is sent.
        /// </summary>
        public void PlayPauseMedia(string vocalFile, bool allowPause, Func<string, bool> willUserAllowTransferIfFileIsBig)
        {
            if (IsSameAsCurrentVocal(vocalFile) && allowPause && (IsVocalSoundPlaying || IsVocalSoundPaused))
            {
                SetVocal(vocalFile, IsVocalSoundPlaying ? PlayerStatus.PAUSED : PlayerStatus.PLAYING, VocalRepeat);
                return;
            }
            SetVocal(vocalFile, PlayerStatus.PLAYING, VocalRepeat);
        }

        public void StopVocalSound()
        {
            SetVocal(Vocal.VocalFile, PlayerStatus.STOPPED, VocalRepeat);
        }

        public bool IsSameAsCurrentVocal(string vocalFile)
        {
            return string.Equals(Vocal.VocalFile, vocalFile, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Switches between playing once and repeating until stopped (-1).</summary>
        public void ToggleVocalRepeat()
        {
            SetVocal(Vocal.VocalFile, Vocal.Status, VocalRepeat == -1 ? 0 : -1);
        }

        public void RefreshVocalSoundStatus()
        {
            VocalSoundInfo vocal = Vocal;
            VocalSoundChanged?.Invoke(new VocalSoundInfo { Status = vocal.Status, VocalFile = vocal.VocalFile, Repeat = vocal.Repeat });
        }

        /// <summary>The sound files the running scenario brought to the simulator; none here.</summary>
        public List<string> ListScenarioSoundFiles()
        {
            return new List<string>();
        }

        #endregion

        #region Pregnancy contraction sound

        public void SetPregnancyContractionSound(string file)
        {
            SimulatorState.Set(ContractionKey, file ?? string.Empty);
        }

        /// <summary>
        /// The transfer callback is never called here, as in PlayPauseMedia, because no file is
        /// sent to the manikin; the file name is only stored, with null kept as an empty string.
        /// </summary>
        public void SetPregnancyContractionSound(string file, Func<string, bool> willUserAllowTransferIfFileIsBig)
        {
            SetPregnancyContractionSound(file);
        }

        public void RefreshPregnancyContractionSound()
        {
            PregnancyContractionSoundChanged?.Invoke(PregnancyContractionSound);
        }

        #endregion

        private void OnChanged(string key)
        {
            if (key == VocalKey)
            {
                RefreshVocalSoundStatus();
            }
            else if (key == MuteTimeKey)
            {
                AuscultationMuteTimeChanged?.Invoke(AuscultationMuteTime);
            }
            else if (key == ContractionKey)
            {
                RefreshPregnancyContractionSound();
            }
            else if (key == GapKey || key == KorotkoffKey || key.EndsWith("PresetName"))
            {
                RefreshAuscultationStatus();
            }
            else if (key.StartsWith(Prefix))
            {
                if (key.StartsWith(Prefix + "Heart")) RefreshAuscultationHeartWhole();
                else if (key.StartsWith(Prefix + "Bowel")) RefreshAuscultationBowelWhole();
                else RefreshAuscultationBothLungsWhole();
            }
        }
    }
}
