/*
 * Edits one melody set of a terminal configuration: a name, an optional audio selection, and a
 * binary step sequence shown as three eight-character pattern strings plus a volume and a
 * duration. LoadFrom reads the settings, builds maps from pattern characters to device bytes, and
 * decodes the sequence through those maps. SaveTo re-encodes the strings through the same maps and
 * writes the parts that ShouldSave selects. Each setting sits in a TrackableValue, so CanSave,
 * AcceptChanges and RejectChanges cover all seven fields together. The maps must exist before
 * decoding or encoding, and LoadFrom builds them only when a sequence is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.UI.Common;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class TerminalMelodyDefinitionDetailViewModel : TerminalViewModelBase
    {
        #region Constructor

        /// <summary>
        /// The base title and the fallback display name both use the one-based position, so melody
        /// index 0 is titled with the melody label followed by 1.
        /// </summary>
        public TerminalMelodyDefinitionDetailViewModel(Category category, AccessType access, int melodyIndex)
            : base(category, access, string.Format("{0} {1}", Locale.Instance.customization_melody, melodyIndex + 1))
        {
            Index = melodyIndex;
            Name = CreateTrackableValue<string>();
            // DisplayName follows the name text and falls back to the numbered title when the name
            // is null or empty.
            Name.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName == nameof(Name.Value))
                {
                    DisplayName = !string.IsNullOrEmpty(Name.Value) ? Name.Value : string.Format("{0} {1}", Locale.Instance.customization_melody, melodyIndex + 1);
                }
            };
            Audio = CreateTrackableValue<PickerItem<byte>>();
            Audio.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName == nameof(Audio.Value))
                {
                    // Choosing any audio entry other than the 0xff "-" item from
                    // BuildSupportedAudio resets the beeper pattern to all dashes. EncodeSequence
                    // then writes 0x00 for each of its eight steps.
                    if (Audio.HasValue && Audio.Value != null && Audio.Value.Value != 0xff && Beeper.HasValue)
                    {
                        Beeper.Value = "--------";
                    }
                }
            };
            Beeper = CreateTrackableValue<string>();
            Led = CreateTrackableValue<string>();
            Vibrator = CreateTrackableValue<string>();
            Volume = CreateTrackableValue<byte>();
            Duration = CreateTrackableValue<byte>();
        }

        #endregion


        #region Index

        public int Index { get; }

        #endregion

        #region Name

        private TrackableValue<string> name;

        /// <summary>
        /// Swapping in a whole new tracker changes what CanSave reports, so both CanSave and the
        /// property itself are notified; the other tracker setters follow the same pattern.
        /// </summary>
        public TrackableValue<string> Name
        {
            get => name;
            set
            {
                if (Equals(name, value))
                {
                    return;
                }
                name = value;
                OnPropertyChanged(nameof(CanSave));
                OnPropertyChanged(nameof(Name));
            }
        }

        #endregion

        #region Audio

        private IList<PickerItem<byte>> supportedAudio;
        private TrackableValue<PickerItem<byte>> audio;

        /// <summary>
        /// Picker choices are built only when the stored Audio key exists, so this stays null for a
        /// set without one.
        /// </summary>
        public IList<PickerItem<byte>> SupportedAudio
        {
            get => supportedAudio;
            private set
            {
                if (Equals(supportedAudio, value))
                {
                    return;
                }
                supportedAudio = value;
                OnPropertyChanged(nameof(SupportedAudio));
            }
        }

        public TrackableValue<PickerItem<byte>> Audio
        {
            get => audio;
            set
            {
                if (Equals(audio, value))
                {
                    return;
                }
                audio = value;
                OnPropertyChanged(nameof(CanSave));
                OnPropertyChanged(nameof(Audio));
            }
        }

        #endregion

        #region Beeper

        private IDictionary<char, byte> supportedBeeper;
        private TrackableValue<string> beeper;

        /// <summary>
        /// Maps each beeper pattern character to the byte stored in the sequence; '-' maps to 0x00
        /// and 'A' through 'H' map to configured tone bytes.
        /// </summary>
        public IDictionary<char, byte> SupportedBeeper
        {
            get => supportedBeeper;
            private set
            {
                if (Equals(supportedBeeper, value))
                {
                    return;
                }
                supportedBeeper = value;
                OnPropertyChanged(nameof(SupportedBeeper));
            }
        }

        public TrackableValue<string> Beeper
        {
            get => beeper;
            set
            {
                if (Equals(beeper, value))
                {
                    return;
                }
                beeper = value;
                OnPropertyChanged(nameof(CanSave));
                OnPropertyChanged(nameof(Beeper));
            }
        }

        #endregion

        #region Led

        private IDictionary<char, byte> supportedLed;
        private TrackableValue<string> led;

        /// <summary>
        /// Maps each LED pattern character to its byte and is filled from the capability list in
        /// BuildSupportedLed.
        /// </summary>
        public IDictionary<char, byte> SupportedLed
        {
            get => supportedLed;
            private set
            {
                if (Equals(supportedLed, value))
                {
                    return;
                }
                supportedLed = value;
                OnPropertyChanged(nameof(SupportedLed));
            }
        }

        public TrackableValue<string> Led
        {
            get => led;
            set
            {
                if (Equals(led, value))
                {
                    return;
                }
                led = value;
                OnPropertyChanged(nameof(CanSave));
                OnPropertyChanged(nameof(Led));
            }
        }

        #endregion

        #region Vibrator

        private IDictionary<char, byte> supportedVibrator;
        private TrackableValue<string> vibrator;

        public IDictionary<char, byte> SupportedVibrator
        {
            get => supportedVibrator;
            private set
            {
                if (Equals(supportedVibrator, value))
                {
                    return;
                }
                supportedVibrator = value;
                OnPropertyChanged(nameof(SupportedVibrator));
            }
        }

        public TrackableValue<string> Vibrator
        {
            get => vibrator;
            set
            {
                if (Equals(vibrator, value))
                {
                    return;
                }
                vibrator = value;
                OnPropertyChanged(nameof(CanSave));
                OnPropertyChanged(nameof(Vibrator));
            }
        }

        #endregion

        #region Volume

        private TrackableValue<byte> volume;

        public TrackableValue<byte> Volume
        {
            get => volume;
            set
            {
                if (Equals(volume, value))
                {
                    return;
                }
                volume = value;
                OnPropertyChanged(nameof(CanSave));
                OnPropertyChanged(nameof(Volume));
            }
        }

        #endregion

        #region Duration

        private TrackableValue<byte> duration;

        public TrackableValue<byte> Duration
        {
            get => duration;
            set
            {
                if (Equals(duration, value))
                {
                    return;
                }
                duration = value;
                OnPropertyChanged(nameof(CanSave));
                OnPropertyChanged(nameof(Duration));
            }
        }

        #endregion


        #region TerminalViewModelBase

        /// <summary>
        /// True as soon as any of the seven trackers reports changes; the list view model combines
        /// this value across all of its melodies.
        /// </summary>
        public override bool CanSave => Name.HasChanges || Audio.HasChanges || Beeper.HasChanges || Led.HasChanges || Vibrator.HasChanges || Volume.HasChanges || Duration.HasChanges;

        public override void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels)
        {
            // The Get calls return null when they succeed, so HasValue records whether the key was
            // read. Initialize still runs with the out value's default when the key was not read.
            Name.HasValue = configuration.GetString($"/Configuration/Settings/Melody/Set{Index}/Name", out string name) == null;
            Name.Initialize(name);
            Audio.HasValue = configuration.GetByte($"/Configuration/Settings/Melody/Set{Index}/Audio", out byte selectedAudio) == null;
            if (Audio.HasValue)
            {
                SupportedAudio = BuildSupportedAudio(configuration);
                // SingleOrDefault yields null when the stored byte matches no listed set, which
                // leaves the picker with no selection.
                Audio.Initialize(SupportedAudio.SingleOrDefault(x => x.Value == selectedAudio));
            }
            // The maps are built before DecodeSequence because decoding looks up each byte in
            // them. Without a stored sequence the maps stay unset and all five sequence fields are
            // marked as absent.
            if (configuration.GetBinary($"/Configuration/Settings/Melody/Set{Index}/Sequence", out byte[] sequence) == null)
            {
                SupportedBeeper = BuildSupportedBeeper(configuration);
                SupportedLed = BuildSupportedLed(configuration);
                SupportedVibrator = BuildSupportedVibrator();
                DecodeSequence(sequence, out string beeper, out string led, out string vibrator, out byte volume, out byte duration);
                Beeper.HasValue = true;
                Beeper.Initialize(beeper);
                Led.HasValue = true;
                Led.Initialize(led);
                Vibrator.HasValue = true;
                Vibrator.Initialize(vibrator);
                Volume.HasValue = true;
                Volume.Initialize(volume);
                Duration.HasValue = true;
                Duration.Initialize(duration);
            }
            else
            {
                Beeper.HasValue = false;
                Led.HasValue = false;
                Vibrator.HasValue = false;
                Volume.HasValue = false;
                Duration.HasValue = false;
            }
            IsLoaded = true;
        }

        public override void SaveTo(Configuration configuration, bool changesOnly = true)
        {
            if (this.ShouldSave(Name, changesOnly))
            {
                configuration.SetString($"/Configuration/Settings/Melody/Set{Index}/Name", Name.Value);
            }
            if (this.ShouldSave(Audio, changesOnly))
            {
                // Audio.Value is the chosen PickerItem and its Value is the byte written, for
                // example 0xff for the "-" entry.
                configuration.SetByte($"/Configuration/Settings/Melody/Set{Index}/Audio", Audio.Value.Value);
            }
            // The five fields share one binary key, so a change to any one of them rewrites the
            // whole sequence from all five current values.
            if (this.ShouldSave(Beeper, changesOnly) || this.ShouldSave(Led, changesOnly) || this.ShouldSave(Vibrator, changesOnly) || this.ShouldSave(Volume, changesOnly) || this.ShouldSave(Duration, changesOnly))
            {
                var binary = EncodeSequence(Beeper.Value, Led.Value, Vibrator.Value, Volume.Value, Duration.Value);
                configuration.SetBinary($"/Configuration/Settings/Melody/Set{Index}/Sequence", binary, 0, binary.Length);
            }
        }

        public override void AcceptChanges()
        {
            Name.Commit();
            Audio.Commit();
            Beeper.Commit();
            Led.Commit();
            Vibrator.Commit();
            Volume.Commit();
            Duration.Commit();
        }

        public override void RejectChanges()
        {
            Name.Reset();
            Audio.Reset();
            Beeper.Reset();
            Led.Reset();
            Vibrator.Reset();
            Volume.Reset();
            Duration.Reset();
        }

        #endregion

        #region Helpers

        private IList<PickerItem<byte>> BuildSupportedAudio(Configuration configuration)
        {
            List<PickerItem<byte>> supportedAudio = new List<PickerItem<byte>> { new PickerItem<byte>(0xff, "-") };
            // Counts up from set 0 and stops at the first index whose Name key does not exist, so
            // sets after a gap are not offered.
            for (byte index = 0; configuration.Exists("/Configuration/Audio/Set{0}/Name", index); index++)
            {
                string name = configuration.GetString("/Configuration/Audio/Set{0}/Name", index);
                // Empty names and the literal "Audio" are replaced by a one-based label; for
                // example, index 2 becomes "<< 3 >>".
                if (string.IsNullOrEmpty(name) || name == "Audio")
                {
                    name = $"<< {index + 1} >>";
                }
                supportedAudio.Add(new PickerItem<byte>(index, name));
            }
            return supportedAudio;
        }

        private IDictionary<char, byte> BuildSupportedBeeper(Configuration configuration)
        {
            // Fallback bytes for letters A to H, used one by one whenever the matching Tone key
            // cannot be read.
            byte[] defaultBeeper = { 0x61, 0x62, 0x63, 0x2e, 0x30, 0x31, 0x33, 0x35 };
            Dictionary<char, byte> supportedBeeper = new Dictionary<char, byte>
            {
                { '-', 0x00 }
            };
            for (int index = 0; index < defaultBeeper.Length; index++)
            {
                if (configuration.GetByte($"/Configuration/Settings/Melody/Mapping/Tone{index}", out byte beeper) != null)
                {
                    beeper = defaultBeeper[index];
                }
                // Each key is 'A' plus the index, so Tone0 becomes 'A' and Tone7 becomes 'H'.
                supportedBeeper.Add((char)('A' + index), beeper);
            }
            return supportedBeeper;
        }

        private IDictionary<char, byte> BuildSupportedLed(Configuration configuration)
        {
            char[] defaultLed = { '0', '0', '0', '0', '0', '0', '0', '0', '0', 'R', 'G', 'Y', 'B', 'M', 'C', '1' };
            // Without the capability key, only the bytes 0xf0 and 0xff are offered.
            if (configuration.GetBinary("/Configuration/Capabilities/Melody/Led/Supported", out byte[] supportedLed) != null)
            {
                supportedLed = new byte[] { 0xf0, 0xff };
            }
            // Each byte's character comes from its offset above 0xf0 in defaultLed: 0xf0 gives
            // '0', 0xf9 gives 'R' and 0xff gives '1'. Offsets beyond the table's 16 entries also
            // give '1'.
            return supportedLed.ToDictionary(x => x - 0xf0 < defaultLed.Length ? defaultLed[x - 0xf0] : '1', x => x);
        }

        private IDictionary<char, byte> BuildSupportedVibrator()
        {
            // The vibrator offers two fixed states, independent of the configuration.
            return new Dictionary<char, byte>
            {
                { '0', 0xe0 },
                { '1', 0xef }
            };
        }

        /// <summary>
        /// Bytes 0 and 1 hold the volume and the duration, and byte 2 divided by 8 gives the number
        /// of bytes per step. Step i holds the beeper at i*step+3, the LED at i*step+4, the
        /// vibrator at i*step+offsetVibrator, and a 0x99 marker at (i+1)*step+2. With byte 2 set to
        /// 0x20 (32), as EncodeSequence writes it, step is 4, so step 0 uses bytes 3, 4 and 5 and
        /// its marker is byte 6.
        /// </summary>
        private void DecodeSequence(byte[] sequence, out string beeper, out string led, out string vibrator, out byte volume, out byte duration)
        {
            beeper = "--------";
            led = "00000000";
            vibrator = "00000000";
            volume = sequence[0];
            duration = sequence[1];
            int stepLength = sequence[2] / 8;
            // With fewer than four bytes per step, the vibrator is read from offset 4, the same
            // byte as the LED.
            int offsetVibrator = stepLength < 4 ? 4 : 5;
            StringBuilder beeperBuilder = new StringBuilder();
            StringBuilder ledBuilder = new StringBuilder();
            StringBuilder vibratorBuilder = new StringBuilder();
            for (int index = 0; index < 8; index++)
            {
                // A missing marker ends decoding early: the default strings set above are kept,
                // and any steps already decoded are discarded.
                if (sequence[(index + 1) * stepLength + 2] != 0x99)
                {
                    return;
                }
                // A byte with no matching entry decodes to '-' for the beeper and to '0' for the
                // LED and vibrator. Single throws if two keys in a map share the same byte.
                beeperBuilder.Append(SupportedBeeper.Where(x => x.Value == sequence[index * stepLength + 3]).Select(x=>x.Key).DefaultIfEmpty('-').SingleOrDefault());
                ledBuilder.Append(SupportedLed.Where(x => x.Value == sequence[index * stepLength + 4]).Select(x => x.Key).DefaultIfEmpty('0').Single());
                vibratorBuilder.Append(SupportedVibrator.Where(x => x.Value == sequence[index * stepLength + offsetVibrator]).Select(x => x.Key).DefaultIfEmpty('0').Single());
            }
            beeper = beeperBuilder.ToString();
            led = ledBuilder.ToString();
            vibrator = vibratorBuilder.ToString();
        }

        /// <summary>
        /// Writes a three-byte header whose third byte is 0x20, so decoding reads four bytes per
        /// step. Then come eight steps of beeper, LED, vibrator and 0x99, for 35 bytes in all. Each
        /// string needs at least eight characters, and each character must be a key of its map, or
        /// the indexers throw.
        /// </summary>
        private byte[] EncodeSequence(string beeper, string led, string vibrator, byte volume, byte duration)
        {
            List<byte> sequence = new List<byte>
            {
                volume,
                duration,
                0x20
            };
            for (int index = 0; index < 8; index++)
            {
                sequence.Add(SupportedBeeper[beeper[index]]);
                sequence.Add(SupportedLed[led[index]]);
                sequence.Add(SupportedVibrator[vibrator[index]]);
                sequence.Add(0x99);
            }
            return sequence.ToArray();
        }

        #endregion
    }
}
