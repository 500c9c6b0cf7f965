/*
 * Holds a terminal configuration as an XML document. Each setting is an element under
 * /Configuration whose value and type attributes carry the data, and the class offers typed read
 * and write access to those settings by path. Reads go through GetValue, which checks the node,
 * its value attribute and its type attribute. Writes go through SetValue, which creates missing
 * elements with GetNode before setting both attributes. Binary storage blocks are turned into this
 * tree and back by handlers looked up in BlockManager, and Load accepts either a file with the
 * expected header type, moving settings from older paths to current ones by version, or a /Pager
 * block file that is decoded into the same tree. XmlDocument node events are translated into
 * path-based value events, and helpers merge, replace, filter, search and move subtrees.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Transformation;
using Fendemex.Log.Slf4Net;

namespace Fendemex.ComLibrary.Phoenix.Settings {
  /// <summary>
  /// Deriving from XmlDocument means the tree, XPath selection through SelectSingleNode and the
  /// node change events all come from the base class. Every accessor below addresses nodes by
  /// absolute XPath strings built from the constants that follow.
  /// </summary>
  public sealed class Configuration : XmlDocument {
    /// <summary>
    /// Mask constants name group nodes rather than single values. They are passed to GetNode,
    /// MoveGroup and Remove as XPath, and to Search, which compiles its argument as an unanchored
    /// regex. As a search pattern a mask therefore matches every value path that contains it; for
    /// example, MaskCapabilitiesDirectory matches each
    /// /Configuration/Capabilities/Directory/BlockXXXX entry.
    /// </summary>
    public const string MaskRoot = "/Configuration";
    public const string MaskHeader = "/Configuration/Header";
    public const string MaskSystem = "/Configuration/System";
    public const string MaskCapabilities = "/Configuration/Capabilities";
    public const string MaskCapabilitiesDirectory = "/Configuration/Capabilities/Directory";
    public const string MaskCapabilitiesProfile = "/Configuration/Capabilities/Profile";
    public const string MaskCapabilitiesMMIMenuTree = "/Configuration/Capabilities/MMI/Menu/Tree";
    public const string MaskOptions = "/Configuration/Options";
    public const string MaskOptionResetToDefault = "/Configuration/Options/ResetToDefault";
    public const string MaskSettings = "/Configuration/Settings";
    public const string MaskBundleSet = "/Configuration/Settings/Bundle/Set";
    public const string MaskProfile = "/Configuration/Settings/Profile";
    public const string MaskProfileSet = "/Configuration/Settings/Profile/Set";
    public const string MaskProfileCharger = "/Configuration/Settings/Profile/Charger";
    public const string MaskProfileExtended = "/Configuration/Settings/Profile/Extended";
    public const string MaskRadioNetwork = "/Configuration/Settings/Radio/Network";
    public const string MaskRadioNetworkSet = "/Configuration/Settings/Radio/Network/Set";
    public const string MaskRadioRSSICalibration = "/Configuration/Settings/Radio/RSSICalibration";
    public const string MaskRadioTuningLower = "/Configuration/Settings/Radio/Tuning/Lower";
    public const string MaskRadioTuningMiddle = "/Configuration/Settings/Radio/Tuning/Middle";
    public const string MaskRadioTuningUpper = "/Configuration/Settings/Radio/Tuning/Upper";
    public const string MaskPocsag = "/Configuration/Settings/Pocsag";
    public const string MaskPocsagChannelSet = "/Configuration/Settings/Pocsag/Channel/Set";
    public const string MaskPocsagRicSet = "/Configuration/Settings/Pocsag/RIC/Set";
    public const string MaskPocsagEAMonitor = "/Configuration/Settings/Pocsag/EA/Monitor";
    public const string MaskPocsagTurboChannelSet = "/Configuration/Settings/Pocsag/Turbo/Channel/Set";
    /// <summary>
    /// The dot is backslash-escaped, which only has an effect where the mask is used as a regex, as
    /// in Search; there it matches a literal dot instead of any character. The Path constants for
    /// the same nodes further down keep the plain dot, which an XPath step needs because the
    /// element really is named Turbo.v2.
    /// </summary>
    public const string MaskPocsagTurboV2ChannelSet = @"/Configuration/Settings/Pocsag/Turbo\.v2/Channel/Set";
    public const string MaskPocsagText = "/Configuration/Settings/Pocsag/Text";
    public const string MaskFlex = "/Configuration/Settings/Flex";
    public const string MaskFlexChannelSet = "/Configuration/Settings/Flex/Channel/Set";
    public const string MaskAnalog = "/Configuration/Settings/Analog";
    public const string MaskAnalogChannelSet = "/Configuration/Settings/Analog/Channel/Set";
    public const string MaskLanguage = "/Configuration/Settings/Language";
    public const string MaskAlphaLanguage = "/Configuration/Settings/AlphaLanguage";
    public const string MaskTextTransformation = "/Configuration/Settings/Text/Transformation";
    public const string MaskTextFixtext = "/Configuration/Settings/Text/Fixtext";
    public const string MaskTextFixtextSet = "/Configuration/Settings/Text/Fixtext/Set";
    public const string MaskMelodySet = "/Configuration/Settings/Melody/Set";
    public const string MaskFeedback = "/Configuration/Settings/Feedback";
    public const string MaskFeedbackPayloadSet = "/Configuration/Settings/Feedback/Payload/Set";
    public const string MaskFeedbackConnectionSet = "/Configuration/Settings/Feedback/Connection/Set";
    public const string MaskConnectionSet = "/Configuration/Settings/Connection/Set";
    public const string MaskFeedbackMessaging = "/Configuration/Settings/Feedback/Messaging";
    public const string MaskFeedbackMessagingMapping = "/Configuration/Settings/Feedback/Messaging/Mapping";
    public const string MaskFeedbackMessagingConfirmation = "/Configuration/Settings/Feedback/Messaging/Confirmation";
    public const string MaskFeedbackPowerState = "/Configuration/Settings/Feedback/PowerState";
    public const string MaskExternals = "/Configuration/Settings/Externals";
    public const string MaskGPS = "/Configuration/Settings/GPS";
    public const string MaskGSM = "/Configuration/Settings/GSM";
    public const string MaskGSMChannelSet = "/Configuration/Settings/GSM/Channel/Set";
    public const string MaskGSMMessageReception = "/Configuration/Settings/GSM/MessageReception";
    public const string MaskBLE = "/Configuration/Settings/BLE";
    public const string MaskBLEChannelSet = "/Configuration/Settings/BLE/Channel/Set";
    public const string MaskBLECustomization = "/Configuration/Settings/BLE/Customization";
    public const string MaskTTS = "/Configuration/Settings/TTS";
    public const string MaskTTSVoiceAvailable = "/Configuration/Settings/TTS/Voice/Available";
    public const string MaskCrypto = "/Configuration/Settings/Crypto";
    public const string MaskCryptoKeys = "/Configuration/Settings/Crypto/Keys";
    public const string MaskCryptoKeysMessage = "/Configuration/Settings/Crypto/Keys/Message";
    public const string MaskCryptoKeysOAP = "/Configuration/Settings/Crypto/Keys/OAP";
    public const string MaskCryptoToggle = "/Configuration/Settings/Crypto/Toggle";
    public const string MaskMMI = "/Configuration/Settings/MMI";
    public const string MaskMMICharset = "/Configuration/Settings/MMI/Charset";
    public const string MaskTimeAlarmclock = "/Configuration/Settings/Time/Alarmclock";
    public const string MaskPower = "/Configuration/Settings/Power";
    public const string MaskPSWAuthentification = "/Configuration/Settings/PSW/Authentification";
    public const string MaskSystemFeatures = "/Configuration/Settings/System/Features";
    public const string MaskGuardSOSButton = "/Configuration/Settings/Guard/SOSButton";
    public const string MaskGuardAccidentDetection = "/Configuration/Settings/Guard/AccidentDetection";
    public const string MaskGuardDeadmanDetection = "/Configuration/Settings/Guard/DeadmanDetection";
    public const string MaskGuardLifecheckLocal = "/Configuration/Settings/Guard/Lifecheck/Local";
    public const string MaskGuardLifecheckRemote = "/Configuration/Settings/Guard/Lifecheck/Remote";
    public const string MaskGuardLifecheckProfile = "/Configuration/Settings/Guard/Lifecheck/Profile";
    public const string MaskAudio = "/Configuration/Audio";
    public const string MaskLexer = "/Configuration/Lexer";
    /// <summary>
    /// MaskLexerX and MaskLexerXEntryX are format strings: {0} takes a lexer element name and {1} a
    /// one-based XPath position. For example, formatting MaskLexerXEntryX with a name N and 2 gives
    /// /Configuration/Lexer/N/Entry[2], the second Entry child of that lexer.
    /// </summary>
    public const string MaskLexerX = "/Configuration/Lexer/{0}";
    public const string MaskLexerXEntryX = "/Configuration/Lexer/{0}/Entry[{1}]";
    /// <summary>
    /// These two are regex forms meant for Search. GetPathFromNode builds paths without positions,
    /// so the optional (\[\d+\]){0,1} group lets the mask match both
    /// /Configuration/Lexer/N/Entry/Match and a path that does carry an index. The class [^/ ]+
    /// stands for any single lexer name segment, so entries of every lexer match.
    /// </summary>
    public const string MaskLexerXEntryXMatch = @"/Configuration/Lexer/[^/ ]+/Entry(\[\d+\]){0,1}/Match";
    public const string MaskLexerXEntryXReplacement = @"/Configuration/Lexer/[^/ ]+/Entry(\[\d+\]){0,1}/Replacement";

    /// <summary>
    /// The private constants ending in Obsolete are used only in LoadFormatTcf. When a loaded
    /// file's header version is below a threshold, that method moves the values found at these
    /// paths to the current public paths. Some of them are intermediate steps: an early step moves
    /// a value onto one of these paths, and a later step moves it from there to its final place.
    /// </summary>
    private const string PathCapabilitiesMMIMenuTreeSupportedObsolete = "/Configuration/Capabilities/MenuItemsAvailable";
    private const string PathCapabilitiesMMIMessageFontsizeSupportedObsolete = "/Configuration/Capabilities/FontsAvailable";
    private const string PathCapabilitiesLanguageSupportedObsolete = "/Configuration/Capabilities/LanguagesSupported";
    private const string PathCapabilitiesFrequencyTypeObsolete = "/Configuration/Capabilities/Frequency/PXO";
    private const string PathCapabilitiesPocsagTextFixtextDynamicObsolete = "/Configuration/Capabilities/Pocsag/Text/Fixtext/Dynamic";
    private const string MaskCapabilitiesPocsagProfileObsolete = "/Configuration/Capabilities/Pocsag/Profile";

    private const string MaskPocsagTextFixtextObsolete = "/Configuration/Settings/Pocsag/Text/Fixtext";
    private const string MaskPocsagProfileObsolete = "/Configuration/Settings/Pocsag/Profile";
    private const string MaskPocsagNetworkObsolete = "/Configuration/Settings/Pocsag/Network";
    private const string MaskPocsagRSSICalibrationObsolete = "/Configuration/Settings/Pocsag/RSSICalibration";
    private const string MaskPocsagDecoderLowerObsolete = "/Configuration/Settings/Pocsag/Decoder/Lower";
    private const string MaskPocsagDecoderMiddleObsolete = "/Configuration/Settings/Pocsag/Decoder/Middle";
    private const string MaskPocsagDecoderUpperObsolete = "/Configuration/Settings/Pocsag/Decoder/Upper";
    private const string MaskGSMGPRSMessageLinkObsolete = "/Configuration/Settings/GSM/GPRS/MessageLink";

    private const string MaskFeedbackLowBatteryObsolete = "/Configuration/Settings/Feedback/LowBattery";
    private const string MaskFeedbackSOSButtonObsolete = "/Configuration/Settings/Feedback/SOSButton";
    private const string MaskFeedbackAccidentDetectionObsolete = "/Configuration/Settings/Feedback/AccidentDetection";
    private const string MaskFeedbackDeadmanDetectionObsolete = "/Configuration/Settings/Feedback/DeadmanDetection";
    private const string MaskFeedbackLifecheckLocalObsolete = "/Configuration/Settings/Feedback/Lifecheck/Local";
    private const string MaskFeedbackLifecheckRemoteObsolete = "/Configuration/Settings/Feedback/Lifecheck/Remote";
    private const string MaskFeedbackLifecheckProfileObsolete = "/Configuration/Settings/Feedback/Lifecheck/Profile";

    private const string MaskAudioFileObsolete = "/Configuration/Audio/File";

    private const string PathSystemSerialnumberObsolete = "/Configuration/Settings/System/Serialnumber";
    private const string PathTextTransformationSetXSpeechEnableObsolete = "/Configuration/Settings/Text/Transformation/Set{0}/SpeechEnable";
    private const string PathPowerVwarnLithiumPolymerObsolete = "/Configuration/Settings/Power/Vwarn";
    private const string PathGPSAGPSOnDemandEnableObsolete = "/Configuration/Settings/GPS/AGPSOnDemand/Enable";
    private const string PathGPSAGPSOnDemandConnectionPrimaryObsolete = "/Configuration/Settings/GPS/AGPSOnDemand/Connection/Primary";
    private const string PathGPSAGPSOnDemandConnectionSecondaryObsolete = "/Configuration/Settings/GPS/AGPSOnDemand/Connection/Secondary";
    private const string PathGSMAPNObsolete = "/Configuration/Settings/GSM/APN";
    private const string PathGSMUserObsolete = "/Configuration/Settings/GSM/User";
    private const string PathGSMPasswordObsolete = "/Configuration/Settings/GSM/Password";
    private const string PathGSMMessageReceptionRawDataOutputObsolete = "/Configuration/Settings/GSM/MessageReception/RawDataOutput";
    private const string PathMelodySetXObsolete = "/Configuration/Settings/Melody/Set{0}";
    private const string PathFeedbackPowerStateEnableObsolete = "/Configuration/Settings/Feedback/PowerState/Enable";
    private const string PathFeedbackSOSButtonPayloadObsolete = "/Configuration/Settings/Feedback/SOSButton/Payload";
    private const string PathFeedbackAccidentDetectionPayloadObsolete = "/Configuration/Settings/Feedback/AccidentDetection/Payload";
    private const string PathFeedbackDeadmanDetectionPayloadObselete = "/Configuration/Settings/Feedback/DeadmanDetection/Payload";
    private const string PathFeedbackSOSButtonPostLocalisationObsolete = "/Configuration/Settings/Feedback/SOSButton/PostLocalisation";
    private const string PathFeedbackAccidentDetectionPostLocalisationObsolete = "/Configuration/Settings/Feedback/AccidentDetection/PostLocalisation";
    private const string PathFeedbackDeadmanDetectionPostLocalisationObsolete = "/Configuration/Settings/Feedback/DeadmanDetection/PostLocalisation";

    private const string PathFeedbackMessagingConfirmationTextSetXObsolete = "/Configuration/Settings/Feedback/Messaging/Confirmation/Text/Set{0}";
    private const string PathFeedbackMessagingSetXConfirmationTextAnswerDefaultObsolete = "/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Text/AnswerDefault";
    private const string PathFeedbackMessagingSetXConfirmationTextAnswerXObsolete = "/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Text/Answer{1}";

    private const string PathMMIClickEnableObsolete = "/Configuration/Settings/MMI/Click/Enable";
    private const string PathMMIBeepEnableObsolete = "/Configuration/Settings/MMI/Beep/Enable";
    private const string PathMMIVibrationEnableObsolete = "/Configuration/Settings/MMI/Vibration/Enable";
    private const string PathTTSVoiceObsolete = "/Configuration/Settings/TTS/Voice";

    private const string PathPocsagRawDataOutputObsolete = "/Configuration/Settings/Pocsag/RawDataOutput";
    private const string PathPocsagTextFolderAObsolete = "/Configuration/Settings/Pocsag/Text/FolderA";
    private const string PathPocsagTextFolderBObsolete = "/Configuration/Settings/Pocsag/Text/FolderB";
    private const string PathPocsagBeaconProcessingReceiveTimeoutObsolete = "/Configuration/Settings/Pocsag/BeaconProcessing/ReceiveTimeout";
    private const string PathPocsagBeaconProcessingEnableObsolete = "/Configuration/Settings/Pocsag/BeaconProcessing/Enable";
    private const string PathPocsagMaxErrorPerAddressCodewordObsolete = "/Configuration/Settings/Pocsag/MaxErrorPerAddressCodeword";
    private const string PathPocsagMaxIncorrectCharacterPerMessageObsolete = "/Configuration/Settings/Pocsag/MaxIncorrectCharacterPerMessage";
    private const string PathPocsagMessageSuppressionTimeObsolete = "/Configuration/Settings/Pocsag/MessageSuppressionTime";
    private const string PathPocsagEAModeObsolete = "/Configuration/Settings/Pocsag/EA/Mode";
    /// <summary>
    /// For versions below 1.6, the Ntc and Pwm values are first moved onto the Temperature and
    /// Correction paths under Pocsag. For versions below 2.2, a later step moves those two onto the
    /// Radio/TemperaturCompensation paths. A file older than 1.6 runs both steps, so the order of
    /// the version checks in LoadFormatTcf matters.
    /// </summary>
    private const string PathPocsagTemperaturCompensationNtcObsolete = "/Configuration/Settings/Pocsag/TemperaturCompensation/Ntc";
    private const string PathPocsagTemperaturCompensationPwmObsolete = "/Configuration/Settings/Pocsag/TemperaturCompensation/Pwm";
    private const string PathPocsagTemperaturCompensationTemperatureObsolete = "/Configuration/Settings/Pocsag/TemperaturCompensation/Temperature";
    private const string PathPocsagTemperaturCompensationCorrectionObsolete = "/Configuration/Settings/Pocsag/TemperaturCompensation/Correction";
    private const string PathPocsagDFARssiEnterMode3Obsolete = "/Configuration/Settings/Pocsag/DFA/RssiEnterMode3";
    private const string PathPocsagDFARssiLeaveMode3Obsolete = "/Configuration/Settings/Pocsag/DFA/RssiLeaveMode3";
    private const string PathPocsagDFARssiCountObsolete = "/Configuration/Settings/Pocsag/DFA/RssiCount";
    private const string PathPocsagDecoderBanddistanceObsolete = "/Configuration/Settings/Pocsag/Decoder/Banddistance";
    private const string PathPocsagDecoderSwitchRangeObsolete = "/Configuration/Settings/Pocsag/Decoder/SwitchRange";
    private const string PathPocsagDecoderBandObsolete = "/Configuration/Settings/Pocsag/Decoder/Band";
    private const string PathPocsagDecoderFrequencyAdjustmentClkTunedObsolete = "/Configuration/Settings/Pocsag/Decoder/FrequencyAdjustmentClkTuned";
    private const string PathPocsagDecoderFrequencyAdjustmentClkNormalObsolete = "/Configuration/Settings/Pocsag/Decoder/FrequencyAdjustmentClkNormal";
    private const string PathPocsagDecoderPwmCalibrationObsolete = "/Configuration/Settings/Pocsag/Decoder/PwmCalibration";
    private const string PathPocsagDecoderReferenceTuningObsolete = "/Configuration/Settings/Pocsag/Decoder/ReferenceTuning";
    /// <summary>
    /// For versions below 2.1, flat names such as Decoder/AntennaTuningLower are moved to the
    /// nested form Decoder/Lower/AntennaTuning. For versions below 2.2, the whole Decoder/Lower
    /// group is then moved under Radio/Tuning/Lower, so the nested form is only an intermediate
    /// place for old files.
    /// </summary>
    private const string PathPocsagDecoderAntennaTuningLowerObsolete = "/Configuration/Settings/Pocsag/Decoder/AntennaTuningLower";
    private const string PathPocsagDecoderLowerAntennaTuningObsolete = "/Configuration/Settings/Pocsag/Decoder/Lower/AntennaTuning";
    private const string PathPocsagDecoderAntennaTuningMiddleObsolete = "/Configuration/Settings/Pocsag/Decoder/AntennaTuningMiddle";
    private const string PathPocsagDecoderMiddleAntennaTuningObsolete = "/Configuration/Settings/Pocsag/Decoder/Middle/AntennaTuning";
    private const string PathPocsagDecoderAntennaTuningUpperObsolete = "/Configuration/Settings/Pocsag/Decoder/AntennaTuningUpper";
    private const string PathPocsagDecoderUpperAntennaTuningObsolete = "/Configuration/Settings/Pocsag/Decoder/Upper/AntennaTuning";
    private const string PathPocsagDecoderPllLowerObsolete = "/Configuration/Settings/Pocsag/Decoder/PllLower";
    private const string PathPocsagDecoderLowerPllObsolete = "/Configuration/Settings/Pocsag/Decoder/Lower/Pll";
    private const string PathPocsagDecoderPllMiddleObsolete = "/Configuration/Settings/Pocsag/Decoder/PllMiddle";
    private const string PathPocsagDecoderMiddlePllObsolete = "/Configuration/Settings/Pocsag/Decoder/Middle/Pll";
    private const string PathPocsagDecoderPllUpperObsolete = "/Configuration/Settings/Pocsag/Decoder/PllUpper";
    private const string PathPocsagDecoderUpperPllObsolete = "/Configuration/Settings/Pocsag/Decoder/Upper/Pll";
    private const string PathPocsagDecoderFrequencyLowerObsolete = "/Configuration/Settings/Pocsag/Decoder/FrequencyLower";
    private const string PathPocsagDecoderLowerFrequencyObsolete = "/Configuration/Settings/Pocsag/Decoder/Lower/Frequency";
    private const string PathPocsagDecoderFrequencyMiddleObsolete = "/Configuration/Settings/Pocsag/Decoder/FrequencyMiddle";
    private const string PathPocsagDecoderMiddleFrequencyObsolete = "/Configuration/Settings/Pocsag/Decoder/Middle/Frequency";
    private const string PathPocsagDecoderFrequencyUpperObsolete = "/Configuration/Settings/Pocsag/Decoder/FrequencyUpper";
    private const string PathPocsagDecoderUpperFrequencyObsolete = "/Configuration/Settings/Pocsag/Decoder/Upper/Frequency";
    private const string PathPocsagDecoderClockTuningLowerObsolete = "/Configuration/Settings/Pocsag/Decoder/ClockTuningLower";
    private const string PathPocsagDecoderLowerClockTuningCPUObsolete = "/Configuration/Settings/Pocsag/Decoder/Lower/ClockTuning/CPU";
    private const string PathPocsagDecoderClockTuningMiddleObsolete = "/Configuration/Settings/Pocsag/Decoder/ClockTuningMiddle";
    private const string PathPocsagDecoderMiddleClockTuningCPUObsolete = "/Configuration/Settings/Pocsag/Decoder/Middle/ClockTuning/CPU";
    private const string PathPocsagDecoderClockTuningUpperObsolete = "/Configuration/Settings/Pocsag/Decoder/ClockTuningUpper";
    private const string PathPocsagDecoderUpperClockTuningCPUObsolete = "/Configuration/Settings/Pocsag/Decoder/Upper/ClockTuning/CPU";
    private const string PathPocsagDecoderSubprintClockTuningLowerObsolete = "/Configuration/Settings/Pocsag/Decoder/Subprint/ClockTuningLower";
    private const string PathPocsagDecoderLowerClockTuningTTSObsolete = "/Configuration/Settings/Pocsag/Decoder/Lower/ClockTuning/TTS";
    private const string PathPocsagDecoderSubprintClockTuningMiddleObsolete = "/Configuration/Settings/Pocsag/Decoder/Subprint/ClockTuningMiddle";
    private const string PathPocsagDecoderMiddleClockTuningTTSObsolete = "/Configuration/Settings/Pocsag/Decoder/Middle/ClockTuning/TTS";
    private const string PathPocsagDecoderSubprintClockTuningUpperObsolete = "/Configuration/Settings/Pocsag/Decoder/Subprint/ClockTuningUpper";
    private const string PathPocsagDecoderUpperClockTuningTTSObsolete = "/Configuration/Settings/Pocsag/Decoder/Upper/ClockTuning/TTS";
    /// <summary>
    /// For versions below 2.1, MoveValues turns Set{0} into a (\d+) capture group. Each numbered
    /// network set found is moved to the same number in the target template; for example,
    /// Network/Set3/ClockTuning becomes Network/Set3/ClockTuning/CPU.
    /// </summary>
    private const string PathPocsagNetworkSetXClockTuningObsolete = "/Configuration/Settings/Pocsag/Network/Set{0}/ClockTuning";
    private const string PathPocsagNetworkSetXSubprintClockTuningObsolete = "/Configuration/Settings/Pocsag/Network/Set{0}/Subprint/ClockTuning";
    private const string PathPocsagNetworkSetXClockTuningCPUObsolete = "/Configuration/Settings/Pocsag/Network/Set{0}/ClockTuning/CPU";
    private const string PathPocsagNetworkSetXClockTuningTTSObsolete = "/Configuration/Settings/Pocsag/Network/Set{0}/ClockTuning/TTS";
    private const string PathPocsagNetworkTimeoutObsolete = "/Configuration/Settings/Pocsag/NetworkTimeout";

    private const string PathExternalsOutputModeObsolete = "/Configuration/Settings/Externals/Output/Mode";

    private const string PathBundleSetXMonitoringObsolte = "/Configuration/Settings/Bundle/Set{0}/Monitoring";
    private const string PathIDEAOrganisationCodeObsolete = "/Configuration/Settings/IDEA/OrganisationCode";
    private const string PathIDEAKeysOAPSetXObsolete = "/Configuration/Settings/IDEA/Keys/OAP/Set{0}";
    private const string PathIDEAKeysMessageSetXObsolete = "/Configuration/Settings/IDEA/Keys/Message/Set{0}";
    private const string PathIDEATogglePairXObsolete = "/Configuration/Settings/IDEA/Toggle/Pair{0}";

    /// <summary>
    /// The Path constants name single value nodes. Those containing {0}, {1} or {2} are format
    /// strings, filled through string.Format, BuildPath or the params overloads of the getters. For
    /// example, PathBundleSetXName with 4 gives /Configuration/Settings/Bundle/Set4/Name.
    /// </summary>
    public const string PathHeaderType = "/Configuration/Header/Type";
    public const string PathHeaderVersion = "/Configuration/Header/Version";
    public const string PathHeaderInfoFileNumber = "/Configuration/Header/Info/FileNumber";
    public const string PathHeaderInfoCustomer = "/Configuration/Header/Info/Customer";
    public const string PathHeaderInfoUserDefined = "/Configuration/Header/Info/UserDefined";
    public const string PathHeaderInfoLastModified = "/Configuration/Header/Info/LastModified";
    public const string PathHeaderInfoCreatorName = "/Configuration/Header/Info/Creator/Name";
    public const string PathHeaderInfoCreatorVersion = "/Configuration/Header/Info/Creator/Version";
    public const string PathSystemSerialnumber = "/Configuration/System/Serialnumber";
    public const string PathSystemSimCard = "/Configuration/System/SimCard";
    public const string PathSystemFirmwareVersion = "/Configuration/System/FirmwareVersion";
    public const string PathSystemFirmwareBuildId = "/Configuration/System/FirmwareBuildId";
    public const string PathSystemComLibraryVersion = "/Configuration/System/ComLibrary/Version";
    public const string PathSystemApplicationName = "/Configuration/System/Application/Name";
    public const string PathSystemApplicationVersion = "/Configuration/System/Application/Version";
    public const string PathSystemLastModified = "/Configuration/System/LastModified";
    /// <summary>
    /// {0:X4} formats the block id as at least four uppercase hexadecimal digits, so id 0x1A
    /// becomes Block001A. The DirectoryCapability getter parses the id back from the last four
    /// characters of each matching path.
    /// </summary>
    public const string PathCapabilitiesDirectoryEntry = "/Configuration/Capabilities/Directory/Block{0:X4}";
    public const string PathCapabilitiesSCIReadLength = "/Configuration/Capabilities/SCI/ReadLength";
    public const string PathCapabilitiesSCIWriteLength = "/Configuration/Capabilities/SCI/WriteLength";
    public const string PathCapabilitiesSCICommandsMMI = "/Configuration/Capabilities/SCI/Commands/MMI";
    public const string PathCapabilitiesSCICommandsTTS = "/Configuration/Capabilities/SCI/Commands/TTS";
    public const string PathCapabilitiesSCICommandsNVMExtended = "/Configuration/Capabilities/SCI/Commands/NVMExtended";
    public const string PathCapabilitiesSCICommandsSW09 = "/Configuration/Capabilities/SCI/Commands/SW09";
    public const string PathCapabilitiesSCICommandsPayload = "/Configuration/Capabilities/SCI/Commands/Payload";
    public const string PathCapabilitiesSCICommandsFeatureFlag = "/Configuration/Capabilities/SCI/Commands/FeatureFlag";
    public const string PathCapabilitiesSCICommandsAdpcmAudio = "/Configuration/Capabilities/SCI/Commands/AdpcmAudio";
    public const string PathCapabilitiesSCICommandsLockkey = "/Configuration/Capabilities/SCI/Commands/Lockkey";
    public const string PathCapabilitiesSCICommandsLockkeyCra = "/Configuration/Capabilities/SCI/Commands/LockkeyCra";
    public const string PathCapabilitiesSCICommandsLOGExtended = "/Configuration/Capabilities/SCI/Commands/LOGExtended";
    public const string PathCapabilitiesProfileSetNameLength = "/Configuration/Capabilities/Profile/Set/Name/Length";
    public const string PathCapabilitiesProfileChargerNameLength = "/Configuration/Capabilities/Profile/Charger/Name/Length";
    public const string PathCapabilitiesProfileChargerMasks = "/Configuration/Capabilities/Profile/Charger/Masks";
    public const string PathCapabilitiesProfileExtendedNameLength = "/Configuration/Capabilities/Profile/Extended/Name/Length";
    public const string PathCapabilitiesTextFixtextDynamic = "/Configuration/Capabilities/Text/Fixtext/Dynamic";
    public const string PathCapabilitiesMMIAlarmSupported = "/Configuration/Capabilities/MMI/Alarm/Supported";
    public const string PathCapabilitiesMMIMenuTreeMaximumDepth = "/Configuration/Capabilities/MMI/Menu/Tree/MaximumDepth";
    public const string PathCapabilitiesMMIMenuTreeSupported = "/Configuration/Capabilities/MMI/Menu/Tree/Supported";
    public const string PathCapabilitiesMMIMenuTreeContainer = "/Configuration/Capabilities/MMI/Menu/Tree/Container";
    public const string PathCapabilitiesMMIStartupPictureSizeX = "/Configuration/Capabilities/MMI/Startup/Picture/Size/X";
    public const string PathCapabilitiesMMIStartupPictureSizeY = "/Configuration/Capabilities/MMI/Startup/Picture/Size/Y";
    public const string PathCapabilitiesMMIStartupPictureScaleX = "/Configuration/Capabilities/MMI/Startup/Picture/Scale/X";
    public const string PathCapabilitiesMMIStartupPictureScaleY = "/Configuration/Capabilities/MMI/Startup/Picture/Scale/Y";
    public const string PathCapabilitiesMMIStartupPictureSupported = "/Configuration/Capabilities/MMI/Startup/Picture/Supported";
    public const string PathCapabilitiesMMIMessageFontsizeSupported = "/Configuration/Capabilities/MMI/Message/Fontsize/Supported";
    public const string PathCapabilitiesMMIMessageReminderCustomIntervalStep = "/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step";
    public const string PathCapabilitiesLanguageSupported = "/Configuration/Capabilities/Language/Supported";
    public const string PathCapabilitiesLanguageAvailableProtected = "/Configuration/Capabilities/Language/Available/Protected";
    public const string PathCapabilitiesFeedbackPayloadSupported = "/Configuration/Capabilities/Feedback/Payload/Supported";
    public const string PathCapabilitiesFrequencyType = "/Configuration/Capabilities/Frequency/Type";
    public const string PathCapabilitiesFeatureFlagSupported = "/Configuration/Capabilities/FeatureFlag/Supported";
    public const string PathCapabilitiesGuardModeXDisabledMenu = "/Configuration/Capabilities/Guard/Mode{0}/DisabledMenu";
    public const string PathCapabilitiesMelodyLedSupported = "/Configuration/Capabilities/Melody/Led/Supported";
    public const string PathCapabilitiesMelodyFormat = "/Configuration/Capabilities/Melody/Format";
    public const string PathCapabilitiesBundleFixtextTypeSize = "/Configuration/Capabilities/Bundle/Fixtext/TypeSize";
    public const string PathCapabilitiesRadioNetworkScannerType = "/Configuration/Capabilities/Radio/Network/ScannerType";
    public const string PathCapabilitiesMMIMessageAuthentificationTimeoutMax = "/Configuration/Capabilities/MMI/Message/Authentification/Timeout/Max";
    public const string PathOptionSimCheck = "/Configuration/Options/SimCheck";
    public const string PathOptionResetToDefaultFilterX = "/Configuration/Options/ResetToDefault/Filter{0}";
    public const string PathOptionCryptoProtected = "/Configuration/Options/Crypto/Protected";
    public const string PathOptionCryptoKeysMessageWriteSetX = "/Configuration/Options/Crypto/Keys/Message/WriteSet{0}";
    public const string PathOptionCryptoKeysOAPWriteSetX = "/Configuration/Options/Crypto/Keys/OAP/WriteSet{0}";
    public const string PathBundleSetXType = "/Configuration/Settings/Bundle/Set{0}/Type";
    public const string PathBundleSetXStorage = "/Configuration/Settings/Bundle/Set{0}/Storage";
    public const string PathBundleSetXMelody = "/Configuration/Settings/Bundle/Set{0}/Melody";
    public const string PathBundleSetXPriority = "/Configuration/Settings/Bundle/Set{0}/Priority";
    public const string PathBundleSetXRecording = "/Configuration/Settings/Bundle/Set{0}/Recording";
    public const string PathBundleSetXCryptokey = "/Configuration/Settings/Bundle/Set{0}/Cryptokey";
    public const string PathBundleSetXFixtext = "/Configuration/Settings/Bundle/Set{0}/Fixtext";
    public const string PathBundleSetXName = "/Configuration/Settings/Bundle/Set{0}/Name";
    public const string PathBundleSetXMonitoringEnable = "/Configuration/Settings/Bundle/Set{0}/Monitoring/Enable";
    public const string PathBundleSetXMonitoringFilter = "/Configuration/Settings/Bundle/Set{0}/Monitoring/Filter";
    public const string PathBundleSetXFeedback = "/Configuration/Settings/Bundle/Set{0}/Feedback";
    public const string PathBundleSetXGPIO = "/Configuration/Settings/Bundle/Set{0}/GPIO";
    public const string PathBundleSetXSpeak = "/Configuration/Settings/Bundle/Set{0}/Speak";
    public const string PathBundleSetXMelodyMode = "/Configuration/Settings/Bundle/Set{0}/MelodyMode";
    public const string PathBundleSetXTypeBundle = "/Configuration/Settings/Bundle/Set{0}/TypeBundle";
    public const string PathProfileSetXAvailable = "/Configuration/Settings/Profile/Set{0}/Available";
    public const string PathProfileSetXEnable = "/Configuration/Settings/Profile/Set{0}/Enable";
    public const string PathProfileSetXName = "/Configuration/Settings/Profile/Set{0}/Name";
    public const string PathProfileSetXType = "/Configuration/Settings/Profile/Set{0}/Type";
    public const string PathProfileSetXAlertMode = "/Configuration/Settings/Profile/Set{0}/AlertMode";
    public const string PathProfileSetXBundleX = "/Configuration/Settings/Profile/Set{0}/Bundle{1}";
    public const string PathProfileSetXRICXX = "/Configuration/Settings/Profile/Set{0}/RIC{1}{2}";
    public const string PathProfileSetXNetworkA = "/Configuration/Settings/Profile/Set{0}/NetworkA";
    public const string PathProfileSetXNetworkB = "/Configuration/Settings/Profile/Set{0}/NetworkB";
    public const string PathProfileSetXPriorityScan = "/Configuration/Settings/Profile/Set{0}/PriorityScan";
    public const string PathProfileSetXScheduleWeekdayMonday = "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Monday";
    public const string PathProfileSetXScheduleWeekdayTuesday = "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Tuesday";
    public const string PathProfileSetXScheduleWeekdayWednesday = "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Wednesday";
    public const string PathProfileSetXScheduleWeekdayThursday = "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Thursday";
    public const string PathProfileSetXScheduleWeekdayFriday = "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Friday";
    public const string PathProfileSetXScheduleWeekdaySaturday = "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Saturday";
    public const string PathProfileSetXScheduleWeekdaySunday = "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Sunday";
    public const string PathProfileSetXScheduleTimeHour = "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Hour";
    public const string PathProfileSetXScheduleTimeMinute = "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Minute";
    public const string PathProfileChargerSetXAvailable = "/Configuration/Settings/Profile/Charger/Set{0}/Available";
    public const string PathProfileChargerSetXName = "/Configuration/Settings/Profile/Charger/Set{0}/Name";
    public const string PathProfileChargerSetXBundleX = "/Configuration/Settings/Profile/Charger/Set{0}/Bundle{1}";
    public const string PathProfileChargerSetXRICXX = "/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}";
    public const string PathProfileChargerAvailable = "/Configuration/Settings/Profile/Charger/Available";
    public const string PathProfileChargerName = "/Configuration/Settings/Profile/Charger/Name";
    public const string PathProfileChargerRICXX = "/Configuration/Settings/Profile/Charger/RIC{0}{1}";
    public const string PathProfileExtendedAvailable = "/Configuration/Settings/Profile/Extended/Available";
    public const string PathProfileExtendedEnable = "/Configuration/Settings/Profile/Extended/Enable";
    public const string PathProfileExtendedName = "/Configuration/Settings/Profile/Extended/Name";
    public const string PathProfileExtendedRICXX = "/Configuration/Settings/Profile/Extended/RIC{0}{1}";
    public const string PathProfileSelected = "/Configuration/Settings/Profile/Selected";
    public const string PathRadioBanddistance = "/Configuration/Settings/Radio/Banddistance";
    public const string PathRadioSwitchRange = "/Configuration/Settings/Radio/SwitchRange";
    public const string PathRadioBand = "/Configuration/Settings/Radio/Band";
    public const string PathRadioMessageSuppressionTime = "/Configuration/Settings/Radio/MessageSuppressionTime";
    public const string PathRadioAlternativeMixing = "/Configuration/Settings/Radio/AlternativeMixing";
    public const string PathRadioMaxErrorPerAddressCodeword = "/Configuration/Settings/Radio/MaxErrorPerAddressCodeword";
    public const string PathRadioMaxIncorrectCharacterPerMessage = "/Configuration/Settings/Radio/MaxIncorrectCharacterPerMessage";
    public const string PathRadioEAMode = "/Configuration/Settings/Radio/EA/Mode";
    public const string PathRadioRSSICalibrationUpperdBm = "/Configuration/Settings/Radio/RSSICalibration/Upper/dBm";
    public const string PathRadioRSSICalibrationUppermV = "/Configuration/Settings/Radio/RSSICalibration/Upper/mV";
    public const string PathRadioRSSICalibrationLowerdBm = "/Configuration/Settings/Radio/RSSICalibration/Lower/dBm";
    public const string PathRadioRSSICalibrationLowermV = "/Configuration/Settings/Radio/RSSICalibration/Lower/mV";
    public const string PathRadioRSSICalibrationEnterMode3 = "/Configuration/Settings/Radio/RSSICalibration/EnterMode3";
    public const string PathRadioRSSICalibrationLeaveMode3 = "/Configuration/Settings/Radio/RSSICalibration/LeaveMode3";
    public const string PathRadioRSSICalibrationCount = "/Configuration/Settings/Radio/RSSICalibration/Count";
    public const string PathRadioTemperaturCompensationTemperature = "/Configuration/Settings/Radio/TemperaturCompensation/Temperature";
    public const string PathRadioTemperaturCompensationCorrection = "/Configuration/Settings/Radio/TemperaturCompensation/Correction";
    public const string PathRadioTuningFrequencyAdjustmentClkTuned = "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkTuned";
    public const string PathRadioTuningFrequencyAdjustmentClkNormal = "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkNormal";
    public const string PathRadioTuningPwmCalibration = "/Configuration/Settings/Radio/Tuning/PwmCalibration";
    public const string PathRadioTuningReferenceTuning = "/Configuration/Settings/Radio/Tuning/ReferenceTuning";
    public const string PathRadioTuningLowerHF1Tuning = "/Configuration/Settings/Radio/Tuning/Lower/HF1Tuning";
    public const string PathRadioTuningLowerHF2Tuning = "/Configuration/Settings/Radio/Tuning/Lower/HF2Tuning";
    public const string PathRadioTuningLowerAntennaTuning = "/Configuration/Settings/Radio/Tuning/Lower/AntennaTuning";
    public const string PathRadioTuningLowerPll = "/Configuration/Settings/Radio/Tuning/Lower/Pll";
    public const string PathRadioTuningLowerFrequency = "/Configuration/Settings/Radio/Tuning/Lower/Frequency";
    public const string PathRadioTuningLowerClockTuningCPU = "/Configuration/Settings/Radio/Tuning/Lower/ClockTuning/CPU";
    public const string PathRadioTuningLowerClockTuningTTS = "/Configuration/Settings/Radio/Tuning/Lower/ClockTuning/TTS";
    public const string PathRadioTuningMiddleHF1Tuning = "/Configuration/Settings/Radio/Tuning/Middle/HF1Tuning";
    public const string PathRadioTuningMiddleHF2Tuning = "/Configuration/Settings/Radio/Tuning/Middle/HF2Tuning";
    public const string PathRadioTuningMiddleAntennaTuning = "/Configuration/Settings/Radio/Tuning/Middle/AntennaTuning";
    public const string PathRadioTuningMiddlePll = "/Configuration/Settings/Radio/Tuning/Middle/Pll";
    public const string PathRadioTuningMiddleFrequency = "/Configuration/Settings/Radio/Tuning/Middle/Frequency";
    public const string PathRadioTuningMiddleClockTuningCPU = "/Configuration/Settings/Radio/Tuning/Middle/ClockTuning/CPU";
    public const string PathRadioTuningMiddleClockTuningTTS = "/Configuration/Settings/Radio/Tuning/Middle/ClockTuning/TTS";
    public const string PathRadioTuningUpperHF1Tuning = "/Configuration/Settings/Radio/Tuning/Upper/HF1Tuning";
    public const string PathRadioTuningUpperHF2Tuning = "/Configuration/Settings/Radio/Tuning/Upper/HF2Tuning";
    public const string PathRadioTuningUpperAntennaTuning = "/Configuration/Settings/Radio/Tuning/Upper/AntennaTuning";
    public const string PathRadioTuningUpperPll = "/Configuration/Settings/Radio/Tuning/Upper/Pll";
    public const string PathRadioTuningUpperFrequency = "/Configuration/Settings/Radio/Tuning/Upper/Frequency";
    public const string PathRadioTuningUpperClockTuningCPU = "/Configuration/Settings/Radio/Tuning/Upper/ClockTuning/CPU";
    public const string PathRadioTuningUpperClockTuningTTS = "/Configuration/Settings/Radio/Tuning/Upper/ClockTuning/TTS";
    public const string PathRadioNetworkTimeout = "/Configuration/Settings/Radio/Network/Timeout";
    public const string PathRadioNetworkSetXBaudrate = "/Configuration/Settings/Radio/Network/Set{0}/Baudrate";
    public const string PathRadioNetworkSetXAntennaTuning = "/Configuration/Settings/Radio/Network/Set{0}/AntennaTuning";
    public const string PathRadioNetworkSetXClockTuningCPU = "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU";
    public const string PathRadioNetworkSetXClockTuningTTS = "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/TTS";
    public const string PathRadioNetworkSetXDataInverse = "/Configuration/Settings/Radio/Network/Set{0}/DataInverse";
    public const string PathRadioNetworkSetXEomCharacter = "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter";
    public const string PathRadioNetworkSetXPocsagPlusSeparator = "/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator";
    public const string PathRadioNetworkSetXName = "/Configuration/Settings/Radio/Network/Set{0}/Name";
    public const string PathRadioNetworkSetXPll = "/Configuration/Settings/Radio/Network/Set{0}/Pll";
    public const string PathRadioNetworkSetXFrequency = "/Configuration/Settings/Radio/Network/Set{0}/Frequency";
    public const string PathRadioNetworkSetXCallingScheme = "/Configuration/Settings/Radio/Network/Set{0}/CallingScheme";
    public const string PathPocsagDecoderDataPolarity = "/Configuration/Settings/Pocsag/Decoder/DataPolarity";
    public const string PathPocsagDecoderRxePolarity = "/Configuration/Settings/Pocsag/Decoder/RxePolarity";
    public const string PathPocsagDecoderQuickchargeEnable = "/Configuration/Settings/Pocsag/Decoder/QuickchargeEnable";
    public const string PathPocsagDecoderQuickchargePolarity = "/Configuration/Settings/Pocsag/Decoder/QuickchargePolarity";
    public const string PathPocsagDecoderMultiChannelBehaviour = "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour";
    public const string PathPocsagDecoderMultiChannelNetworkLockTimeout = "/Configuration/Settings/Pocsag/Decoder/MultiChannel/NetworkLockTimeout";
    public const string PathPocsagDecoderRxeOnToPllOnTime = "/Configuration/Settings/Pocsag/Decoder/RxeOnToPllOnTime";
    public const string PathPocsagDecoderHfOnToDecodeTime = "/Configuration/Settings/Pocsag/Decoder/HfOnToDecodeTime";
    public const string PathPocsagDecoderModulation = "/Configuration/Settings/Pocsag/Decoder/Modulation";
    public const string PathPocsagOutputRawData = "/Configuration/Settings/Pocsag/Output/RawData";
    public const string PathPocsagOutputOutOfRange = "/Configuration/Settings/Pocsag/Output/OutOfRange";
    public const string PathPocsagRicRangeEnable = "/Configuration/Settings/Pocsag/RicRange/Enable";
    public const string PathPocsagRicSetXAddress = "/Configuration/Settings/Pocsag/RIC/Set{0}/Address";
    public const string PathPocsagRicSetXEndaddress = "/Configuration/Settings/Pocsag/RIC/Set{0}/Endaddress";
    public const string PathPocsagRicSetXNetwork = "/Configuration/Settings/Pocsag/RIC/Set{0}/Network";
    public const string PathPocsagRicSetXSubaddressXType = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Type";
    public const string PathPocsagRicSetXSubaddressXStorage = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Storage";
    public const string PathPocsagRicSetXSubaddressXMelody = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Melody";
    public const string PathPocsagRicSetXSubaddressXMonitoring = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Monitoring";
    public const string PathPocsagRicSetXSubaddressXPriority = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Priority";
    public const string PathPocsagRicSetXSubaddressXCryptokey = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Cryptokey";
    public const string PathPocsagRicSetXSubaddressXFixtext = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Fixtext";
    public const string PathPocsagRicSetXSubaddressXName = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Name";
    public const string PathPocsagRicSetXSubaddressXLoudOnCharger = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/LoudOnCharger";
    public const string PathPocsagRicSetXSubaddressXLoudOnChargerSetX = "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/LoudOnChargerSet{2}";
    public const string PathPocsagRicSetXSubaddressAType = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Type";
    public const string PathPocsagRicSetXSubaddressAStorage = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Storage";
    public const string PathPocsagRicSetXSubaddressAMelody = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody";
    public const string PathPocsagRicSetXSubaddressAMonitoring = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Monitoring";
    public const string PathPocsagRicSetXSubaddressALoudOnCharger = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnCharger";
    public const string PathPocsagRicSetXSubaddressALoudOnChargerSetX = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnChargerSet{1}";
    public const string PathPocsagRicSetXSubaddressAPriority = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Priority";
    public const string PathPocsagRicSetXSubaddressACryptokey = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Cryptokey";
    public const string PathPocsagRicSetXSubaddressAFixtext = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Fixtext";
    public const string PathPocsagRicSetXSubaddressAName = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Name";
    public const string PathPocsagRicSetXSubaddressBType = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Type";
    public const string PathPocsagRicSetXSubaddressBStorage = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Storage";
    public const string PathPocsagRicSetXSubaddressBMelody = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody";
    public const string PathPocsagRicSetXSubaddressBMonitoring = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Monitoring";
    public const string PathPocsagRicSetXSubaddressBLoudOnCharger = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnCharger";
    public const string PathPocsagRicSetXSubaddressBLoudOnChargerSetX = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnChargerSet{1}";
    public const string PathPocsagRicSetXSubaddressBPriority = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Priority";
    public const string PathPocsagRicSetXSubaddressBCryptokey = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Cryptokey";
    public const string PathPocsagRicSetXSubaddressBFixtext = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Fixtext";
    public const string PathPocsagRicSetXSubaddressBName = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Name";
    public const string PathPocsagRicSetXSubaddressCType = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Type";
    public const string PathPocsagRicSetXSubaddressCStorage = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Storage";
    public const string PathPocsagRicSetXSubaddressCMelody = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody";
    public const string PathPocsagRicSetXSubaddressCMonitoring = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Monitoring";
    public const string PathPocsagRicSetXSubaddressCLoudOnCharger = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnCharger";
    public const string PathPocsagRicSetXSubaddressCLoudOnChargerSetX = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnChargerSet{1}";
    public const string PathPocsagRicSetXSubaddressCPriority = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Priority";
    public const string PathPocsagRicSetXSubaddressCCryptokey = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Cryptokey";
    public const string PathPocsagRicSetXSubaddressCFixtext = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Fixtext";
    public const string PathPocsagRicSetXSubaddressCName = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Name";
    public const string PathPocsagRicSetXSubaddressDType = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Type";
    public const string PathPocsagRicSetXSubaddressDStorage = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Storage";
    public const string PathPocsagRicSetXSubaddressDMelody = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody";
    public const string PathPocsagRicSetXSubaddressDMonitoring = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Monitoring";
    public const string PathPocsagRicSetXSubaddressDLoudOnCharger = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnCharger";
    public const string PathPocsagRicSetXSubaddressDLoudOnChargerSetX = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnChargerSet{1}";
    public const string PathPocsagRicSetXSubaddressDPriority = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Priority";
    public const string PathPocsagRicSetXSubaddressDCryptokey = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Cryptokey";
    public const string PathPocsagRicSetXSubaddressDFixtext = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Fixtext";
    public const string PathPocsagRicSetXSubaddressDName = "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Name";
    public const string PathPocsagChannelSetXBundle = "/Configuration/Settings/Pocsag/Channel/Set{0}/Bundle";
    public const string PathPocsagChannelSetXNetwork = "/Configuration/Settings/Pocsag/Channel/Set{0}/Network";
    public const string PathPocsagChannelSetXSubAddress = "/Configuration/Settings/Pocsag/Channel/Set{0}/Subaddress";
    public const string PathPocsagChannelSetXAddress = "/Configuration/Settings/Pocsag/Channel/Set{0}/Address";
    public const string PathPocsagChannelSetXEndaddress = "/Configuration/Settings/Pocsag/Channel/Set{0}/Endaddress";
    public const string PathPocsagTurboChannelSetXText = "/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text";
    public const string PathPocsagTurboChannelSetXActivation = "/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation";
    public const string PathPocsagTurboV2ChannelSetXText = "/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text";
    public const string PathPocsagTurboV2ChannelSetXActivation = "/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation";
    public const string PathPocsagTextOAPPassword = "/Configuration/Settings/Pocsag/Text/OAPPassword";
    public const string PathPocsagTextOAPStart = "/Configuration/Settings/Pocsag/Text/OAPStart";
    public const string PathTextTransformationSetXMatch = "/Configuration/Settings/Text/Transformation/Set{0}/Match";
    public const string PathTextTransformationSetXReplacement = "/Configuration/Settings/Text/Transformation/Set{0}/Replacement";
    public const string PathTextTransformationSetXEnableSpeech = "/Configuration/Settings/Text/Transformation/Set{0}/Enable/Speech";
    public const string PathTextTransformationSetXEnableMessage = "/Configuration/Settings/Text/Transformation/Set{0}/Enable/Message";
    public const string PathFlexDecoderTimeSynchronisationEnable = "/Configuration/Settings/Flex/Decoder/TimeSynchronisation/Enable";
    public const string PathFlexChannelSetXBundle = "/Configuration/Settings/Flex/Channel/Set{0}/Bundle";
    public const string PathFlexChannelSetXCapcode = "/Configuration/Settings/Flex/Channel/Set{0}/Capcode";
    public const string PathAnalogDecoderMultiChannelBehaviour = "/Configuration/Settings/Analog/Decoder/MultiChannel/Behaviour";
    public const string PathAnalogDecoderCallTermination = "/Configuration/Settings/Analog/Decoder/Call/Termination";
    public const string PathAnalogDecoderCallDuration = "/Configuration/Settings/Analog/Decoder/Call/Duration";
    public const string PathAnalogDecoderCallSquelchTimeout = "/Configuration/Settings/Analog/Decoder/Call/SquelchTimeout";
    public const string PathAnalogDecoderCallSquelchDelayed = "/Configuration/Settings/Analog/Decoder/Call/SquelchDelayed";
    public const string PathAnalogDecoderSquelchLower = "/Configuration/Settings/Analog/Decoder/Squelch/Lower";
    public const string PathAnalogDecoderSquelchUpper = "/Configuration/Settings/Analog/Decoder/Squelch/Upper";
    public const string PathAnalogDecoderChannelSpacing25kHzSquelchLower = "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower";
    public const string PathAnalogDecoderChannelSpacing25kHzSquelchUpper = "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper";
    public const string PathAnalogDecoderChannelSpacing25kHzFilterPassFrequency = "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/FilterPassFrequency";
    public const string PathAnalogDecoderChannelSpacing12kHzSquelchLower = "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower";
    public const string PathAnalogDecoderChannelSpacing12kHzSquelchUpper = "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper";
    public const string PathAnalogDecoderChannelSpacing12kHzFilterPassFrequency = "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/FilterPassFrequency";
    public const string PathAnalogDecoderModulation = "/Configuration/Settings/Analog/Decoder/Modulation";
    public const string PathAnalogDecoderPriorityScanInterval = "/Configuration/Settings/Analog/Decoder/PriorityScanInterval";
    public const string PathAnalogDecoderMessageDelay = "/Configuration/Settings/Analog/Decoder/MessageDelay";
    public const string PathAnalogVolumeCalibration = "/Configuration/Settings/Analog/Volume/Calibration";
    public const string PathAnalogVolumeLevel = "/Configuration/Settings/Analog/Volume/Level";
    public const string PathAnalogVolumeQuickChange = "/Configuration/Settings/Analog/Volume/QuickChange";
    public const string PathAnalogSpeakerEqualizer = "/Configuration/Settings/Analog/Speaker/Equalizer";
    public const string PathAnalogChannelSetXBundle = "/Configuration/Settings/Analog/Channel/Set{0}/Bundle";
    public const string PathAnalogChannelSetXNetwork = "/Configuration/Settings/Analog/Channel/Set{0}/Network";
    public const string PathAnalogChannelSetXSequenceLength = "/Configuration/Settings/Analog/Channel/Set{0}/SequenceLength";
    public const string PathAnalogChannelSetXToneSetXFrequency = "/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Frequency";
    public const string PathAnalogChannelSetXToneSetXIndex = "/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Index";
    public const string PathAnalogCallingSchemeSetXName = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Name";
    public const string PathAnalogCallingSchemeSetXDivider = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider";
    public const string PathAnalogCallingSchemeSetXDecimationRate = "/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate";
    public const string PathAnalogCallingSchemeSetXFilterPassFrequency = "/Configuration/Settings/Analog/CallingScheme/Set{0}/FilterPassFrequency";
    public const string PathAnalogCallingSchemeSetXBlockSize = "/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize";
    public const string PathAnalogCallingSchemeSetXFrequenceTolerance = "/Configuration/Settings/Analog/CallingScheme/Set{0}/FrequenceTolerance";
    public const string PathAnalogCallingSchemeSetXTonesLongLength = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Length";
    public const string PathAnalogCallingSchemeSetXTonesLongMinimal = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Minimal";
    public const string PathAnalogCallingSchemeSetXTonesSetXLength = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length";
    public const string PathAnalogCallingSchemeSetXTonesSetXMinimal = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal";
    public const string PathAnalogCallingSchemeSetXTonesFrequencyX = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}";
    public const string PathAnalogCallingSchemeSetXTonesPause = "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Pause";
    public const string PathAnalogCallingSchemeSetXFftOverlap = "/Configuration/Settings/Analog/CallingScheme/Set{0}/FftOverlap";
    public const string PathTextFixtextSetX = "/Configuration/Settings/Text/Fixtext/Set{0}";
    public const string PathMelodySetXName = "/Configuration/Settings/Melody/Set{0}/Name";
    public const string PathMelodySetXSequence = "/Configuration/Settings/Melody/Set{0}/Sequence";
    public const string PathMelodySetXAudio = "/Configuration/Settings/Melody/Set{0}/Audio";
    public const string PathMelodyMappingToneX = "/Configuration/Settings/Melody/Mapping/Tone{0}";
    public const string PathFeedbackPayloadSetXData = "/Configuration/Settings/Feedback/Payload/Set{0}/Data";
    public const string PathFeedbackPayloadSetXName = "/Configuration/Settings/Feedback/Payload/Set{0}/Name";
    public const string PathFeedbackUnsolicitedName = "/Configuration/Settings/Feedback/Unsolicited/Name";
    public const string PathFeedbackUnsolicitedPayload = "/Configuration/Settings/Feedback/Unsolicited/Payload";
    public const string PathFeedbackUnsolicitedConnectionPrimary = "/Configuration/Settings/Feedback/Unsolicited/Connection/Primary";
    public const string PathFeedbackUnsolicitedConnectionSecondary = "/Configuration/Settings/Feedback/Unsolicited/Connection/Secondary";
    public const string PathFeedbackUnsolicitedAnswerSetX = "/Configuration/Settings/Feedback/Unsolicited/Answer/Set{0}";
    public const string PathFeedbackConnectionSetXName = "/Configuration/Settings/Feedback/Connection/Set{0}/Name";
    public const string PathFeedbackConnectionSetXGPRSAPN = "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/APN";
    public const string PathFeedbackConnectionSetXGPRSUser = "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/User";
    public const string PathFeedbackConnectionSetXGPRSPassword = "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Password";
    public const string PathFeedbackConnectionSetXGPRSHost = "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host";
    public const string PathFeedbackConnectionSetXGPRSPort = "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Port";
    public const string PathFeedbackConnectionSetXGPRSKeywordType = "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/KeywordType";
    public const string PathFeedbackConnectionSetXGPRSKeywordText = "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/KeywordText";
    public const string PathFeedbackConnectionSetXSMSNumber = "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number";
    public const string PathFeedbackConnectionSetXSMSKeywordType = "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/KeywordType";
    public const string PathFeedbackConnectionSetXSMSKeywordText = "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/KeywordText";
    public const string PathConnectionSetXName = "/Configuration/Settings/Connection/Set{0}/Name";
    public const string PathConnectionSetXType = "/Configuration/Settings/Connection/Set{0}/Type";
    public const string PathConnectionSetXGPRSAPN = "/Configuration/Settings/Connection/Set{0}/GPRS/APN";
    public const string PathConnectionSetXGPRSUser = "/Configuration/Settings/Connection/Set{0}/GPRS/User";
    public const string PathConnectionSetXGPRSPassword = "/Configuration/Settings/Connection/Set{0}/GPRS/Password";
    public const string PathConnectionSetXGPRSHost = "/Configuration/Settings/Connection/Set{0}/GPRS/Host";
    public const string PathConnectionSetXGPRSPort = "/Configuration/Settings/Connection/Set{0}/GPRS/Port";
    public const string PathConnectionSetXGPRSKeywordType = "/Configuration/Settings/Connection/Set{0}/GPRS/KeywordType";
    public const string PathConnectionSetXGPRSKeywordText = "/Configuration/Settings/Connection/Set{0}/GPRS/KeywordText";
    public const string PathConnectionSetXSMSNumber = "/Configuration/Settings/Connection/Set{0}/SMS/Number";
    public const string PathConnectionSetXSMSKeywordType = "/Configuration/Settings/Connection/Set{0}/SMS/KeywordType";
    public const string PathConnectionSetXSMSKeywordText = "/Configuration/Settings/Connection/Set{0}/SMS/KeywordText";
    public const string PathConnectionSetXBLEHost = "/Configuration/Settings/Connection/Set{0}/BLE/Host";
    public const string PathConnectionSetXBLEPort = "/Configuration/Settings/Connection/Set{0}/BLE/Port";
    public const string PathFeedbackMessagingConfirmationTimeout = "/Configuration/Settings/Feedback/Messaging/Confirmation/Timeout";
    public const string PathFeedbackMessagingConfirmationSetXText = "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text";
    public const string PathFeedbackMessagingConfirmationSetXTracking = "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Tracking";
    public const string PathFeedbackMessagingMappingRICXX = "/Configuration/Settings/Feedback/Messaging/Mapping/RIC{0}{1}";
    public const string PathFeedbackMessagingSetXConnectionPrimary = "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary";
    public const string PathFeedbackMessagingSetXConnectionSecondary = "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Secondary";
    public const string PathFeedbackMessagingSetXGPRSAPN = "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/APN";
    public const string PathFeedbackMessagingSetXGPRSUser = "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/User";
    public const string PathFeedbackMessagingSetXGPRSPassword = "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Password";
    public const string PathFeedbackMessagingSetXGPRSHost = "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Host";
    public const string PathFeedbackMessagingSetXGPRSPort = "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Port";
    public const string PathFeedbackMessagingSetXGPRSKeywordType = "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/KeywordType";
    public const string PathFeedbackMessagingSetXGPRSKeywordText = "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/KeywordText";
    public const string PathFeedbackMessagingSetXSMSNumber = "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/Number";
    public const string PathFeedbackMessagingSetXSMSKeywordType = "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/KeywordType";
    public const string PathFeedbackMessagingSetXSMSKeywordText = "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/KeywordText";
    public const string PathFeedbackMessagingSetXConfirmationAnswerDefault = "/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/AnswerDefault";
    public const string PathFeedbackMessagingSetXConfirmationAnswerX = "/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}";
    public const string PathFeedbackMessagingSetXAcknowledgeEnable = "/Configuration/Settings/Feedback/Messaging/Set{0}/Acknowledge/Enable";
    public const string PathFeedbackMessagingSetXPayloadAcknowledge = "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Acknowledge";
    public const string PathFeedbackMessagingSetXPayloadConfirmation = "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation";
    public const string PathExternalsGPIOCh0EnableStandardOAP = "/Configuration/Settings/Externals/GPIO/Ch0/EnableStandardOAP";
    public const string PathExternalsGPIOCh1EnableStandardOAP = "/Configuration/Settings/Externals/GPIO/Ch1/EnableStandardOAP";
    public const string PathExternalsGPIOCh2EnableStandardOAP = "/Configuration/Settings/Externals/GPIO/Ch2/EnableStandardOAP";
    public const string PathExternalsGPIOCh3EnableStandardOAP = "/Configuration/Settings/Externals/GPIO/Ch3/EnableStandardOAP";
    public const string PathExternalsGPIOCh4EnableStandardOAP = "/Configuration/Settings/Externals/GPIO/Ch4/EnableStandardOAP";
    public const string PathExternalsGPIOCh5EnableStandardOAP = "/Configuration/Settings/Externals/GPIO/Ch5/EnableStandardOAP";
    public const string PathExternalsGPIOCh6EnableStandardOAP = "/Configuration/Settings/Externals/GPIO/Ch6/EnableStandardOAP";
    public const string PathExternalsGPIOCh0EnableEncryptedOAP = "/Configuration/Settings/Externals/GPIO/Ch0/EnableEncryptedOAP";
    public const string PathExternalsGPIOCh1EnableEncryptedOAP = "/Configuration/Settings/Externals/GPIO/Ch1/EnableEncryptedOAP";
    public const string PathExternalsGPIOCh2EnableEncryptedOAP = "/Configuration/Settings/Externals/GPIO/Ch2/EnableEncryptedOAP";
    public const string PathExternalsGPIOCh3EnableEncryptedOAP = "/Configuration/Settings/Externals/GPIO/Ch3/EnableEncryptedOAP";
    public const string PathExternalsGPIOCh4EnableEncryptedOAP = "/Configuration/Settings/Externals/GPIO/Ch4/EnableEncryptedOAP";
    public const string PathExternalsGPIOCh5EnableEncryptedOAP = "/Configuration/Settings/Externals/GPIO/Ch5/EnableEncryptedOAP";
    public const string PathExternalsGPIOCh6EnableEncryptedOAP = "/Configuration/Settings/Externals/GPIO/Ch6/EnableEncryptedOAP";
    public const string PathExternalsGPIOCh0Default = "/Configuration/Settings/Externals/GPIO/Ch0/Default";
    public const string PathExternalsGPIOCh1Default = "/Configuration/Settings/Externals/GPIO/Ch1/Default";
    public const string PathExternalsGPIOCh2Default = "/Configuration/Settings/Externals/GPIO/Ch2/Default";
    public const string PathExternalsGPIOCh3Default = "/Configuration/Settings/Externals/GPIO/Ch3/Default";
    public const string PathExternalsGPIOCh4Default = "/Configuration/Settings/Externals/GPIO/Ch4/Default";
    public const string PathExternalsGPIOCh5Default = "/Configuration/Settings/Externals/GPIO/Ch5/Default";
    public const string PathExternalsGPIOCh6Default = "/Configuration/Settings/Externals/GPIO/Ch6/Default";
    public const string PathExternalsGPIOStandardPulseDuration = "/Configuration/Settings/Externals/GPIO/StandardPulseDuration";
    public const string PathExternalsGPIOSetXTriggerType = "/Configuration/Settings/Externals/GPIO/Set{0}/Trigger/Type";
    public const string PathExternalsGPIOSetXTriggerFilterText = "/Configuration/Settings/Externals/GPIO/Set{0}/Trigger/Filter/Text";
    public const string PathExternalsGPIOSetXOutputChannel = "/Configuration/Settings/Externals/GPIO/Set{0}/Output/Channel";
    public const string PathExternalsGPIOSetXOutputPulseDurationHigh = "/Configuration/Settings/Externals/GPIO/Set{0}/Output/Pulse/Duration/High";
    public const string PathExternalsGPIOSetXOutputPulseDurationLow = "/Configuration/Settings/Externals/GPIO/Set{0}/Output/Pulse/Duration/Low";
    public const string PathExternalsGPIOSetXOutputPulseCycles = "/Configuration/Settings/Externals/GPIO/Set{0}/Output/Pulse/Cycles";
    public const string PathExternalsLedDisplayMode = "/Configuration/Settings/Externals/LedDisplay/Mode";
    public const string PathExternalsMonitoringMode = "/Configuration/Settings/Externals/Monitoring/Mode";
    public const string PathExternalsMonitoringOutputClearTimeout = "/Configuration/Settings/Externals/Monitoring/Output/ClearTimeout";
    public const string PathExternalsMonitoringFilterSetXText = "/Configuration/Settings/Externals/Monitoring/Filter/Set{0}/Text";
    public const string PathGPSStartupDelay = "/Configuration/Settings/GPS/StartupDelay";
    public const string PathGPSPositioningEnable = "/Configuration/Settings/GPS/Positioning/Enable";
    public const string PathGPSPositioningWakeupInterval = "/Configuration/Settings/GPS/Positioning/WakeupInterval";
    public const string PathGPSPositioningMaximalSearchTime = "/Configuration/Settings/GPS/Positioning/MaximalSearchTime";
    public const string PathGPSPositioningMinimalFixDuration = "/Configuration/Settings/GPS/Positioning/MinimalFixDuration";
    public const string PathGPSPositioningInhouseSearchTimeout = "/Configuration/Settings/GPS/Positioning/InhouseSearchTimeout";
    public const string PathGPSPositioningAccuracy = "/Configuration/Settings/GPS/Positioning/Accuracy";
    public const string PathGPSPositioningOptimizeLevel = "/Configuration/Settings/GPS/Positioning/OptimizeLevel";
    public const string PathGPSTimeSynchronisationEnable = "/Configuration/Settings/GPS/TimeSynchronisation/Enable";
    public const string PathGPSAGPSEnable = "/Configuration/Settings/GPS/AGPS/Enable";
    public const string PathGPSAGPSPositioningWakeupInterval = "/Configuration/Settings/GPS/AGPS/Positioning/WakeupInterval";
    public const string PathGPSAGPSPositioningMaximalSearchTime = "/Configuration/Settings/GPS/AGPS/Positioning/MaximalSearchTime";
    public const string PathGPSAGPSPositioningMinimalFixDuration = "/Configuration/Settings/GPS/AGPS/Positioning/MinimalFixDuration";
    public const string PathGPSAGPSPositioningInhouseSearchTimeout = "/Configuration/Settings/GPS/AGPS/Positioning/InhouseSearchTimeout";
    public const string PathGPSAGPSPositioningAccuracyPositional = "/Configuration/Settings/GPS/AGPS/Positioning/Accuracy/Positional";
    public const string PathGPSAGPSOnDemandEnable = "/Configuration/Settings/GPS/AGPS/OnDemand/Enable";
    public const string PathGPSAGPSOnDemandConnectionPrimary = "/Configuration/Settings/GPS/AGPS/OnDemand/Connection/Primary";
    public const string PathGPSAGPSOnDemandConnectionSecondary = "/Configuration/Settings/GPS/AGPS/OnDemand/Connection/Secondary";
    public const string PathGPSTrackingEnable = "/Configuration/Settings/GPS/Tracking/Enable";
    public const string PathGPSTrackingConnectionPrimary = "/Configuration/Settings/GPS/Tracking/Connection/Primary";
    public const string PathGPSTrackingPayload = "/Configuration/Settings/GPS/Tracking/Payload";
    public const string PathGPSTrackingInterval = "/Configuration/Settings/GPS/Tracking/Interval";
    public const string PathGPSGeofencingEnable = "/Configuration/Settings/GPS/Geofencing/Enable";
    public const string PathGPSGeofencingConnectionPrimary = "/Configuration/Settings/GPS/Geofencing/Connection/Primary";
    public const string PathGPSGeofencingConnectionSecondary = "/Configuration/Settings/GPS/Geofencing/Connection/Secondary";
    public const string PathGPSGeofencingPayload = "/Configuration/Settings/GPS/Geofencing/Payload";
    public const string PathGPSGeofencingSouthWestEdgeLatitude = "/Configuration/Settings/GPS/Geofencing/SouthWestEdge/Latitude";
    public const string PathGPSGeofencingSouthWestEdgeLongitude = "/Configuration/Settings/GPS/Geofencing/SouthWestEdge/Longitude";
    public const string PathGPSGeofencingExtendLatitude = "/Configuration/Settings/GPS/Geofencing/Extend/Latitude";
    public const string PathGPSGeofencingExtendLongitude = "/Configuration/Settings/GPS/Geofencing/Extend/Longitude";
    public const string PathIHOPocsagBeaconEnable = "/Configuration/Settings/IHO/PocsagBeacon/Enable";
    public const string PathIHOiBeaconEnable = "/Configuration/Settings/IHO/iBeacon/Enable";
    public const string PathIHOiBeaconProximityUUID = "/Configuration/Settings/IHO/iBeacon/Proximity/UUID";
    public const string PathIHOTimeout = "/Configuration/Settings/IHO/Timeout";
    public const string PathGSMEnable = "/Configuration/Settings/GSM/Enable";
    public const string PathGSMPin = "/Configuration/Settings/GSM/Pin";
    public const string PathGSMShutdownTimeout = "/Configuration/Settings/GSM/ShutdownTimeout";
    public const string PathGSMTimeSynchronisationEnable = "/Configuration/Settings/GSM/TimeSynchronisation/Enable";
    public const string PathGSMGPRSAPN = "/Configuration/Settings/GSM/GPRS/APN";
    public const string PathGSMGPRSUser = "/Configuration/Settings/GSM/GPRS/User";
    public const string PathGSMGPRSPassword = "/Configuration/Settings/GSM/GPRS/Password";
    public const string PathGSMMessageReceptionEnable = "/Configuration/Settings/GSM/MessageReception/Enable";
    public const string PathGSMMessageReceptionType = "/Configuration/Settings/GSM/MessageReception/Type";
    public const string PathGSMMessageReceptionConnectionPrimary = "/Configuration/Settings/GSM/MessageReception/Connection/Primary";
    public const string PathGSMMessageReceptionConnectionSecondary = "/Configuration/Settings/GSM/MessageReception/Connection/Secondary";
    public const string PathGSMMessageReceptionPayload = "/Configuration/Settings/GSM/MessageReception/Payload";
    public const string PathGSMMessageReceptionOutputRawData = "/Configuration/Settings/GSM/MessageReception/Output/RawData";
    public const string PathGSMMessageReceptionRSSIThresholdEnable = "/Configuration/Settings/GSM/MessageReception/RSSIThreshold/Enable";
    public const string PathGSMMessageReceptionRSSIThresholddBm = "/Configuration/Settings/GSM/MessageReception/RSSIThreshold/dBm";
    public const string PathGSMNetworkSetXName = "/Configuration/Settings/GSM/Network/Set{0}/Name";
    public const string PathGSMNetworkSetXPocsagPlusSeparator = "/Configuration/Settings/GSM/Network/Set{0}/PocsagPlusSeparator";
    public const string PathGSMNetworkSetXCallerRestriction = "/Configuration/Settings/GSM/Network/Set{0}/Caller/Restriction";
    public const string PathGSMNetworkSetXCallerNumberX = "/Configuration/Settings/GSM/Network/Set{0}/Caller/Number{1}";
    public const string PathGSMChannelSetXBundle = "/Configuration/Settings/GSM/Channel/Set{0}/Bundle";
    public const string PathGSMChannelSetXNetwork = "/Configuration/Settings/GSM/Channel/Set{0}/Network";
    public const string PathGSMChannelSetXIdentifier = "/Configuration/Settings/GSM/Channel/Set{0}/Identifier";
    public const string PathRemoteConfigurationEnable = "/Configuration/Settings/RemoteConfiguration/Enable";
    public const string PathRemoteConfigurationConnectionPrimary = "/Configuration/Settings/RemoteConfiguration/Connection/Primary";
    public const string PathRemoteConfigurationConnectionSecondary = "/Configuration/Settings/RemoteConfiguration/Connection/Secondary";
    public const string PathTerminalReplacementEnable = "/Configuration/Settings/TerminalReplacement/Enable";
    public const string PathTerminalReplacementConnectionPrimary = "/Configuration/Settings/TerminalReplacement/Connection/Primary";
    public const string PathTerminalReplacementConnectionSecondary = "/Configuration/Settings/TerminalReplacement/Connection/Secondary";
    public const string PathFeedbackPowerStateEnableLowBattery = "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery";
    public const string PathFeedbackPowerStateEnablePowerUp = "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp";
    public const string PathFeedbackPowerStateEnablePowerDown = "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown";
    public const string PathFeedbackPowerStateEnableGpsOn = "/Configuration/Settings/Feedback/PowerState/Enable/GpsOn";
    public const string PathFeedbackPowerStateEnableGpsOff = "/Configuration/Settings/Feedback/PowerState/Enable/GpsOff";
    public const string PathFeedbackPowerStateEnableCradle = "/Configuration/Settings/Feedback/PowerState/Enable/Cradle";
    public const string PathFeedbackPowerStateConnectionSelected = "/Configuration/Settings/Feedback/PowerState/Connection/Selected";
    public const string PathFeedbackPowerStatePayload = "/Configuration/Settings/Feedback/PowerState/Payload";
    public const string PathFeedbackPowerStateConnectionPrimary = "/Configuration/Settings/Feedback/PowerState/Connection/Primary";
    public const string PathFeedbackPowerStateConnectionSecondary = "/Configuration/Settings/Feedback/PowerState/Connection/Secondary";
    public const string PathFeedbackDseStateEnable = "/Configuration/Settings/Feedback/DseState/Enable";
    public const string PathFeedbackDseStateConnectionPrimary = "/Configuration/Settings/Feedback/DseState/Connection/Primary";
    public const string PathFeedbackDseStateConnectionSecondary = "/Configuration/Settings/Feedback/DseState/Connection/Secondary";
    public const string PathFeedbackDseStatePayload = "/Configuration/Settings/Feedback/DseState/Payload";
    public const string PathFeedbackRemoteTrackingEnable = "/Configuration/Settings/Feedback/RemoteTracking/Enable";
    public const string PathFeedbackRemoteTrackingInterval = "/Configuration/Settings/Feedback/RemoteTracking/Interval";
    public const string PathFeedbackRemoteTrackingConnectionSelected = "/Configuration/Settings/Feedback/RemoteTracking/Connection/Selected";
    public const string PathFeedbackRemoteTrackingConnectionPrimary = "/Configuration/Settings/Feedback/RemoteTracking/Connection/Primary";
    public const string PathFeedbackRemoteTrackingConnectionSecondary = "/Configuration/Settings/Feedback/RemoteTracking/Connection/Secondary";
    public const string PathFeedbackRemoteTrackingPayload = "/Configuration/Settings/Feedback/RemoteTracking/Payload";
    public const string PathFeedbackRemoteQueryConnectionSelected = "/Configuration/Settings/Feedback/RemoteQuery/Connection/Selected";
    public const string PathFeedbackRemoteQueryConnectionPrimary = "/Configuration/Settings/Feedback/RemoteQuery/Connection/Primary";
    public const string PathFeedbackRemoteQueryConnectionSecondary = "/Configuration/Settings/Feedback/RemoteQuery/Connection/Secondary";
    public const string PathFeedbackRemoteQueryPayload = "/Configuration/Settings/Feedback/RemoteQuery/Payload";
    public const string PathFeedbackProfileEnable = "/Configuration/Settings/Feedback/Profile/Enable";
    public const string PathFeedbackProfileConnectionPrimary = "/Configuration/Settings/Feedback/Profile/Connection/Primary";
    public const string PathFeedbackProfileConnectionSecondary = "/Configuration/Settings/Feedback/Profile/Connection/Secondary";
    public const string PathFeedbackProfilePayload = "/Configuration/Settings/Feedback/Profile/Payload";
    public const string PathFeedbackDisposabilityEnable = "/Configuration/Settings/Feedback/Disposability/Enable";
    public const string PathFeedbackDisposabilityConnectionPrimary = "/Configuration/Settings/Feedback/Disposability/Connection/Primary";
    public const string PathFeedbackDisposabilityConnectionSecondary = "/Configuration/Settings/Feedback/Disposability/Connection/Secondary";
    public const string PathFeedbackDisposabilityPayload = "/Configuration/Settings/Feedback/Disposability/Payload";
    public const string PathBLEEnable = "/Configuration/Settings/BLE/Enable";
    public const string PathBLEMessageReceptionPocsagPlusSeparator = "/Configuration/Settings/BLE/MessageReception/PocsagPlusSeparator";
    public const string PathBLEScannerDutyCycle = "/Configuration/Settings/BLE/Scanner/DutyCycle";
    public const string PathBLETestFrequencySyncIndex = "/Configuration/Settings/BLE/Test/Frequency/Sync/Index";
    public const string PathBLETestFrequencySyncTuning = "/Configuration/Settings/BLE/Test/Frequency/Sync/Tuning";
    public const string PathBLETestFrequencySyncDamping = "/Configuration/Settings/BLE/Test/Frequency/Sync/Damping";
    public const string PathBLETestFrequencyLowerIndex = "/Configuration/Settings/BLE/Test/Frequency/Lower/Index";
    public const string PathBLETestFrequencyLowerTuning = "/Configuration/Settings/BLE/Test/Frequency/Lower/Tuning";
    public const string PathBLETestFrequencyLowerDamping = "/Configuration/Settings/BLE/Test/Frequency/Lower/Damping";
    public const string PathBLETestFrequencyMiddleIndex = "/Configuration/Settings/BLE/Test/Frequency/Middle/Index";
    public const string PathBLETestFrequencyMiddleTuning = "/Configuration/Settings/BLE/Test/Frequency/Middle/Tuning";
    public const string PathBLETestFrequencyMiddleDamping = "/Configuration/Settings/BLE/Test/Frequency/Middle/Damping";
    public const string PathBLETestFrequencyUpperIndex = "/Configuration/Settings/BLE/Test/Frequency/Upper/Index";
    public const string PathBLETestFrequencyUpperTuning = "/Configuration/Settings/BLE/Test/Frequency/Upper/Tuning";
    public const string PathBLETestFrequencyUpperDamping = "/Configuration/Settings/BLE/Test/Frequency/Upper/Damping";
    public const string PathBLEChannelSetXBundle = "/Configuration/Settings/BLE/Channel/Set{0}/Bundle";
    public const string PathBLEChannelSetXIdentifier = "/Configuration/Settings/BLE/Channel/Set{0}/Identifier";
    public const string PathBLECustomizationStartup = "/Configuration/Settings/BLE/Customization/Startup";
    public const string PathBLECustomizationOperation = "/Configuration/Settings/BLE/Customization/Operation";
    public const string PathBLECustomizationDisplay = "/Configuration/Settings/BLE/Customization/Display";
    public const string PathBLECustomizationMelodyAssignment = "/Configuration/Settings/BLE/Customization/Melody/Assignment";
    public const string PathBLECustomizationMelodyDefinition = "/Configuration/Settings/BLE/Customization/Melody/Definition";
    public const string PathGuardEnable = "/Configuration/Settings/Guard/Enable";
    public const string PathGuardMode = "/Configuration/Settings/Guard/Mode";
    public const string PathGuardRestrictPowerOff = "/Configuration/Settings/Guard/RestrictPowerOff";
    public const string PathGuardContinuousPostPositioning = "/Configuration/Settings/Guard/ContinuousPostPositioning";
    public const string PathGuardConnectionPrimary = "/Configuration/Settings/Guard/Connection/Primary";
    public const string PathGuardConnectionSecondary = "/Configuration/Settings/Guard/Connection/Secondary";
    public const string PathGuardPayloadInitial = "/Configuration/Settings/Guard/Payload/Initial";
    public const string PathGuardPayloadSubsequent = "/Configuration/Settings/Guard/Payload/Subsequent";
    public const string PathGuardFunctionTestEnable = "/Configuration/Settings/Guard/FunctionTest/Enable";
    public const string PathGuardFunctionTestAfterCharger = "/Configuration/Settings/Guard/FunctionTest/AfterCharger";
    public const string PathGuardFunctionTestInterval = "/Configuration/Settings/Guard/FunctionTest/Interval";
    public const string PathGuardStatePayload = "/Configuration/Settings/Guard/State/Payload";
    public const string PathGuardStateInterval = "/Configuration/Settings/Guard/State/Interval";
    public const string PathGuardAccidentDetectionEnable = "/Configuration/Settings/Guard/AccidentDetection/Enable";
    public const string PathGuardAccidentDetectionPostPositioning = "/Configuration/Settings/Guard/AccidentDetection/PostPositioning";
    public const string PathGuardAccidentDetectionCountdownMode = "/Configuration/Settings/Guard/AccidentDetection/Countdown/Mode";
    public const string PathGuardAccidentDetectionCountdownDuration = "/Configuration/Settings/Guard/AccidentDetection/Countdown/Duration";
    public const string PathGuardAccidentDetectionSirenMode = "/Configuration/Settings/Guard/AccidentDetection/Siren/Mode";
    public const string PathGuardAccidentDetectionSirenDelay = "/Configuration/Settings/Guard/AccidentDetection/Siren/Delay";
    public const string PathGuardAccidentDetectionConnectionSelected = "/Configuration/Settings/Guard/AccidentDetection/Connection/Selected";
    public const string PathGuardAccidentDetectionConnectionPrimary = "/Configuration/Settings/Guard/AccidentDetection/Connection/Primary";
    public const string PathGuardAccidentDetectionConnectionSecondary = "/Configuration/Settings/Guard/AccidentDetection/Connection/Secondary";
    public const string PathGuardAccidentDetectionPayloadSelected = "/Configuration/Settings/Guard/AccidentDetection/Payload/Selected";
    public const string PathGuardAccidentDetectionPayloadInitial = "/Configuration/Settings/Guard/AccidentDetection/Payload/Initial";
    public const string PathGuardAccidentDetectionPayloadSubsequent = "/Configuration/Settings/Guard/AccidentDetection/Payload/Subsequent";
    public const string PathGuardSOSButtonEnable = "/Configuration/Settings/Guard/SOSButton/Enable";
    public const string PathGuardSOSButtonMode = "/Configuration/Settings/Guard/SOSButton/Mode";
    public const string PathGuardSOSButtonPostPositioning = "/Configuration/Settings/Guard/SOSButton/PostPositioning";
    public const string PathGuardSOSButtonCountdownMode = "/Configuration/Settings/Guard/SOSButton/Countdown/Mode";
    public const string PathGuardSOSButtonCountdownDuration = "/Configuration/Settings/Guard/SOSButton/Countdown/Duration";
    public const string PathGuardSOSButtonSirenMode = "/Configuration/Settings/Guard/SOSButton/Siren/Mode";
    public const string PathGuardSOSButtonSirenDelay = "/Configuration/Settings/Guard/SOSButton/Siren/Delay";
    public const string PathGuardSOSButtonConnectionSelected = "/Configuration/Settings/Guard/SOSButton/Connection/Selected";
    public const string PathGuardSOSButtonConnectionPrimary = "/Configuration/Settings/Guard/SOSButton/Connection/Primary";
    public const string PathGuardSOSButtonConnectionSecondary = "/Configuration/Settings/Guard/SOSButton/Connection/Secondary";
    public const string PathGuardSOSButtonPayloadSelected = "/Configuration/Settings/Guard/SOSButton/Payload/Selected";
    public const string PathGuardSOSButtonPayloadInitial = "/Configuration/Settings/Guard/SOSButton/Payload/Initial";
    public const string PathGuardSOSButtonPayloadSubsequent = "/Configuration/Settings/Guard/SOSButton/Payload/Subsequent";
    /// <summary>
    /// This path ends in a slash. Used as a Search pattern, it matches every value path below
    /// DeadmanDetection but not a value stored on the DeadmanDetection node itself.
    /// </summary>
    public const string PathGuardDeadmanDetectionMask = "/Configuration/Settings/Guard/DeadmanDetection/";
    public const string PathGuardDeadmanDetectionEnable = "/Configuration/Settings/Guard/DeadmanDetection/Enable";
    public const string PathGuardDeadmanDetectionPostPositioning = "/Configuration/Settings/Guard/DeadmanDetection/PostPositioning";
    public const string PathGuardDeadmanDetectionCountdownMode = "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode";
    public const string PathGuardDeadmanDetectionCountdownDuration = "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Duration";
    public const string PathGuardDeadmanDetectionSirenMode = "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode";
    public const string PathGuardDeadmanDetectionSirenDelay = "/Configuration/Settings/Guard/DeadmanDetection/Siren/Delay";
    public const string PathGuardDeadmanDetectionConnectionSelected = "/Configuration/Settings/Guard/DeadmanDetection/Connection/Selected";
    public const string PathGuardDeadmanDetectionConnectionPrimary = "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary";
    public const string PathGuardDeadmanDetectionConnectionSecondary = "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary";
    public const string PathGuardDeadmanDetectionPayloadSelected = "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected";
    public const string PathGuardDeadmanDetectionPayloadInitial = "/Configuration/Settings/Guard/DeadmanDetection/Payload/Initial";
    public const string PathGuardDeadmanDetectionPayloadSubsequent = "/Configuration/Settings/Guard/DeadmanDetection/Payload/Subsequent";
    public const string PathGuardDeadmanDetectionSensitivityOrientation = "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Orientation";
    public const string PathGuardDeadmanDetectionSensitivityDetectOverhead = "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/DetectOverhead";
    public const string PathGuardDeadmanDetectionSensitivityThreshold = "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold";
    public const string PathGuardDeadmanDetectionSensitivityTimeout = "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout";
    public const string PathGuardDeadmanDetectionImmobilityEnable = "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Enable";
    public const string PathGuardDeadmanDetectionImmobilityTimeout = "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Timeout";
    public const string PathGuardLifecheckLocalEnable = "/Configuration/Settings/Guard/Lifecheck/Local/Enable";
    public const string PathGuardLifecheckLocalCountdownMode = "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Mode";
    public const string PathGuardLifecheckLocalCountdownDuration = "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Duration";
    public const string PathGuardLifecheckLocalSirenMode = "/Configuration/Settings/Guard/Lifecheck/Local/Siren/Mode";
    public const string PathGuardLifecheckLocalSirenDelay = "/Configuration/Settings/Guard/Lifecheck/Local/Siren/Delay";
    public const string PathGuardLifecheckLocalConnectionPrimary = "/Configuration/Settings/Guard/Lifecheck/Local/Connection/Primary";
    public const string PathGuardLifecheckLocalConnectionSecondary = "/Configuration/Settings/Guard/Lifecheck/Local/Connection/Secondary";
    public const string PathGuardLifecheckLocalPayloadInitial = "/Configuration/Settings/Guard/Lifecheck/Local/Payload/Initial";
    public const string PathGuardLifecheckLocalPayloadSubsequent = "/Configuration/Settings/Guard/Lifecheck/Local/Payload/Subsequent";
    public const string PathGuardLifecheckRemoteEnable = "/Configuration/Settings/Guard/Lifecheck/Remote/Enable";
    public const string PathGuardLifecheckRemoteCountdownMode = "/Configuration/Settings/Guard/Lifecheck/Remote/Countdown/Mode";
    public const string PathGuardLifecheckRemoteCountdownDuration = "/Configuration/Settings/Guard/Lifecheck/Remote/Countdown/Duration";
    public const string PathGuardLifecheckRemoteSirenMode = "/Configuration/Settings/Guard/Lifecheck/Remote/Siren/Mode";
    public const string PathGuardLifecheckRemoteSirenDelay = "/Configuration/Settings/Guard/Lifecheck/Remote/Siren/Delay";
    public const string PathGuardLifecheckRemoteConnectionPrimary = "/Configuration/Settings/Guard/Lifecheck/Remote/Connection/Primary";
    public const string PathGuardLifecheckRemoteConnectionSecondary = "/Configuration/Settings/Guard/Lifecheck/Remote/Connection/Secondary";
    public const string PathGuardLifecheckRemotePayloadInitial = "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Initial";
    public const string PathGuardLifecheckRemotePayloadSubsequent = "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Subsequent";
    public const string PathGuardLifecheckRemotePayloadSettings = "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Settings";
    public const string PathGuardLifecheckProfileSetXLocal = "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Local";
    public const string PathGuardLifecheckProfileSetXRemote = "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Remote";
    public const string PathGuardLifecheckProfileSetXName = "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Name";
    public const string PathGuardLifecheckProfileSetXInterval = "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Interval";
    public const string PathGuardLifecheckProfileSetXPreAlert = "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/PreAlert";
    public const string PathTTSVoiceSelected = "/Configuration/Settings/TTS/Voice/Selected";
    public const string PathTTSVoiceAvailableIdX = "/Configuration/Settings/TTS/Voice/Available/Id{0}";
    public const string PathTTSVolume = "/Configuration/Settings/TTS/Volume";
    public const string PathTTSPitch = "/Configuration/Settings/TTS/Pitch";
    public const string PathTTSSpeed = "/Configuration/Settings/TTS/Speed";
    public const string PathTTSModeWordByWord = "/Configuration/Settings/TTS/Mode/WordByWord";
    public const string PathTTSModeTimestamp = "/Configuration/Settings/TTS/Mode/Timestamp";
    public const string PathCryptoOrganisationCode = "/Configuration/Settings/Crypto/OrganisationCode";
    public const string PathCryptoPlainTextIdentifier = "/Configuration/Settings/Crypto/PlainText/Identifier";
    public const string PathCryptoKeysOAPSetX = "/Configuration/Settings/Crypto/Keys/OAP/Set{0}";
    public const string PathCryptoKeysMessageSetX = "/Configuration/Settings/Crypto/Keys/Message/Set{0}";
    public const string PathCryptoTogglePairX = "/Configuration/Settings/Crypto/Toggle/Pair{0}";
    public const string PathMMICustomLine = "/Configuration/Settings/MMI/CustomLine";
    public const string PathMMIAlarmMode = "/Configuration/Settings/MMI/Alarm/Mode";
    public const string PathMMIAlarmAvailableModeX = "/Configuration/Settings/MMI/Alarm/Available/Mode{0}";
    public const string PathMMIAlarmRelayMode = "/Configuration/Settings/MMI/Alarm/Relay/Mode";
    public const string PathMMIAlarmRelayDuration = "/Configuration/Settings/MMI/Alarm/Relay/Duration";
    public const string PathMMIBacklightMode = "/Configuration/Settings/MMI/Backlight/Mode";
    public const string PathMMIBacklightTimeout = "/Configuration/Settings/MMI/Backlight/Timeout";
    public const string PathMMIBatteryReminderInterval = "/Configuration/Settings/MMI/Battery/ReminderInterval";
    public const string PathMMIBatterySelectionAvailable = "/Configuration/Settings/MMI/Battery/SelectionAvailable";
    public const string PathMMIFeedbackBeep = "/Configuration/Settings/MMI/Feedback/Beep";
    public const string PathMMIFeedbackClick = "/Configuration/Settings/MMI/Feedback/Click";
    public const string PathMMIFeedbackVibration = "/Configuration/Settings/MMI/Feedback/Vibration";
    public const string PathMMICharsetCode0x23 = "/Configuration/Settings/MMI/Charset/Code0x23";
    public const string PathMMICharsetCode0x24 = "/Configuration/Settings/MMI/Charset/Code0x24";
    public const string PathMMICharsetCode0x40 = "/Configuration/Settings/MMI/Charset/Code0x40";
    public const string PathMMICharsetCode0x5B = "/Configuration/Settings/MMI/Charset/Code0x5B";
    public const string PathMMICharsetCode0x5C = "/Configuration/Settings/MMI/Charset/Code0x5C";
    public const string PathMMICharsetCode0x5D = "/Configuration/Settings/MMI/Charset/Code0x5D";
    public const string PathMMICharsetCode0x5E = "/Configuration/Settings/MMI/Charset/Code0x5E";
    public const string PathMMICharsetCode0x5F = "/Configuration/Settings/MMI/Charset/Code0x5F";
    public const string PathMMICharsetCode0x60 = "/Configuration/Settings/MMI/Charset/Code0x60";
    public const string PathMMICharsetCode0x7B = "/Configuration/Settings/MMI/Charset/Code0x7B";
    public const string PathMMICharsetCode0x7C = "/Configuration/Settings/MMI/Charset/Code0x7C";
    public const string PathMMICharsetCode0x7D = "/Configuration/Settings/MMI/Charset/Code0x7D";
    public const string PathMMICharsetCode0x7E = "/Configuration/Settings/MMI/Charset/Code0x7E";
    public const string PathMMIContrast = "/Configuration/Settings/MMI/Contrast";
    public const string PathMMIOrientation = "/Configuration/Settings/MMI/Orientation";
    public const string PathMMIECOModeEnable = "/Configuration/Settings/MMI/ECOMode/Enable";
    public const string PathMMIECOModeTimeout = "/Configuration/Settings/MMI/ECOMode/Timeout";
    public const string PathMMIKeylockMode = "/Configuration/Settings/MMI/Keylock/Mode";
    public const string PathMMIMenuTimeout = "/Configuration/Settings/MMI/Menu/Timeout";
    public const string PathMMIMenuNavigationTimeout = "/Configuration/Settings/MMI/Menu/NavigationTimeout";
    public const string PathMMIMenuDialogTimeout = "/Configuration/Settings/MMI/Menu/DialogTimeout";
    public const string PathMMIMenuTree = "/Configuration/Settings/MMI/Menu/Tree";
    public const string PathMMIMessageFontsize = "/Configuration/Settings/MMI/Message/Fontsize";
    public const string PathMMIMessageReminderAudio = "/Configuration/Settings/MMI/Message/Reminder/Audio";
    public const string PathMMIMessageReminderInterval = "/Configuration/Settings/MMI/Message/Reminder/Interval";
    public const string PathMMIMessageReminderLight = "/Configuration/Settings/MMI/Message/Reminder/Light";
    public const string PathMMIMessageReminderRepetition = "/Configuration/Settings/MMI/Message/Reminder/Repetition";
    public const string PathMMIMessageReminderFlash = "/Configuration/Settings/MMI/Message/Reminder/Flash";
    public const string PathMMIMessageReminderCustomEnable = "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable";
    public const string PathMMIMessageReminderCustomInterval = "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval";
    public const string PathMMIMessageReminderCustomRepetition = "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition";
    public const string PathMMIMessageSmoothScrolling = "/Configuration/Settings/MMI/Message/SmoothScrolling";
    public const string PathMMIMessageWordWrap = "/Configuration/Settings/MMI/Message/WordWrap";
    public const string PathMMIMessageAuthentificationPin = "/Configuration/Settings/MMI/Message/Authentification/Pin";
    public const string PathMMIMessageAuthentificationFailedAuthCount = "/Configuration/Settings/MMI/Message/Authentification/FailedCounter";
    public const string PathMMIMessageAuthentificationNextAllowedLoginDay = "/Configuration/Settings/MMI/Message/Authentification/NextAllowedLogin/Day";
    public const string PathMMIMessageAuthentificationNextAllowedLoginMonth = "/Configuration/Settings/MMI/Message/Authentification/NextAllowedLogin/Month";
    public const string PathMMIMessageAuthentificationNextAllowedLoginYear = "/Configuration/Settings/MMI/Message/Authentification/NextAllowedLogin/Year";
    public const string PathMMIMessageAuthentificationTimeout = "/Configuration/Settings/MMI/Message/Authentification/Timeout";
    public const string PathMMIMessageFolderSetXText = "/Configuration/Settings/MMI/Message/Folder/Set{0}/Text";
    public const string PathMMIMessageFolderSetXReminderCustomEnable = "/Configuration/Settings/MMI/Message/Folder/Set{0}/Reminder/Enable";
    public const string PathMMIMessageFolderSetXReminderFlash = "/Configuration/Settings/MMI/Message/Folder/Set{0}/Reminder/Flash";
    public const string PathMMIMessageFolderSetXMessageMark = "/Configuration/Settings/MMI/Message/Folder/Set{0}/Message/ReadMark";
    public const string PathMMIMessageFolderSetXMessageLock = "/Configuration/Settings/MMI/Message/Folder/Set{0}/Message/AutoLock";
    public const string PathMMIMessagePreviewTimestamp = "/Configuration/Settings/MMI/Message/Preview/Timestamp";
    public const string PathMMIMessagePreviewFixtext = "/Configuration/Settings/MMI/Message/Preview/Fixtext";
    public const string PathMMIMessageGroupCallCollapseEnable = "/Configuration/Settings/MMI/Message/GroupCallCollapse/Enable";
    public const string PathMMIStartupAuthentificationPin = "/Configuration/Settings/MMI/Startup/Authentification/Pin";
    public const string PathMMIStartupAuthentificationFailedAuthCount = "/Configuration/Settings/MMI/Startup/Authentification/FailedAuthCount";
    public const string PathMMIStartupAuthentificationNextAllowedLoginDay = "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Day";
    public const string PathMMIStartupAuthentificationNextAllowedLoginMonth = "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Month";
    public const string PathMMIStartupAuthentificationNextAllowedLoginYear = "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Year";
    public const string PathMMIOutOfRangeEnable = "/Configuration/Settings/MMI/OutOfRange/Enable";
    public const string PathMMIOutOfRangeAudio = "/Configuration/Settings/MMI/OutOfRange/Audio";
    public const string PathMMIOutOfRangeRepeating = "/Configuration/Settings/MMI/OutOfRange/Repeating";
    public const string PathMMIPagerlockMode = "/Configuration/Settings/MMI/Pagerlock/Mode";
    public const string PathMMIStartupPicture = "/Configuration/Settings/MMI/Startup/Picture";
    public const string PathMMIStartupText = "/Configuration/Settings/MMI/Startup/Text";
    public const string PathMMIVibratorEnable = "/Configuration/Settings/MMI/Vibrator/Enable";
    public const string PathMMIProfileMenuName = "/Configuration/Settings/MMI/Profile/Menu/Name";
    public const string PathMMIProfileBeepEnable = "/Configuration/Settings/MMI/Profile/Beep/Enable";
    public const string PathLanguageSelected = "/Configuration/Settings/Language/Selected";
    public const string PathLanguageAvailableIndexX = "/Configuration/Settings/Language/Available/Index{0}";
    public const string PathAlphaLanguageSelected = "/Configuration/Settings/AlphaLanguage/Selected";
    public const string PathAlphaLanguageAvailable = "/Configuration/Settings/AlphaLanguage/Available";
    public const string PathTimeAlarmclockHour = "/Configuration/Settings/Time/Alarmclock/Hour";
    public const string PathTimeAlarmclockMinute = "/Configuration/Settings/Time/Alarmclock/Minute";
    public const string PathTimeAlarmclockSecond = "/Configuration/Settings/Time/Alarmclock/Second";
    public const string PathTimeAlarmclockEnable = "/Configuration/Settings/Time/Alarmclock/Enable";
    public const string PathTimeConventionClock12Hour = "/Configuration/Settings/Time/Convention/Clock12Hour";
    public const string PathTimeZoneIndex = "/Configuration/Settings/Time/Zone/Index";
    public const string PathTimeZoneMode = "/Configuration/Settings/Time/Zone/Mode";
    public const string PathTimeZoneOffset = "/Configuration/Settings/Time/Zone/Offset";
    public const string PathTimeZoneDSTOffset = "/Configuration/Settings/Time/Zone/DST/Offset";
    public const string PathTimeZoneDSTStartMonth = "/Configuration/Settings/Time/Zone/DST/Start/Month";
    public const string PathTimeZoneDSTStartWeekday = "/Configuration/Settings/Time/Zone/DST/Start/Weekday";
    public const string PathTimeZoneDSTStartWeekOfMonth = "/Configuration/Settings/Time/Zone/DST/Start/WeekOfMonth";
    public const string PathTimeZoneDSTStartDay = "/Configuration/Settings/Time/Zone/DST/Start/Day";
    public const string PathTimeZoneDSTStartHour = "/Configuration/Settings/Time/Zone/DST/Start/Hour";
    public const string PathTimeZoneDSTStartMinute = "/Configuration/Settings/Time/Zone/DST/Start/Minute";
    public const string PathTimeZoneDSTEndMonth = "/Configuration/Settings/Time/Zone/DST/End/Month";
    public const string PathTimeZoneDSTEndWeekday = "/Configuration/Settings/Time/Zone/DST/End/Weekday";
    public const string PathTimeZoneDSTEndWeekOfMonth = "/Configuration/Settings/Time/Zone/DST/End/WeekOfMonth";
    public const string PathTimeZoneDSTEndDay = "/Configuration/Settings/Time/Zone/DST/End/Day";
    public const string PathTimeZoneDSTEndHour = "/Configuration/Settings/Time/Zone/DST/End/Hour";
    public const string PathTimeZoneDSTEndMinute = "/Configuration/Settings/Time/Zone/DST/End/Minute";
    public const string PathPowerBatteryDescription = "/Configuration/Settings/Power/BatteryDescription";
    public const string PathPowerVminoff = "/Configuration/Settings/Power/Vminoff";
    public const string PathPowerVpowersave = "/Configuration/Settings/Power/Vpowersave";
    public const string PathPowerVwarnLithiumPolymer = "/Configuration/Settings/Power/Vwarn/LithiumPolymer";
    public const string PathPowerVminon = "/Configuration/Settings/Power/Vminon";
    public const string PathPowerVmax = "/Configuration/Settings/Power/Vmax";
    public const string PathPowerVmin = "/Configuration/Settings/Power/Vmin";
    public const string PathPowerVoltageFactor = "/Configuration/Settings/Power/VoltageFactor";
    public const string PathPowerChargeControlEnable = "/Configuration/Settings/Power/ChargeControl/Enable";
    public const string PathPowerMeasureIntervalOn = "/Configuration/Settings/Power/MeasureIntervalOn";
    public const string PathPowerMeasureIntervalOff = "/Configuration/Settings/Power/MeasureIntervalOff";
    public const string PathPowerMeasureStartupDelay = "/Configuration/Settings/Power/MeasureStartupDelay";
    public const string PathPowerMeasureIntervalAfterReset = "/Configuration/Settings/Power/MeasureIntervalAfterReset";
    public const string PathPowerVminstartup = "/Configuration/Settings/Power/Vminstartup";
    public const string PathPowerVchargeabort = "/Configuration/Settings/Power/Vchargeabort";
    public const string PathPowerVwarnAAdisposable = "/Configuration/Settings/Power/Vwarn/AAdisposable";
    public const string PathPowerVwarnAArechargeable = "/Configuration/Settings/Power/Vwarn/AArechargeable";
    public const string PathPowerSelected = "/Configuration/Settings/Power/Selected";
    public const string PathPowerSetXAvailable = "/Configuration/Settings/Power/Set{0}/Available";
    public const string PathPowerSetXType = "/Configuration/Settings/Power/Set{0}/Type";
    public const string PathPowerSetXDescription = "/Configuration/Settings/Power/Set{0}/Description";
    public const string PathPowerSetXQmax = "/Configuration/Settings/Power/Set{0}/Qmax";
    public const string PathPowerSetXVmax = "/Configuration/Settings/Power/Set{0}/Vmax";
    public const string PathPowerSetXSelfDischarge = "/Configuration/Settings/Power/Set{0}/SelfDischarge";
    public const string PathPowerVwarnBasic = "/Configuration/Settings/Power/Vwarn/Basic";
    public const string PathPowerBatteryCompensation = "/Configuration/Settings/Power/BatteryCompensation";
    public const string PathPSWVersionMajor = "/Configuration/Settings/PSW/Version/Major";
    public const string PathPSWVersionMinor = "/Configuration/Settings/PSW/Version/Minor";
    public const string PathPSWAuthentificationHash = "/Configuration/Settings/PSW/Authentification/Hash";
    public const string PathPSWAuthentificationFailedAuthCount = "/Configuration/Settings/PSW/Authentification/FailedAuthCount";
    public const string PathPSWAuthentificationNextAllowedLoginDay = "/Configuration/Settings/PSW/Authentification/NextAllowedLogin/Day";
    public const string PathPSWAuthentificationNextAllowedLoginMonth = "/Configuration/Settings/PSW/Authentification/NextAllowedLogin/Month";
    public const string PathPSWAuthentificationNextAllowedLoginYear = "/Configuration/Settings/PSW/Authentification/NextAllowedLogin/Year";
    public const string PathPSWAuthentificationEnhancedProtection = "/Configuration/Settings/PSW/Authentification/EnhancedProtection";
    public const string PathServiceRepairNumber = "/Configuration/Settings/Service/RepairNumber";
    public const string PathServiceOrderProject = "/Configuration/Settings/Service/OrderProject";
    public const string PathServiceOrderNumber = "/Configuration/Settings/Service/OrderNumber";
    public const string PathServiceOrderCount = "/Configuration/Settings/Service/OrderCount";
    public const string PathServicePrintIndex = "/Configuration/Settings/Service/PrintIndex";
    public const string PathServiceItemIndex = "/Configuration/Settings/Service/ItemIndex";
    public const string PathServiceSubprintPrintIndex = "/Configuration/Settings/Service/Subprint/PrintIndex";
    public const string PathServiceSubprintItemIndex = "/Configuration/Settings/Service/Subprint/ItemIndex";
    public const string PathServiceQuarzType = "/Configuration/Settings/Service/QuarzType";
    public const string PathServiceProductionVersionMajor = "/Configuration/Settings/Service/ProductionVersion/Major";
    public const string PathServiceProductionVersionMinor = "/Configuration/Settings/Service/ProductionVersion/Minor";
    public const string PathServiceHardwareModel = "/Configuration/Settings/Service/Hardware/Model";
    public const string PathAccelerationCalibrationX = "/Configuration/Settings/Acceleration/Calibration/X";
    public const string PathAccelerationCalibrationY = "/Configuration/Settings/Acceleration/Calibration/Y";
    public const string PathAccelerationCalibrationZ = "/Configuration/Settings/Acceleration/Calibration/Z";
    public const string PathSystemPagerID = "/Configuration/Settings/System/PagerID";
    public const string PathSystemOrganisationID = "/Configuration/Settings/System/OrganisationID";
    public const string PathSystemUserinfo = "/Configuration/Settings/System/Userinfo";
    public const string PathSystemFeaturesIDEA = "/Configuration/Settings/System/Features/IDEA";
    public const string PathSystemFeaturesMultiChannel = "/Configuration/Settings/System/Features/MultiChannel";
    public const string PathSystemFeaturesDFA = "/Configuration/Settings/System/Features/DFA";
    public const string PathSystemFeaturesRSSIFeedback = "/Configuration/Settings/System/Features/RSSIFeedback";
    public const string PathSystemFeaturesGuardProtected = "/Configuration/Settings/System/Features/GuardProtected";
    public const string PathSystemFeaturesGuardConnected = "/Configuration/Settings/System/Features/GuardConnected";
    public const string PathSystemFeaturesGuardBGR = "/Configuration/Settings/System/Features/GuardBGR";
    public const string PathSystemFeaturesGlob = "/Configuration/Settings/System/Features/Glob";
    public const string PathSystemFeaturesBleFeedback = "/Configuration/Settings/System/Features/BleFeedback";
    public const string PathSystemFeaturesBleHybridAlert = "/Configuration/Settings/System/Features/BleHybridAlert";
    public const string PathSystemFeaturesAES = "/Configuration/Settings/System/Features/AES";
    public const string PathSystemFeaturesPOCSAG = "/Configuration/Settings/System/Features/POCSAG";
    public const string PathAudioWrite = "/Configuration/Audio/Write";
    public const string PathAudioSetXName = "/Configuration/Audio/Set{0}/Name";
    public const string PathAudioSetXData = "/Configuration/Audio/Set{0}/Data";
    public const string PathLexerWrite = "/Configuration/Lexer/Write";
    /// <summary>
    /// Unlike the regex masks MaskLexerXEntryXMatch and MaskLexerXEntryXReplacement, these are
    /// XPath templates with a required position, so they select exactly one entry. A lexer name and
    /// 1 select .../Entry[1]/Match, and GetNode with create fills up the missing Entry siblings up
    /// to that position.
    /// </summary>
    public const string PathLexerXEntryXMatch = "/Configuration/Lexer/{0}/Entry[{1}]/Match";
    public const string PathLexerXEntryXReplacement = "/Configuration/Lexer/{0}/Entry[{1}]/Replacement";

    /// <summary>
    /// A single static logger for all instances. Save uses it when process information cannot be
    /// read, and the DirectoryCapability setter uses it when there was no directory to remove.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("Fendemex.ComLibrary.Phoenix.Settings.Configuration");

    private const string RootElementName = "Configuration";
    /// <summary>
    /// Clear writes this text into Header/Type, and LoadFormatTcf requires it. A document whose
    /// /Configuration/Header/Type differs, or is missing, is not treated as this format, and Load
    /// then tries the /Pager layout instead.
    /// </summary>
    private const string ConfigurationType = "Terminal Configuration File";
    /// <summary>
    /// Clear and Save write this text into Header/Version. LoadFormatTcf parses it as a double with
    /// the invariant culture: files with a higher version are rejected, and lower versions are
    /// migrated step by step up to it.
    /// </summary>
    private const string ConfigurationVersion = "2.6";
    /// <summary>
    /// These are the values of the type attribute. GetValue rejects a node whose type attribute
    /// names a different type, but it accepts a node that has no type attribute at all, whatever
    /// type is requested.
    /// </summary>
    public const string TypeString = "string";
    public const string TypeNumeric = "numeric";
    public const string TypeBinary = "binary";
    /// <summary>
    /// The attribute names under which every setting stores its text and its type. Search only
    /// reports nodes that carry both, ValueChangedUpdate only looks for the value attribute, and
    /// Equals compares both.
    /// </summary>
    public const string AttributeValue = "value";
    public const string AttributeType = "type";
    private const int LockAuthFailedAttemptsNormal = 3;
    private const int LockAuthFailedAttemptsEnhanced = 5;

    /// <summary>
    /// Private backing events behind the public accessors. The XmlDocument node handlers registered
    /// in Init raise them through ValueChangedUpdate, and each handler first checks that its event
    /// has a subscriber, so unobserved changes cost only the null test.
    /// </summary>
    private event EventHandler<ValueChangedEventArgs> valueInserting;
    public event EventHandler<ValueChangedEventArgs> ValueInserting {
      add { this.valueInserting += value; }
      remove { this.valueInserting -= value; }
    }

    private event EventHandler<ValueChangedEventArgs> valueInserted;
    public event EventHandler<ValueChangedEventArgs> ValueInserted {
      add { this.valueInserted += value; }
      remove { this.valueInserted -= value; }
    }

    private event EventHandler<ValueChangedEventArgs> valueChanging;
    public event EventHandler<ValueChangedEventArgs> ValueChanging {
      add { this.valueChanging += value; }
      remove { this.valueChanging -= value; }
    }

    private event EventHandler<ValueChangedEventArgs> valueChanged;
    public event EventHandler<ValueChangedEventArgs> ValueChanged {
      add { this.valueChanged += value; }
      remove { this.valueChanged -= value; }
    }

    private event EventHandler<ValueChangedEventArgs> valueRemoving;
    public event EventHandler<ValueChangedEventArgs> ValueRemoving {
      add { this.valueRemoving += value; }
      remove { this.valueRemoving -= value; }
    }

    private event EventHandler<ValueChangedEventArgs> valueRemoved;
    public event EventHandler<ValueChangedEventArgs> ValueRemoved {
      add { this.valueRemoved += value; }
      remove { this.valueRemoved -= value; }
    }

    /// <summary>
    /// Returns the stored serial number string. Any Issue from GetString sends control to the else
    /// branch, so a missing node, a node without a value attribute or a node typed other than
    /// string all give an empty string instead of an exception.
    /// </summary>
    public string Serialnumber {
      get {
        string data;
        if (GetString(PathSystemSerialnumber, out data) == null)
          return data;
        else
          return string.Empty;
      }
    }

    /// <summary>
    /// Reads the byte at PathPSWAuthentificationEnhancedProtection. A missing node, or one that
    /// does not parse as a byte, yields false, and only the exact value 0xFF counts as true, so
    /// 0xFE or any other byte also reads as false. The setter writes 0xFF for true and 0xFE for
    /// false, so a round trip through the setter always reads back the value written.
    /// </summary>
    public bool LockEnhanced {
      get {
        byte data;
        if (GetByte(PathPSWAuthentificationEnhancedProtection, out data) != null)
          return false;
        else
          return (data == 0xFF);
      }
      set {
        byte data = (byte)(value ? 0xFF : 0xFE);
        SetByte(PathPSWAuthentificationEnhancedProtection, data);
      }
    }

    /// <summary>
    /// Returns the stored byte and falls back to 0 when the node is missing, mistyped or holds text
    /// outside 0..255. The setter writes the byte as decimal numeric text with SetByte.
    /// </summary>
    public byte LockFailedAuthCount {
      get {
        byte value;
        if (GetByte(PathPSWAuthentificationFailedAuthCount, out value) != null)
          value = 0;
        return value;
      }
      set {
        SetByte(PathPSWAuthentificationFailedAuthCount, value);
      }
    }

    /// <summary>
    /// Three separate byte nodes hold day, month and year, the year as an offset from 2000, so a
    /// year byte y means year 2000 + y and bytes 0 to 99 cover the range. All three at 0xFF means
    /// no date and reads as DateTime.MinValue. If any of the three nodes is missing or unreadable,
    /// the chained &amp;&amp; skips the construction and the method also returns MinValue.
    /// </summary>
    public DateTime LockNextAllowedLogin {
      get {
        try {
          byte day;
          byte month;
          byte year;
          if ((GetByte(PathPSWAuthentificationNextAllowedLoginDay, out day) == null) &&
            (GetByte(PathPSWAuthentificationNextAllowedLoginMonth, out month) == null) &&
            (GetByte(PathPSWAuthentificationNextAllowedLoginYear, out year) == null)) {
            if ((day == 0xFF) && (month == 0xFF) && (year == 0xFF)) {
              return DateTime.MinValue;
            }
            else {
              // A combination that is not a real date, such as month 13 or day 31 in a 30-day
              // month, makes the DateTime constructor throw. The empty catch turns that into
              // MinValue as well, so callers never see an exception from this getter.
              return new DateTime(2000 + year, month, day);
            }
          }
        }
        catch (Exception) {
        }
        return DateTime.MinValue;
      }
      set {
        // Only years 2000 to 2099 fit the one-byte offset scheme of 0 to 99. MinValue or any other
        // year stores 0xFF in all three bytes, which the getter reads back as MinValue. The time
        // of day is dropped, because only Day, Month and Year are written.
        if ((value != DateTime.MinValue) && (value.Year >= 2000) && (value.Year <= 2099)) {
          SetByte(PathPSWAuthentificationNextAllowedLoginDay, (byte)value.Day);
          SetByte(PathPSWAuthentificationNextAllowedLoginMonth, (byte)value.Month);
          SetByte(PathPSWAuthentificationNextAllowedLoginYear, (byte)(value.Year - 2000));
        }
        else {
          SetByte(PathPSWAuthentificationNextAllowedLoginDay, 0xFF);
          SetByte(PathPSWAuthentificationNextAllowedLoginMonth, 0xFF);
          SetByte(PathPSWAuthentificationNextAllowedLoginYear, 0xFF);
        }
      }
    }

    /// <summary>
    /// A write-only property. It stores 20 bytes as binary at PathPSWAuthentificationHash in both
    /// branches, so the stored field always has the same length.
    /// </summary>
    public string LockKey {
      set {
        byte[] hash;
        // An empty key writes 20 zero bytes instead of hashing, which matches the 20-byte length
        // of a SHA-1 digest.
        if (value.Length == 0) {
          hash = new byte[20];
          for (int i = 0; i < 20; i++) {
            hash[i] = 0x00;
          }
        }
        else {
          // ASCIIEncoding replaces every character outside 7-bit ASCII with '?'. Keys that differ
          // only in such characters therefore produce the same bytes and the same digest.
          ASCIIEncoding encoding = new ASCIIEncoding();
          SHA1 sha1 = SHA1.Create();
          sha1.Initialize();
          // ComputeHash returns the SHA-1 digest of the encoded key bytes, and SetBinary below
          // then stores its whole length.
          hash = sha1.ComputeHash(encoding.GetBytes(value));
        }
        SetBinary(PathPSWAuthentificationHash, hash, 0, hash.Length);
      }
    }

    /// <summary>
    /// Clear builds the empty document with declaration, root and header, and Init then hooks the
    /// node events. No subscriber can exist at this point, so building the skeleton raises no value
    /// events.
    /// </summary>
    public Configuration() {
      Clear();
      Init();
    }

    /// <summary>
    /// Copies another configuration. After Clear builds the skeleton, the root's children are
    /// replaced by deep copies of the source root's children. If the source has no /Configuration
    /// root, the result is just the empty skeleton with this class's own header.
    /// </summary>
    public Configuration(Configuration configuration) {
      Clear();
      XmlNode sourceRoot = configuration.GetNode(MaskRoot, false);
      if (sourceRoot != null) {
        XmlNode targetRoot = GetNode(MaskRoot, false);
        // RemoveAll on the root also drops the Header that Clear just wrote. Importing the
        // source's children therefore cannot leave two Header elements, and the header of the copy
        // comes from the source.
        targetRoot.RemoveAll();
        foreach (XmlNode sourceChild in sourceRoot.ChildNodes) {
          // ImportNode with deep set to true makes a copy owned by this document, which
          // AppendChild requires; the source configuration is not modified.
          XmlNode imported = ImportNode(sourceChild, true);
          targetRoot.AppendChild(imported);
        }
      }
      Init();
    }

    /// <summary>
    /// Empties the whole document and rebuilds the minimum structure: an XML declaration, the
    /// Configuration root element, and Header/Type and Header/Version taken from the constants.
    /// These header entries are plain element text, not value attributes, so GetString on them
    /// returns a FormatIssue rather than their text.
    /// </summary>
    public void Clear() {
      // reinit doc and add basic structure
      RemoveAll();
      XmlDeclaration declaration = CreateXmlDeclaration("1.0", "UTF-8", "yes");
      AppendChild(declaration);
      XmlElement element = CreateElement(RootElementName);
      AppendChild(element);
      // GetNode with create builds the Header element under the root just appended, and InnerText
      // then becomes its text child.
      GetNode(PathHeaderType, true).InnerText = ConfigurationType;
      GetNode(PathHeaderVersion, true).InnerText = ConfigurationVersion;
    }

    /// <summary>
    /// Rebuilds the tree from binary storage blocks. The document is cleared first, so nothing from
    /// the previous content survives. Each block whose definition BlockManager knows is handed to
    /// its handler, which writes into this configuration. Blocks without a handler are skipped
    /// silently, and the result is true if at least one handler reported success.
    /// </summary>
    internal bool Decode(List<StorageBlock> storageList) {
      bool result = false;
      Clear();
      foreach (StorageBlock block in storageList) {
        // Contains is checked before Get, so Get is only called for definitions that the shared
        // BlockManager instance has a handler for.
        if (BlockManager.Instance.Contains(block.Definition)) {
          result |= BlockManager.Instance.Get(block.Definition).Decode(block, this);
        }
      }
      return result;
    }

    /// <summary>
    /// Builds one StorageBlock per requested definition and lets the registered handler fill it
    /// from this configuration. A block is kept only if its handler returned true, so storageList
    /// can be shorter than the definition list, and the method returns true exactly when the list
    /// holds at least one block. The out list is always assigned, and is empty when nothing was
    /// encoded.
    /// </summary>
    internal bool Encode(List<StorageBlockDefinition> storageDefinitionList, out List<StorageBlock> storageList) {
      bool result = false;
      storageList = new List<StorageBlock>();
      foreach (StorageBlockDefinition definition in storageDefinitionList) {
        StorageBlock block = new StorageBlock(definition);
        bool encode = false;
        if (BlockManager.Instance.Contains(definition)) {
          encode |= BlockManager.Instance.Get(definition).Encode(this, block);
        }
        if (encode) {
          result = true;
          storageList.Add(block);
        }
      }
      return result;
    }

    /// <summary>
    /// Asks each registered handler whether this configuration supports its block definition, and
    /// returns true as soon as any one does, although all handlers are still called. Definitions
    /// without a handler contribute false.
    /// </summary>
    public bool Capability(List<StorageBlockDefinition> storageDefinitionList) {
      bool result = false;
      foreach (StorageBlockDefinition definition in storageDefinitionList) {
        if (BlockManager.Instance.Contains(definition)) {
          result |= BlockManager.Instance.Get(definition).Capability(definition, this);
        }
      }
      return result;
    }

    /// <summary>
    /// A string indexer over GetString and SetString. Reading a missing path, or one typed other
    /// than string, throws ConfigurationIssueException; writing creates the path and marks it as a
    /// string node.
    /// </summary>
    public string this[string path] {
      get {
        return GetString(path);
      }
      set {
        SetString(path, value);
      }
    }

    /// <summary>
    /// The params overloads format the path with string.Format only when arguments are given, so a
    /// finished path can be passed on its own. They throw ConfigurationIssueException when the
    /// node, its value attribute or a matching type is missing.
    /// </summary>
    public string GetString(string path, params object[] replace) {
      if (replace.Length > 0) {
        // The number of arguments must cover the template's placeholders. For example,
        // GetString(PathPowerSetXDescription, 2) reads
        // /Configuration/Settings/Power/Set2/Description.
        path = string.Format(path, replace);
      }
      return GetValue(path, TypeString);
    }

    /// <summary>
    /// The out overloads never throw for a missing or mistyped node. They return a NotFoundIssue or
    /// a FormatIssue, and null on success. They take no format arguments, so the caller must pass a
    /// path that is already filled in.
    /// </summary>
    public Issue GetString(string path, out string data) {
      return GetValue(path, TypeString, out data);
    }

    public void SetString(string path, string data) {
      SetValue(path, TypeString, data);
    }

    /// <summary>
    /// Parses the numeric text with Int32.Parse and treats any non-zero integer as true, so "2" or
    /// "-1" read as true. Text that is not an integer throws FormatException from Parse rather than
    /// a ConfigurationIssueException.
    /// </summary>
    public bool GetBool(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return (Int32.Parse(GetValue(path, TypeNumeric)) != 0);
    }

    /// <summary>
    /// data is set to false first, so it stays false in every failure case. Text that is not an
    /// integer gives a FormatIssue carrying the path.
    /// </summary>
    public Issue GetBool(string path, out bool data) {
      data = false;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      int integer;
      bool result = int.TryParse(text, out integer);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      data = (integer != 0);
      return null;
    }

    /// <summary>
    /// Booleans are stored as numeric "1" or "0", which both GetBool overloads read back as true
    /// and false.
    /// </summary>
    public void SetBool(string path, bool data) {
      if (data) {
        SetValue(path, TypeNumeric, "1");
      }
      else {
        SetValue(path, TypeNumeric, "0");
      }
    }

    /// <summary>
    /// Every numeric width follows the same pattern. The params overload throws
    /// ConfigurationIssueException for a missing or mistyped node and lets the type's Parse throw
    /// on bad or out-of-range text. The out overload reports the same cases as Issues and leaves
    /// data at zero.
    /// </summary>
    public int GetInt(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return Int32.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetInt(string path, out int data) {
      data = 0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      // TryParse rejects text outside the int range, such as "3000000000", and that becomes a
      // FormatIssue. TryParse also sets data to 0 on failure, so the earlier default still holds.
      bool result = int.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    /// <summary>
    /// Writes the decimal ToString text with type numeric. All numeric getters share that type, so
    /// the value can be read back with any width whose range holds it.
    /// </summary>
    public void SetInt(string path, int data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    public uint GetUInt(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return UInt32.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetUInt(string path, out uint data) {
      data = 0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = uint.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetUInt(string path, uint data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    /// <summary>
    /// The signed byte range is -128 to 127. All numeric setters share the type "numeric", so a
    /// value such as 200 written with SetByte passes the type check here and then fails in
    /// SByte.Parse with an OverflowException, or in the out overload with a FormatIssue.
    /// </summary>
    public sbyte GetSByte(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return SByte.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetSByte(string path, out sbyte data) {
      data = 0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = sbyte.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetSByte(string path, sbyte data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    /// <summary>
    /// Byte.Parse rejects negative text and anything above 255. For example, "300" written by
    /// SetInt at the same path throws OverflowException here, and the LockFailedAuthCount getter
    /// falls back to 0 for such text.
    /// </summary>
    public byte GetByte(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return Byte.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetByte(string path, out byte data) {
      data = 0x00;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = byte.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetByte(string path, byte data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    public short GetInt16(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return Int16.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetInt16(string path, out short data) {
      data = 0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = short.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetInt16(string path, short data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    public ushort GetUInt16(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return UInt16.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetUInt16(string path, out ushort data) {
      data = 0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = ushort.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetUInt16(string path, ushort data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    /// <summary>
    /// Parsing and formatting of UInt24 come from the UInt24 type itself; this class only passes
    /// the text through and keeps the numeric type check.
    /// </summary>
    public UInt24 GetUInt24(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return UInt24.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetUInt24(string path, out UInt24 data) {
      data = (UInt24)0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = UInt24.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetUInt24(string path, UInt24 data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    /// <summary>
    /// GetInt32 reads exactly like GetInt; both parse with Int32 and share the numeric type, so
    /// values written by either setter read back with either getter.
    /// </summary>
    public int GetInt32(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return Int32.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetInt32(string path, out int data) {
      data = 0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = int.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetInt32(string path, int data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    public uint GetUInt32(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return UInt32.Parse(GetValue(path, TypeNumeric));
    }

    public Issue GetUInt32(string path, out uint data) {
      data = 0;
      string text;
      var issue = GetValue(path, TypeNumeric, out text);
      if (issue != null) {
        return issue;
      }
      bool result = uint.TryParse(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    public void SetUInt32(string path, uint data) {
      SetValue(path, TypeNumeric, data.ToString());
    }

    /// <summary>
    /// Binary data is stored as text produced by BinaryString.ToString and read back with
    /// BinaryString.GetBytes, under the type "binary". A node written as numeric or string fails
    /// the type check here with ConfigurationIssueException.
    /// </summary>
    public byte[] GetBinary(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      return BinaryString.GetBytes(GetValue(path, TypeBinary));
    }

    /// <summary>
    /// data stays null on every failure, including text that BinaryString.TryGetBytes cannot
    /// convert.
    /// </summary>
    public Issue GetBinary(string path, out byte[] data) {
      data = null;
      string text;
      var issue = GetValue(path, TypeBinary, out text);
      if (issue != null) {
        return issue;
      }
      bool result = BinaryString.TryGetBytes(text, out data);
      if (!result) {
        return new FormatIssue(Classification.Error, path);
      }
      return null;
    }

    /// <summary>
    /// Only count bytes starting at offset are stored. For example, offset 2 and count 3 of an
    /// eight-byte buffer store bytes 2, 3 and 4.
    /// </summary>
    public void SetBinary(string path, byte[] buffer, int offset, int count) {
      SetValue(path, TypeBinary, BinaryString.ToString(buffer, offset, count));
    }

    /// <summary>
    /// True whenever the node itself is present. GetValue is asked for the binary type, and any
    /// result other than NotFoundIssue counts as existing. That includes the FormatIssue returned
    /// for a numeric or string node and for an element without a value attribute, so group nodes
    /// also exist here.
    /// </summary>
    public bool Exists(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      string text;
      var issue = GetValue(path, TypeBinary, out text);
      return ((issue == null) || (issue.GetType() != typeof(NotFoundIssue)));
    }

    /// <summary>
    /// Compares the same path in both configurations.
    /// </summary>
    public bool Equals(Configuration other, string path) {
      return Equals(path, other, path);
    }

    /// <summary>
    /// Two nodes are equal when both are absent, or when both carry value and type attributes with
    /// identical text. One absent node, or a missing value or type attribute on either side, gives
    /// false. Child nodes and other attributes are not compared, so group nodes without a value
    /// attribute never compare equal.
    /// </summary>
    public bool Equals(string path, Configuration other, string otherPath) {
      XmlNode node1 = GetNode(path, false);
      XmlNode node2 = other.GetNode(otherPath, false);
      if ((node1 == null) || (node2 == null)) {
        return ((node1 == null) && (node2 == null));
      }
      var val1 = node1.Attributes.GetNamedItem(AttributeValue);
      var val2 = node2.Attributes.GetNamedItem(AttributeValue);
      if ((val1 == null) || (val2 == null) || (val1.Value != val2.Value)) {
        return false;
      }
      var type1 = node1.Attributes.GetNamedItem(AttributeType);
      var type2 = node2.Attributes.GetNamedItem(AttributeType);
      if ((type1 == null) || (type2 == null) || (type1.Value != type2.Value)) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Removes the node together with its whole subtree, and returns false only when the path
    /// selects nothing. MoveValue and MoveGroup use it to drop branches that they have emptied.
    /// </summary>
    public bool Remove(string path, params object[] replace) {
      if (replace.Length > 0) {
        path = string.Format(path, replace);
      }
      XmlNode node = GetNode(path, false);
      if (node == null) {
        return false;
      }
      // For the root element ParentNode is the document itself, so removing /Configuration also
      // works and leaves only the declaration.
      node.ParentNode.RemoveChild(node);
      return true;
    }

    /// <summary>
    /// Starts the recursive filter at the root; the private overload decides which nodes are
    /// removed.
    /// </summary>
    public void Filter(ConfigurationFilterSet set, ConfigurationFilterAction action) {
      Filter(set, action, GetNode(MaskRoot, false));
    }

    /// <summary>
    /// Returns the paths of all value nodes, meaning nodes with both type and value attributes,
    /// whose path matches mask, in document order. The returned paths carry no positions, so
    /// repeated sibling names give repeated identical strings.
    /// </summary>
    public ICollection<string> Search(string mask) {
      var matchList = new List<string>();
      XmlNode root = GetNode(MaskRoot, false);
      // The mask is compiled exactly as given, with no anchors. MaskGSM therefore matches
      // /Configuration/Settings/GSM/Channel/Set1/Bundle, and so does every other path containing
      // that text.
      Regex rx = new Regex(mask);
      foreach (XmlNode node in root) {
        // Only the top-level Header is skipped. Deeper elements that happen to be named Header are
        // searched like any other element.
        if (node.Name != "Header") {
          Search(rx, node, matchList);
        }
      }
      return matchList;
    }

    /// <summary>
    /// Fills the single {0} of a path template. For example, PathMMIMessageFolderSetXText with 1
    /// gives /Configuration/Settings/MMI/Message/Folder/Set1/Text.
    /// </summary>
    public static string BuildPath(string path, int index) {
      return string.Format(path, index);
    }

    // replace values of actual configuration by those of the given configuration
    public void Replace(Configuration configuration) {
      // Keeps this document's own Header and drops every other top-level child, then appends deep
      // copies of the source's non-Header children. The removals are collected first because
      // removing children while enumerating ChildNodes would skip nodes. A source without a root
      // leaves this document untouched.
      XmlNode sourceRoot = configuration.GetNode(MaskRoot, false);
      if (sourceRoot != null) {
        XmlNode targetRoot = GetNode(MaskRoot, true);
        List<XmlNode> childrenToRemove = new List<XmlNode>();
        foreach (XmlNode node in targetRoot.ChildNodes) {
          if (node.Name != "Header") {
            childrenToRemove.Add(node);
          }
        }
        foreach (XmlNode node in childrenToRemove) {
          targetRoot.RemoveChild(node);
        }
        foreach (XmlNode sourceChild in sourceRoot.ChildNodes) {
          if (sourceChild.Name != "Header") {
            XmlNode imported = ImportNode(sourceChild, true);
            targetRoot.AppendChild(imported);
          }
        }
      }
    }

    // add values from given configuration to actual configuration
    public void Add(Configuration configuration, bool overwrite) {
      // Merges top-level sections by element name. A section missing here is copied whole, an
      // existing one is merged recursively by the private Add, and the source Header is ignored.
      // SelectSingleNode with the bare name returns the first match, so when several target
      // siblings share a name, every source sibling of that name merges into the first of them.
      XmlNode sourceRoot = configuration.GetNode(MaskRoot, false);
      if (sourceRoot != null) {
        XmlNode targetRoot = GetNode(MaskRoot, true);
        foreach (XmlNode sourceChild in sourceRoot) {
          if (sourceChild.Name != "Header") {
            XmlNode targetChild = targetRoot.SelectSingleNode(sourceChild.Name);
            if (targetChild == null) {
              XmlNode imported = ImportNode(sourceChild, true);
              targetRoot.AppendChild(imported);
            }
            else {
              Add(sourceChild, targetChild, overwrite);
            }
          }
        }
      }
    }

    /// <summary>
    /// Lets each registered handler write default values for its block into this configuration,
    /// passing overwrite through. Definitions without a handler are skipped.
    /// </summary>
    public void Default(List<StorageBlockDefinition> storageDefinitionList, bool overwrite) {
      foreach (StorageBlockDefinition definition in storageDefinitionList) {
        if (BlockManager.Instance.Contains(definition)) {
          BlockManager.Instance.Get(definition).Default(this, definition, overwrite);
        }
      }
    }

    /// <summary>
    /// Opens the file read-only while still letting other readers open it, and closes it when
    /// loading ends, whether loading succeeded or threw.
    /// </summary>
    public override void Load(string filename) {
      using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read)) {
        Load(stream);
      }
    }

    /// <summary>
    /// The raw stream is wrapped in ConfigurationInputStream before the XmlReader sees it, and both
    /// are disposed when loading ends.
    /// </summary>
    public override void Load(Stream inStream) {
      using (Stream gzStream = new ConfigurationInputStream(inStream)) {
        using (var xmlReader = XmlReader.Create(gzStream)) {
          Load(xmlReader);
        }
      }
    }

    /// <summary>
    /// Replaces the whole document with the reader's content and then tries the two known layouts
    /// in turn: first the header format of this class, then the /Pager block layout. If neither
    /// applies, the document is reset to the empty skeleton and FormatException is thrown. A
    /// FormatException raised inside LoadFormatTcf, for a missing, unreadable or too new version,
    /// leaves this method before that reset.
    /// </summary>
    public override void Load(System.Xml.XmlReader reader) {
      RemoveAll();
      // base.Load throws XmlException for text that is not well-formed XML, before either format
      // check runs.
      base.Load(reader);
      double fileVersion;
      if (LoadFormatTcf(out fileVersion))
        return;
      if (LoadFormat955())
        return;
      // Clear leaves the declaration, root and header in place, so the object stays usable after
      // the exception below.
      Clear();
      throw new FormatException("Data format not supported");
    }

    /// <summary>
    /// Saving to a file compresses by default, while Save(Stream) below writes plain XML by
    /// default.
    /// </summary>
    public override void Save(string filename) {
      Save(filename, true);
    }

    public void Save(string filename, bool compress) {
      // FileMode.Create truncates an existing file or creates a new one.
      using (Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write)) {
        Save(stream, compress);
      }
    }

    public override void Save(Stream outStream) {
      Save(outStream, false);
    }

    /// <summary>
    /// Stamps the header before writing: the version, LastModified as UTC in the form
    /// yyyy-MM-ddTHH:mm:ssZ, and the product name and version of the running process's main module.
    /// All of these are element text, not value attributes, so they are not visible to Search or
    /// the typed getters.
    /// </summary>
    public void Save(Stream outStream, bool compress) {
      GetNode(PathHeaderVersion, true).InnerText = ConfigurationVersion;
      // The quoted separators are literal, so the timestamp layout does not depend on the
      // culture's date and time separators.
      GetNode(PathHeaderInfoLastModified, true).InnerText = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
      try {
        var process = System.Diagnostics.Process.GetCurrentProcess().MainModule;
        GetNode(PathHeaderInfoCreatorName, true).InnerText = process.FileVersionInfo.ProductName;
        GetNode(PathHeaderInfoCreatorVersion, true).InnerText = process.FileVersionInfo.ProductVersion;
      }
      catch (Exception e) {
        log.InfoFormat("Failed to get application information: {0}", e.Message);
        GetNode(PathHeaderInfoCreatorName, true).InnerText = "(unknown)";
        GetNode(PathHeaderInfoCreatorVersion, true).InnerText = "(unknown)";
      }
      if (compress) {
        // leaveOpen is true, so the caller's stream survives. Disposing the GZipStream at the end
        // of the using block writes the remaining compressed data before the method returns.
        using (var gzStream = new GZipStream(outStream, CompressionMode.Compress, true)) {
          base.Save(gzStream);
        }
      }
      else {
        // Without compression the base Save writes the XML directly into the caller's stream.
        base.Save(outStream);
      }
    }

    /// <summary>
    /// Maps each /Configuration/Capabilities/Directory/BlockXXXX entry to a StorageBlockDefinition
    /// and back. Every entry is one four-byte binary value.
    /// </summary>
    public List<StorageBlockDefinition> DirectoryCapability {
      get {
        // Search treats the mask as an unanchored regex and returns every value path below the
        // directory node.
        var nodeList = new List<string>(Search(MaskCapabilitiesDirectory));
        var nodeDefinitionList = new List<StorageBlockDefinition>();
        foreach (string node in nodeList) {
          // The parsing of each entry is wrapped on its own, and any exception skips just that
          // entry through the empty catch, so the list holds only the entries that parsed.
          try {
            var data = GetBinary(node);
            // The id is the last four characters of the path read as hexadecimal; for example,
            // Block01A2 gives 0x01A2, which is 418.
            int id = UInt16.Parse(node.Substring(node.Length - 4), System.Globalization.NumberStyles.HexNumber);
            // The value holds the version at offset 0, the size as a big-endian 16-bit number at
            // offsets 1 and 2, and the flags at offset 3. For example, bytes 02 01 2C 00 mean
            // version 2, size 300 and flags 0.
            byte version = BufferAccess.ReadUInt8(data, 0);
            int size = BufferAccess.ReadUInt16BigEndian(data, 1);
            byte flags = BufferAccess.ReadUInt8(data, 3);
            nodeDefinitionList.Add(new StorageBlockDefinition(id, version, size, flags));
          }
          catch (Exception) {
          }
        }
        return nodeDefinitionList;
      }
      // The setter always removes the existing directory first. Assigning null or an empty list
      // therefore leaves no directory at all, and a non-empty list replaces it entirely. A missing
      // directory only produces a debug log line.
      set {
        bool removed = Remove(MaskCapabilitiesDirectory);
        if (!removed) {
          log.Debug("Failed to remove directory capabilities.");
        }
        if ((value == null) || (value.Count == 0)) {
          return;
        }
        foreach (StorageBlockDefinition definition in value) {
          // Each definition becomes one four-byte binary value, the inverse of the getter's
          // layout. For example, id 0x0100 with version 2, size 300 and flags 0 is stored at
          // Block0100 as 02 01 2C 00. The size is written as a 16-bit value.
          string path = string.Format(PathCapabilitiesDirectoryEntry, definition.Id);
          var data = new byte[4];
          BufferAccess.WriteUInt8(definition.Version, data, 0);
          BufferAccess.WriteUInt16BigEndian((UInt16)definition.Size, data, 1);
          BufferAccess.WriteUInt8(definition.Flags, data, 3);
          SetBinary(path, data, 0, data.Length);
        }
      }
    }

    /// <summary>
    /// Derives the number of language slots from the stored data: 16 when the slot with index 15
    /// exists or an AlphaLanguage/Available node exists, and 8 otherwise. Exists is true for any
    /// present node, whatever its type.
    /// </summary>
    public int LanguagesSupported {
      get {
        if (Exists(string.Format(PathLanguageAvailableIndexX, 15)) || Exists(PathAlphaLanguageAvailable)) {
          return 16;
        }
        return 8;
      }
    }

    /// <summary>
    /// With a readable AlphaLanguage/Available string, every three characters count as one language
    /// through integer division. For example, GERENGFRE gives 3, and an empty string gives 0.
    /// Without that string, the numbered Language/Available/IndexN flags below LanguagesSupported
    /// that read as true are counted.
    /// </summary>
    public int LanguagesAvailable {
      get {
        var result = 0;
        string data;
        if (GetString(PathAlphaLanguageAvailable, out data) == null) {
          if (!string.IsNullOrEmpty(data)) {
            result = data.Length / 3;
          }
        }
        else {
          for (int index = 0; index < LanguagesSupported; index++) {
            if (LanguageAvailable(index)) {
              result++;
            }
          }
        }
        return result;
      }
    }

    /// <summary>
    /// True only when the IndexN node exists and reads as a non-zero number; a missing or malformed
    /// node gives false.
    /// </summary>
    public bool LanguageAvailable(int languageIndex) {
      bool result;
      return ((GetBool(string.Format(PathLanguageAvailableIndexX, languageIndex), out result) == null) && result);
    }

    /// <summary>
    /// Requires a three-character abbreviation and looks it up, ignoring case, in the
    /// AlphaLanguage/Available string. It is accepted only when its first occurrence starts at a
    /// multiple of three. For example, in GERENGFRE the text eng at offset 3 is accepted, while REN
    /// at offset 2 is not. When nothing is found IndexOf returns -1, and -1 % 3 is -1 in C#, so the
    /// result is false.
    /// </summary>
    public bool LanguageAvailable(string abbreviation) {
      string data;
      return (abbreviation != null) && (abbreviation.Length == 3) && (GetString(PathAlphaLanguageAvailable, out data) == null) && (data.IndexOf(abbreviation, StringComparison.OrdinalIgnoreCase) % 3 == 0);
    }

    /// <summary>
    /// Splits the comma-separated Capabilities/Language/Supported string and returns the trimmed
    /// entry at languageIndex; for example, "GER, ENG" with index 1 gives ENG. A missing node, an
    /// index past the end or an empty entry returns false, and abbreviation is left empty in the
    /// first two cases.
    /// </summary>
    public bool LanguageAbbreviation(int languageIndex, out string abbreviation) {
      abbreviation = "";
      string data;
      if (GetString(PathCapabilitiesLanguageSupported, out data) != null) {
        return false;
      }
      string[] parts = data.Split(new char[] { ',' });
      if (languageIndex >= parts.Length) {
        return false;
      }
      abbreviation = parts[languageIndex].Trim();
      return (abbreviation.Length > 0);
    }

    /// <summary>
    /// Connects the six XmlDocument node events to the private handlers below. Each constructor
    /// calls this once, after its initial content is built.
    /// </summary>
    private void Init() {
      this.NodeInserted += new XmlNodeChangedEventHandler(Configuration_NodeInserted);
      this.NodeInserting += new XmlNodeChangedEventHandler(Configuration_NodeInserting);
      this.NodeChanged += new XmlNodeChangedEventHandler(Configuration_NodeChanged);
      this.NodeChanging += new XmlNodeChangedEventHandler(Configuration_NodeChanging);
      this.NodeRemoved += new XmlNodeChangedEventHandler(Configuration_NodeRemoved);
      this.NodeRemoving += new XmlNodeChangedEventHandler(Configuration_NodeRemoving);
    }

    /// <summary>
    /// When an element is inserted, the element and each of its descendants that carries a value
    /// attribute are reported, with paths built from the new parent. When text is inserted into a
    /// value attribute, only the owning element is reported. A parent that is not attached to the
    /// document yields no path, and the event is dropped in ValueChangedUpdate.
    /// </summary>
    private void Configuration_NodeInserted(object sender, XmlNodeChangedEventArgs e) {
      if (this.valueInserted != null && e.NewParent != null) {
        if (e.Node.NodeType == XmlNodeType.Element) {
          ValueChangedUpdate(e.Node, GetPathFromNode(e.NewParent), true, this.valueInserted, ValueChangedAction.Inserted);
        }
        else
          if (e.Node.NodeType == XmlNodeType.Text && e.NewParent.NodeType == XmlNodeType.Attribute &&
            e.NewParent.Name == AttributeValue && ((XmlAttribute)(e.NewParent)).OwnerElement != null &&
            ((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode != null) {
          ValueChangedUpdate(((XmlAttribute)(e.NewParent)).OwnerElement, GetPathFromNode(((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode), false, this.valueInserted, ValueChangedAction.Inserted);
        }
      }
    }

    /// <summary>
    /// Follows the same rules as the Inserted handler, but is raised before the insertion through
    /// valueInserting, while the new parent is already known from the event arguments.
    /// </summary>
    private void Configuration_NodeInserting(object sender, XmlNodeChangedEventArgs e) {
      if (this.valueInserting != null && e.NewParent != null) {
        if (e.Node.NodeType == XmlNodeType.Element) {
          ValueChangedUpdate(e.Node, GetPathFromNode(e.NewParent), true, this.valueInserting, ValueChangedAction.Inserting);
        }
        else
          if (e.Node.NodeType == XmlNodeType.Text && e.NewParent.NodeType == XmlNodeType.Attribute &&
            e.NewParent.Name == AttributeValue && ((XmlAttribute)(e.NewParent)).OwnerElement != null &&
            ((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode != null) {
          ValueChangedUpdate(((XmlAttribute)(e.NewParent)).OwnerElement, GetPathFromNode(((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode), false, this.valueInserting, ValueChangedAction.Inserting);
        }
      }
    }

    /// <summary>
    /// Only changes to text inside a value attribute are reported, and only when the old and new
    /// text differ, so writing the same value again raises no Changed event. Change notifications
    /// on elements themselves are ignored.
    /// </summary>
    private void Configuration_NodeChanged(object sender, XmlNodeChangedEventArgs e) {
      if (this.valueChanged != null && e.Node.NodeType != XmlNodeType.Element) {
        if (e.Node.NodeType == XmlNodeType.Text && e.OldValue != e.NewValue && e.NewParent.NodeType == XmlNodeType.Attribute &&
          e.NewParent.Name == AttributeValue && ((XmlAttribute)(e.NewParent)).OwnerElement != null &&
          ((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode != null) {
          ValueChangedUpdate(((XmlAttribute)(e.NewParent)).OwnerElement, GetPathFromNode(((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode), false, this.valueChanged, ValueChangedAction.Changed);
        }
      }
    }

    /// <summary>
    /// The mirror of the Changed handler, raised before the text changes, with the same filter on
    /// differing old and new values.
    /// </summary>
    private void Configuration_NodeChanging(object sender, XmlNodeChangedEventArgs e) {
      if (this.valueChanging != null && e.Node.NodeType != XmlNodeType.Element) {
        if (e.Node.NodeType == XmlNodeType.Text && e.OldValue != e.NewValue && e.NewParent.NodeType == XmlNodeType.Attribute &&
          e.NewParent.Name == AttributeValue && ((XmlAttribute)(e.NewParent)).OwnerElement != null &&
          ((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode != null) {
          ValueChangedUpdate(((XmlAttribute)(e.NewParent)).OwnerElement, GetPathFromNode(((XmlAttribute)(e.NewParent)).OwnerElement.ParentNode), false, this.valueChanging, ValueChangedAction.Changing);
        }
      }
    }

    /// <summary>
    /// The path comes from OldParent, because the removed node is no longer in the tree. An element
    /// removal reports the element and each of its value-carrying descendants, so removing a group
    /// produces one event per value inside it.
    /// </summary>
    private void Configuration_NodeRemoved(object sender, XmlNodeChangedEventArgs e) {
      if (this.valueRemoved != null && e.OldParent != null) {
        if (e.Node.NodeType == XmlNodeType.Element) {
          ValueChangedUpdate(e.Node, GetPathFromNode(e.OldParent), true, this.valueRemoved, ValueChangedAction.Removed);
        }
        else
          if (e.Node.NodeType == XmlNodeType.Text && e.OldParent.NodeType == XmlNodeType.Attribute &&
            e.OldParent.Name == AttributeValue && ((XmlAttribute)(e.OldParent)).OwnerElement != null &&
            ((XmlAttribute)(e.OldParent)).OwnerElement.ParentNode != null) {
          ValueChangedUpdate(((XmlAttribute)(e.OldParent)).OwnerElement, GetPathFromNode(((XmlAttribute)(e.OldParent)).OwnerElement.ParentNode), false, this.valueRemoved, ValueChangedAction.Removed);
        }
      }
    }

    /// <summary>
    /// Raised before the removal, with the same filtering as the Removed handler, so subscribers
    /// can still read the old values at the reported paths.
    /// </summary>
    private void Configuration_NodeRemoving(object sender, XmlNodeChangedEventArgs e) {
      if (this.valueRemoving != null && e.OldParent != null) {
        if (e.Node.NodeType == XmlNodeType.Element) {
          ValueChangedUpdate(e.Node, GetPathFromNode(e.OldParent), true, this.valueRemoving, ValueChangedAction.Removing);
        }
        else
          if (e.Node.NodeType == XmlNodeType.Text && e.OldParent.NodeType == XmlNodeType.Attribute &&
            e.OldParent.Name == AttributeValue && ((XmlAttribute)(e.OldParent)).OwnerElement != null &&
            ((XmlAttribute)(e.OldParent)).OwnerElement.ParentNode != null) {
          ValueChangedUpdate(((XmlAttribute)(e.OldParent)).OwnerElement, GetPathFromNode(((XmlAttribute)(e.OldParent)).OwnerElement.ParentNode), false, this.valueRemoving, ValueChangedAction.Removing);
        }
      }
    }

    /// <summary>
    /// Builds the node's path as parentPath plus its own name, and raises the handler when the node
    /// carries a value attribute. With updateChilds it recurses, so each value node in an inserted
    /// or removed subtree gets its own event. For example, with parent /Configuration/Settings and
    /// node GSM whose child Enable holds a value, only /Configuration/Settings/GSM/Enable is
    /// reported.
    /// </summary>
    private void ValueChangedUpdate(XmlNode node, string parentPath, bool updateChilds, EventHandler<ValueChangedEventArgs> handler, ValueChangedAction action) {
      // A null parentPath comes from a parent that is not attached to the document, and it
      // suppresses every event for the subtree.
      if (parentPath == null) {
        return;
      }
      string path = string.Format("{0}/{1}", parentPath, node.Name);
      // Elements without a value attribute, such as group nodes, raise nothing themselves, but
      // their children are still visited when updateChilds is set.
      if (node.Attributes.GetNamedItem(AttributeValue) != null) {
        handler(this, new ValueChangedEventArgs(path, action));
      }
      if (updateChilds) {
        foreach (XmlNode childNode in node.ChildNodes) {
          ValueChangedUpdate(childNode, path, true, handler, action);
        }
      }
    }

    /// <summary>
    /// Recognises a document in this class's format by its header type and brings older versions up
    /// to date. It returns false only when the header type is missing or different, so that Load
    /// can try the other layout. A matching type with a missing, unparsable or higher version
    /// throws FormatException instead.
    /// </summary>
    private bool LoadFormatTcf(out double fileVersion) {
      var configVersion = double.Parse(ConfigurationVersion, NumberStyles.Number, CultureInfo.InvariantCulture);
      fileVersion = 0;
      XmlNode nodeType = GetNode(PathHeaderType, false);
      XmlNode nodeVersion = GetNode(PathHeaderVersion, false);
      // Returning false here, without throwing, is what lets Load fall through to LoadFormat955.
      if ((nodeType == null) || (nodeType.InnerText != ConfigurationType)) {
        return false;
      }
      if (nodeVersion == null) {
        throw new FormatException("Header version is missing");
      }
      // The invariant culture makes "2.6" parse the same way whatever decimal separator the
      // machine uses.
      if (!double.TryParse(nodeVersion.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out fileVersion)) {
        throw new FormatException("Header version '" + nodeVersion.InnerText + "' has an invalid format");
      }
      // Newer files are refused; for example, a header version of 2.7 against 2.6 throws, while a
      // file at exactly 2.6 runs no migration step at all.
      if (configVersion < fileVersion) {
        throw new FormatException("Header version " + fileVersion + " is not supported");
      }

      log.DebugFormat("Detected configuration version {0} (required: {1})", fileVersion, ConfigurationVersion);

      #region Move old paths to new paths according to the loaded version
      // The checks add up and run in ascending order, so an old file also passes through every
      // later step; for example, a version 1.5 file runs the steps for below 1.6 up to below 2.6.
      // Later steps rely on earlier ones where a value first lands on an intermediate path. This
      // first check uses <=, so it also covers exactly 1.0.
      if (fileVersion <= 1.0) {
        MoveValue(PathSystemSerialnumberObsolete, PathSystemSerialnumber);
        MoveValue(PathGPSAGPSOnDemandEnableObsolete, PathGPSAGPSOnDemandEnable);
        MoveValue(PathGPSAGPSOnDemandConnectionPrimaryObsolete, PathGPSAGPSOnDemandConnectionPrimary);
        MoveValue(PathGPSAGPSOnDemandConnectionSecondaryObsolete, PathGPSAGPSOnDemandConnectionSecondary);
        MoveValue(PathCapabilitiesMMIMenuTreeSupportedObsolete, PathCapabilitiesMMIMenuTreeSupported);
        MoveValue(PathCapabilitiesMMIMessageFontsizeSupportedObsolete, PathCapabilitiesMMIMessageFontsizeSupported);
        MoveValue(PathMMIClickEnableObsolete, PathMMIFeedbackClick);
        MoveValue(PathMMIBeepEnableObsolete, PathMMIFeedbackBeep);
        MoveValue(PathMMIVibrationEnableObsolete, PathMMIFeedbackVibration);
        MoveValue(PathCapabilitiesLanguageSupportedObsolete, PathCapabilitiesLanguageSupported);
        MoveValue(PathPowerVwarnLithiumPolymerObsolete, PathPowerVwarnLithiumPolymer);
        MoveValue(PathGSMAPNObsolete, PathGSMGPRSAPN);
        MoveValue(PathGSMUserObsolete, PathGSMGPRSUser);
        MoveValue(PathGSMPasswordObsolete, PathGSMGPRSPassword);
        // For files at 1.0 or below, the payload selections of the three feedback sections move to
        // the Payload/Selected paths under Guard. The other values of those sections stay where
        // they are until the group moves for versions below 1.7.
        MoveValue(PathFeedbackSOSButtonPayloadObsolete, PathGuardSOSButtonPayloadSelected);
        MoveValue(PathFeedbackAccidentDetectionPayloadObsolete, PathGuardAccidentDetectionPayloadSelected);
        MoveValue(PathFeedbackDeadmanDetectionPayloadObselete, PathGuardDeadmanDetectionPayloadSelected);
      }
      if (fileVersion < 1.1) {
        MoveValue(PathTTSVoiceObsolete, PathTTSVoiceSelected);
      }
      if (fileVersion < 1.2) {
        // MoveGroup moves all children of the old profile group into the new group, then removes
        // the old node together with any ancestors that held nothing else.
        MoveGroup(MaskPocsagProfileObsolete, MaskProfile);
        MoveGroup(MaskCapabilitiesPocsagProfileObsolete, MaskCapabilitiesProfile);
      }
      if (fileVersion < 1.3) {
        // The LowBattery group becomes PowerState, and its Enable value then moves one level down
        // to Enable/LowBattery. Because the new path lies under the old one, MoveValue keeps
        // Enable as the parent of LowBattery.
        MoveGroup(MaskFeedbackLowBatteryObsolete, MaskFeedbackPowerState);
        MoveValue(PathFeedbackPowerStateEnableObsolete, PathFeedbackPowerStateEnableLowBattery);
      }
      if (fileVersion < 1.4) {
        MoveGroup(MaskGSMGPRSMessageLinkObsolete, MaskGSMMessageReception);
      }
      if (fileVersion < 1.5) {
        // The two fixed folders A and B become the numbered folder sets 1 and 2 under
        // MMI/Message/Folder.
        MoveValue(PathPocsagTextFolderAObsolete, Configuration.BuildPath(PathMMIMessageFolderSetXText, 1));
        MoveValue(PathPocsagTextFolderBObsolete, Configuration.BuildPath(PathMMIMessageFolderSetXText, 2));
      }
      if (fileVersion < 1.6) {
        MoveValue(PathPocsagTemperaturCompensationNtcObsolete, PathPocsagTemperaturCompensationTemperatureObsolete);
        MoveValue(PathPocsagTemperaturCompensationPwmObsolete, PathPocsagTemperaturCompensationCorrectionObsolete);
      }
      if (fileVersion < 1.7) {
        // For versions below 1.7, the PostLocalisation values are moved first, to the
        // PostPositioning paths under Guard. The group moves that follow then carry the remaining
        // feedback values into the same Guard sections, where the moved children are appended to
        // the elements that already exist.
        MoveValue(PathFeedbackSOSButtonPostLocalisationObsolete, PathGuardSOSButtonPostPositioning);
        MoveValue(PathFeedbackAccidentDetectionPostLocalisationObsolete, PathGuardAccidentDetectionPostPositioning);
        MoveValue(PathFeedbackDeadmanDetectionPostLocalisationObsolete, PathGuardDeadmanDetectionPostPositioning);
        MoveGroup(MaskFeedbackSOSButtonObsolete, MaskGuardSOSButton);
        MoveGroup(MaskFeedbackAccidentDetectionObsolete, MaskGuardAccidentDetection);
        MoveGroup(MaskFeedbackDeadmanDetectionObsolete, MaskGuardDeadmanDetection);
        MoveGroup(MaskFeedbackLifecheckLocalObsolete, MaskGuardLifecheckLocal);
        MoveGroup(MaskFeedbackLifecheckRemoteObsolete, MaskGuardLifecheckRemote);
        MoveGroup(MaskFeedbackLifecheckProfileObsolete, MaskGuardLifecheckProfile);
      }
      if (fileVersion < 1.8) {
        // MoveValues turns each \d+ into a capture group, so every numbered set found is moved
        // with its number kept; for example, Confirmation/Text/Set3 becomes
        // Confirmation/Set3/Text.
        MoveValues(PathFeedbackMessagingConfirmationTextSetXObsolete, PathFeedbackMessagingConfirmationSetXText,
          @"\d+");
        MoveValues(PathFeedbackMessagingSetXConfirmationTextAnswerDefaultObsolete,
          PathFeedbackMessagingSetXConfirmationAnswerDefault, @"\d+");
        // Two placeholders give two capture groups, which fill Set{0} and Answer{1} in the same
        // order.
        MoveValues(PathFeedbackMessagingSetXConfirmationTextAnswerXObsolete,
          PathFeedbackMessagingSetXConfirmationAnswerX, @"\d+", @"\d+");
      }
      if (fileVersion < 1.9) {
        MoveValue(PathExternalsOutputModeObsolete, PathExternalsMonitoringMode);
        MoveValues(PathBundleSetXMonitoringObsolte, PathBundleSetXMonitoringEnable,
          @"\d+");
        // The older capability was stored at a path ending in PXO. Its presence alone becomes the
        // string PXO under Frequency/Type, whatever value it held, and the old node is then
        // removed.
        if (Exists(PathCapabilitiesFrequencyTypeObsolete)) {
          SetString(PathCapabilitiesFrequencyType, "PXO");
          Remove(PathCapabilitiesFrequencyTypeObsolete);
        }
      }
      if (fileVersion < 2.0) {
        // For versions below 2.0, the raw data output values move from RawDataOutput to
        // Output/RawData under Pocsag and under GSM/MessageReception.
        MoveValue(PathPocsagRawDataOutputObsolete, PathPocsagOutputRawData);
        MoveValue(PathGSMMessageReceptionRawDataOutputObsolete, PathGSMMessageReceptionOutputRawData);
        MoveValues(PathTextTransformationSetXSpeechEnableObsolete, PathTextTransformationSetXEnableSpeech,
          @"\d+");
      }
      if (fileVersion < 2.1) {
        // The flat Lower, Middle and Upper names are turned into nested paths under the Decoder
        // band groups. The step for versions below 2.2 then moves those groups as a whole.
        MoveValue(PathPocsagDecoderAntennaTuningLowerObsolete, PathPocsagDecoderLowerAntennaTuningObsolete);
        MoveValue(PathPocsagDecoderPllLowerObsolete, PathPocsagDecoderLowerPllObsolete);
        MoveValue(PathPocsagDecoderFrequencyLowerObsolete, PathPocsagDecoderLowerFrequencyObsolete);
        MoveValue(PathPocsagDecoderClockTuningLowerObsolete, PathPocsagDecoderLowerClockTuningCPUObsolete);
        MoveValue(PathPocsagDecoderSubprintClockTuningLowerObsolete, PathPocsagDecoderLowerClockTuningTTSObsolete);
        MoveValue(PathPocsagDecoderAntennaTuningMiddleObsolete, PathPocsagDecoderMiddleAntennaTuningObsolete);
        MoveValue(PathPocsagDecoderPllMiddleObsolete, PathPocsagDecoderMiddlePllObsolete);
        MoveValue(PathPocsagDecoderFrequencyMiddleObsolete, PathPocsagDecoderMiddleFrequencyObsolete);
        MoveValue(PathPocsagDecoderClockTuningMiddleObsolete, PathPocsagDecoderMiddleClockTuningCPUObsolete);
        MoveValue(PathPocsagDecoderSubprintClockTuningMiddleObsolete, PathPocsagDecoderMiddleClockTuningTTSObsolete);
        MoveValue(PathPocsagDecoderAntennaTuningUpperObsolete, PathPocsagDecoderUpperAntennaTuningObsolete);
        MoveValue(PathPocsagDecoderPllUpperObsolete, PathPocsagDecoderUpperPllObsolete);
        MoveValue(PathPocsagDecoderFrequencyUpperObsolete, PathPocsagDecoderUpperFrequencyObsolete);
        MoveValue(PathPocsagDecoderClockTuningUpperObsolete, PathPocsagDecoderUpperClockTuningCPUObsolete);
        MoveValue(PathPocsagDecoderSubprintClockTuningUpperObsolete, PathPocsagDecoderUpperClockTuningTTSObsolete);
        // Here the new path Set{0}/ClockTuning/CPU contains the old path Set{0}/ClockTuning.
        // MoveValue therefore keeps the old element, now stripped of its attributes, as the parent
        // of CPU instead of removing it.
        MoveValues(PathPocsagNetworkSetXClockTuningObsolete, PathPocsagNetworkSetXClockTuningCPUObsolete, @"\d+");
        MoveValues(PathPocsagNetworkSetXSubprintClockTuningObsolete, PathPocsagNetworkSetXClockTuningTTSObsolete,
          @"\d+");
      }
      if (fileVersion < 2.2) {
        // This group move also carries the ClockTuning/CPU and ClockTuning/TTS values produced by
        // the previous step into Radio/Network.
        MoveGroup(MaskPocsagNetworkObsolete, MaskRadioNetwork);
        MoveValue(PathPocsagNetworkTimeoutObsolete, PathRadioNetworkTimeout);
        MoveGroup(MaskPocsagTextFixtextObsolete, MaskTextFixtext);
        MoveValue(PathCapabilitiesPocsagTextFixtextDynamicObsolete, PathCapabilitiesTextFixtextDynamic);
        MoveGroup(MaskPocsagRSSICalibrationObsolete, MaskRadioRSSICalibration);
        MoveValue(PathPocsagDFARssiEnterMode3Obsolete, PathRadioRSSICalibrationEnterMode3);
        MoveValue(PathPocsagDFARssiLeaveMode3Obsolete, PathRadioRSSICalibrationLeaveMode3);
        MoveValue(PathPocsagDFARssiCountObsolete, PathRadioRSSICalibrationCount);
        MoveValue(PathPocsagTemperaturCompensationTemperatureObsolete,
          PathRadioTemperaturCompensationTemperature);
        MoveValue(PathPocsagTemperaturCompensationCorrectionObsolete,
          PathRadioTemperaturCompensationCorrection);
        MoveValue(PathPocsagDecoderFrequencyAdjustmentClkTunedObsolete,
          PathRadioTuningFrequencyAdjustmentClkTuned);
        MoveValue(PathPocsagDecoderFrequencyAdjustmentClkNormalObsolete,
          PathRadioTuningFrequencyAdjustmentClkNormal);
        MoveValue(PathPocsagDecoderPwmCalibrationObsolete, PathRadioTuningPwmCalibration);
        MoveValue(PathPocsagDecoderReferenceTuningObsolete, PathRadioTuningReferenceTuning);
        MoveGroup(MaskPocsagDecoderLowerObsolete, MaskRadioTuningLower);
        MoveGroup(MaskPocsagDecoderMiddleObsolete, MaskRadioTuningMiddle);
        MoveGroup(MaskPocsagDecoderUpperObsolete, MaskRadioTuningUpper);
        MoveValue(PathPocsagDecoderBanddistanceObsolete, PathRadioBanddistance);
        MoveValue(PathPocsagDecoderSwitchRangeObsolete, PathRadioSwitchRange);
        MoveValue(PathPocsagDecoderBandObsolete, PathRadioBand);
      }
      if (fileVersion < 2.3) {
        // For versions below 2.3, every value under the IDEA paths moves to the matching Crypto
        // paths. Key sets and toggle pairs keep their numbers through MoveValues.
        MoveValue(PathIDEAOrganisationCodeObsolete, PathCryptoOrganisationCode);
        MoveValues(PathIDEAKeysOAPSetXObsolete, PathCryptoKeysOAPSetX, @"\d+");
        MoveValues(PathIDEAKeysMessageSetXObsolete, PathCryptoKeysMessageSetX, @"\d+");
        MoveValues(PathIDEATogglePairXObsolete, PathCryptoTogglePairX, @"\d+");
      }
      if (fileVersion < 2.4) {
        // A melody Set{0} held its value directly, and that value moves into a Sequence child of
        // the same set. The new path lies under the old one, so the set element is kept as its
        // parent.
        MoveValues(PathMelodySetXObsolete, PathMelodySetXSequence, @"\d+");
        MoveGroup(MaskAudioFileObsolete, MaskAudio);
      }
      if (fileVersion < 2.5) {
        // For versions below 2.5, ReceiveTimeout is moved first. When Enable moves next, the
        // BeaconProcessing element may have only that one child left, and in that case MoveValue
        // removes BeaconProcessing together with it.
        MoveValue(PathPocsagBeaconProcessingReceiveTimeoutObsolete, PathIHOTimeout);
        MoveValue(PathPocsagBeaconProcessingEnableObsolete, PathIHOPocsagBeaconEnable);
      }
      if (fileVersion < 2.6) {
        // For versions below 2.6, four single Pocsag values move to the paths under Radio.
        MoveValue(PathPocsagMessageSuppressionTimeObsolete, PathRadioMessageSuppressionTime);
        MoveValue(PathPocsagMaxErrorPerAddressCodewordObsolete, PathRadioMaxErrorPerAddressCodeword);
        MoveValue(PathPocsagMaxIncorrectCharacterPerMessageObsolete, PathRadioMaxIncorrectCharacterPerMessage);
        MoveValue(PathPocsagEAModeObsolete, PathRadioEAMode);
      }
      #endregion
      // Returns true even when no migration step applied, so that Load stops here for any file
      // with the right header type.
      return true;
    }

    /// <summary>
    /// Reads the /Pager layout. Each Pager/Blocks/Block element with BlockId, Version, BlockLength
    /// and Data children becomes a StorageBlock, and the collected blocks are decoded into this
    /// document through Decode. The method returns false when there is no document element or no
    /// /Pager/Header, and throws FormatException when there is a header but no blocks.
    /// </summary>
    private bool LoadFormat955() {
      var blockList = new List<StorageBlock>();
      string firmwareVersion = string.Empty;
      var alphaList = new List<int>();
      if (DocumentElement == null) {
        return false;
      }
      var pxoHeader = GetNode("/Pager/Header", false);
      if (pxoHeader == null) {
        return false;
      }
      // These three header nodes are fetched before the document is emptied. The detached nodes
      // keep their text, so it can still be copied into the new header afterwards.
      XmlNode fileInfoUserDefined = GetNode("/Pager/Header/FileInfoUserDefined", false);
      XmlNode fileInfoCustomer = GetNode("/Pager/Header/FileInfoCustomer", false);
      XmlNode fileNumber = GetNode("/Pager/Header/FileNumber", false);
      XmlNodeList blocks = DocumentElement.SelectNodes("/Pager/Blocks/Block");
      if ((blocks == null) || (blocks.Count == 0)) {
        throw new FormatException("Could not find any legacy data to load");
      }
      // Each block is parsed on its own. A missing child element, a number that does not parse, or
      // data whose byte count differs from BlockLength drops just that block, and the empty catch
      // swallows the error.
      foreach (XmlNode node in blocks) {
        try {
          int id = Int32.Parse(node.SelectSingleNode("BlockId").FirstChild.Value);
          byte version = byte.Parse(node.SelectSingleNode("Version").FirstChild.Value);
          int length = Int32.Parse(node.SelectSingleNode("BlockLength").FirstChild.Value);
          byte[] data = BinaryString.GetBytes(node.SelectSingleNode("Data").FirstChild.Value);
          if (data.Length == length) {
            // Only this exact combination of id, version and length is shortened to one byte, and
            // length is updated to match, so the stored definition agrees with the data.
            if ((id == 0x8300) && (version == 0) && (length == 5)) {
              data = new[] { data[0] }; // drop padding byte at the end
              length = data.Length;
            }
            // From this block the code takes the firmware version, from the 50 bytes starting at
            // offset 7, and a 32-bit big-endian value at offset 3 whose low eight bits list the
            // available language indexes.
            if ((id == 0x0000) && (version == 0) && (length == 256)) {
              firmwareVersion = System.Text.Encoding.ASCII.GetString(data, 7, 50);
              // The text is cut at the first NUL, and trailing 0xFF and space characters are then
              // removed, so padding of either kind does not end up in the stored version.
              if (firmwareVersion.IndexOf('\0') >= 0) {
                firmwareVersion = firmwareVersion.Substring(0, firmwareVersion.IndexOf('\0'));
              }
              firmwareVersion = firmwareVersion.TrimEnd('\xFF', ' ');
              uint alphaLanguage = BufferAccess.ReadUInt32BigEndian(data, 3);
              // Bit n set adds index n, for n from 0 to 7; for example, a value of 0x05 adds
              // indexes 0 and 2. Higher bits are not examined.
              if ((alphaLanguage & 0x00000001) != 0) {
                alphaList.Add(0);
              }
              if ((alphaLanguage & 0x00000002) != 0) {
                alphaList.Add(1);
              }
              if ((alphaLanguage & 0x00000004) != 0) {
                alphaList.Add(2);
              }
              if ((alphaLanguage & 0x00000008) != 0) {
                alphaList.Add(3);
              }
              if ((alphaLanguage & 0x00000010) != 0) {
                alphaList.Add(4);
              }
              if ((alphaLanguage & 0x00000020) != 0) {
                alphaList.Add(5);
              }
              if ((alphaLanguage & 0x00000040) != 0) {
                alphaList.Add(6);
              }
              if ((alphaLanguage & 0x00000080) != 0) {
                alphaList.Add(7);
              }
            }
            // The flags are set to zero, because no flags are read from the block element.
            var definition = new StorageBlockDefinition(id, version, length, 0x00);
            var block = new StorageBlock(definition, data);
            blockList.Add(block);
          }
        }
        catch {
        }
      }
      // reinit doc and add basic structure
      RemoveAll();
      // Decode calls Clear itself, so it rebuilds the declaration, root and header before the
      // handlers write the block data.
      Decode(blockList);
      // Only element nodes are copied, and their InnerText becomes the text of the matching
      // Header/Info entry.
      if ((fileInfoUserDefined != null) && (fileInfoUserDefined.NodeType == XmlNodeType.Element)) {
        GetNode(Configuration.PathHeaderInfoUserDefined, true).InnerText = fileInfoUserDefined.InnerText;
      }
      if ((fileInfoCustomer != null) && (fileInfoCustomer.NodeType == XmlNodeType.Element)) {
        GetNode(Configuration.PathHeaderInfoCustomer, true).InnerText = fileInfoCustomer.InnerText;
      }
      if ((fileNumber != null) && (fileNumber.NodeType == XmlNodeType.Element)) {
        GetNode(Configuration.PathHeaderInfoFileNumber, true).InnerText = fileNumber.InnerText;
      }
      // The firmware version is written as a string even when no matching block was seen, in which
      // case it keeps its initial value.
      SetString(Configuration.PathSystemFirmwareVersion, firmwareVersion);
      // A fixed list of eight entries is written, matching the eight index bits read above, and
      // each collected index is then marked as available under Language/Available/IndexN.
      SetString(Configuration.PathCapabilitiesLanguageSupported, "GER,ENG,FRE,ITA,DUT,SWE,DAN,SLV");
      for (int index = 0; index < alphaList.Count; index++) {
        SetBool(string.Format(Configuration.PathLanguageAvailableIndexX, alphaList[index]), true);
      }
      return true;
    }

    /// <summary>
    /// The non-throwing lookup used by all out overloads. It returns NotFoundIssue when the path
    /// selects nothing, and FormatIssue when the value attribute is missing or the type attribute
    /// names a different type. A node without a type attribute is accepted for any requested type.
    /// </summary>
    private Issue GetValue(string path, string type, out string value) {
      value = null;
      var node = GetNode(path, false);
      if (node == null) {
        return new NotFoundIssue(Classification.Error, path);
      }
      var val = node.Attributes.GetNamedItem(AttributeValue);
      if (val == null) {
        return new FormatIssue(Classification.Error, path);
      }
      var t = node.Attributes.GetNamedItem(AttributeType);
      // The comparison is exact and case-sensitive, so a node typed "Numeric" fails a request for
      // "numeric".
      if ((t != null) && (t.Value != type)) {
        return new FormatIssue(Classification.Error, path);
      }
      value = val.Value;
      return null;
    }

    /// <summary>
    /// The throwing counterpart of the method above, used by the params overloads. The exception
    /// carries the same kind of Issue and a message naming the path and, for a type mismatch, both
    /// types.
    /// </summary>
    private string GetValue(string path, string type) {
      var node = GetNode(path, false);
      if (node == null) {
        throw new ConfigurationIssueException(
          string.Format("XML path '{0}' not found", path),
          new NotFoundIssue(Classification.Error, path)
        );
      }
      var val = node.Attributes.GetNamedItem(AttributeValue);
      if (val == null) {
        throw new ConfigurationIssueException(
          string.Format("XML element '{0}' has no value", path),
          new FormatIssue(Classification.Error, path)
        );
      }
      var t = node.Attributes.GetNamedItem(AttributeType);
      if ((t != null) && (t.Value != type)) {
        throw new ConfigurationIssueException(
          string.Format("XML element '{0}' has type '{1}' and not '{2}'", path, t.Value, type),
          new FormatIssue(Classification.Error, path)
        );
      }
      return val.Value;
    }

    /// <summary>
    /// Creates the node and any missing ancestors, adds the value and type attributes if they are
    /// absent, and always overwrites the type. Writing a string to a numeric node therefore turns
    /// it into a string node, and numeric getters then fail on it.
    /// </summary>
    private void SetValue(string path, string type, string data) {
      var node = GetNode(path, true);
      var val = node.Attributes.GetNamedItem(AttributeValue);
      if (val == null) {
        val = node.Attributes.Append(node.OwnerDocument.CreateAttribute(AttributeValue));
      }
      var t = node.Attributes.GetNamedItem(AttributeType);
      if (t == null) {
        t = node.Attributes.Append(node.OwnerDocument.CreateAttribute(AttributeType));
      }
      // The type is set before the value, so change listeners that react to the value text already
      // find the new type on the element.
      t.Value = type;
      val.Value = data;
    }

    /// <summary>
    /// Returns the first node matching the XPath, or with create builds the path one segment at a
    /// time. A segment without a position is treated as Name[1]. For a segment with [n], sibling
    /// elements are appended until the n-th exists; for example, creating Entry[3] where none
    /// exists appends three Entry elements. The first lookup uses the path as XPath, while creation
    /// also accepts a backslash as separator.
    /// </summary>
    public XmlNode GetNode(string path, bool create) {
      XmlNode node = SelectSingleNode(path);
      if ((node == null) && create) {
        var delimeter = new[] { '/', '\\' };
        // Leading and trailing separators are trimmed, so an absolute path does not produce an
        // empty first segment.
        path = path.Trim(delimeter);
        string[] names = path.Split(delimeter);
        node = this;
        foreach (string name in names) {
          string tag;
          string key;
          // Only the bracket is searched for: the text before it is the element name to create,
          // and the whole segment is used as the XPath step.
          int pos = name.IndexOf('[');
          if (pos == -1) {
            tag = name;
            key = string.Format("{0}[{1}]", tag, 1);
          }
          else {
            tag = name.Remove(pos);
            key = name;
          }
          XmlNode child = node.SelectSingleNode(key);
          // Each pass appends one more sibling with that name and repeats the step, so positions
          // are filled up in order until the requested one exists.
          while (child == null) {
            XmlElement element = CreateElement(tag);
            node.AppendChild(element);
            child = node.SelectSingleNode(key);
          }
          node = child;
        }
      }
      return node;
    }

    /// <summary>
    /// A recursive merge of one element. With overwrite, all target attributes are replaced by
    /// copies of the source's attributes; without it, the target keeps its own attributes. Child
    /// elements merge by name, and a source child without a same-named target child is imported
    /// whole.
    /// </summary>
    private void Add(XmlNode srcNode, XmlNode dstNode, bool overwrite) {
      if (overwrite) {
        dstNode.Attributes.RemoveAll();
        foreach (XmlAttribute attr in srcNode.Clone().Attributes) {
          var attrNew = dstNode.OwnerDocument.ImportNode(attr, false) as XmlAttribute;
          if (attrNew != null) {
            dstNode.Attributes.Append(attrNew);
          }
        }
      }
      foreach (XmlNode sourceChild in srcNode.ChildNodes) {
        // SelectSingleNode with the child's name returns the first same-named target child, so
        // repeated source siblings all merge into that one.
        XmlNode targetChild = dstNode.SelectSingleNode(sourceChild.Name);
        if (targetChild == null) {
          XmlNode imported = ImportNode(sourceChild, true);
          dstNode.AppendChild(imported);
        }
        else {
          Add(sourceChild, targetChild, overwrite);
        }
      }
    }

    /// <summary>
    /// A post-order walk. Children are processed first, from last to first, so removing one does
    /// not shift the indexes still to visit. A node is tested against the set only when it has no
    /// children left, so a group whose children were all removed is tested itself afterwards.
    /// RemoveMatched drops leaves whose path the set matches, and RemoveUnmatched drops those it
    /// does not.
    /// </summary>
    private static void Filter(ConfigurationFilterSet set, ConfigurationFilterAction action, XmlNode node) {
      string path = GetPathFromNode(node);
      if (path == null) {
        return;
      }
      for (int index = node.ChildNodes.Count - 1; index >= 0; index--) {
        // Elements named Header are skipped at every level of this walk, not just directly under
        // the root.
        if (node.ChildNodes[index].Name != "Header") {
          Filter(set, action, node.ChildNodes[index]);
        }
      }
      if (!node.HasChildNodes) {
        // ConfigurationFilterSet.Match decides by path alone. Paths carry no positions, so all
        // same-named leaves at the same place get the same verdict.
        var result = set.Match(path);
        if ((result && action == ConfigurationFilterAction.RemoveMatched) ||
          (!result && action == ConfigurationFilterAction.RemoveUnmatched)) {
          node.ParentNode.RemoveChild(node);
        }
      }
    }

    /// <summary>
    /// Walks depth-first in document order and adds a node when it carries both type and value
    /// attributes and its path matches. Nodes for which GetPathFromNode returns null, such as text
    /// nodes, end their branch without being visited further.
    /// </summary>
    private static void Search(Regex mask, XmlNode node, ICollection<string> matchList) {
      string path = GetPathFromNode(node);
      if (path == null) {
        return;
      }
      if ((node.Attributes.GetNamedItem(AttributeType) != null) &&
          (node.Attributes.GetNamedItem(AttributeValue) != null)) {
        if (mask.Match(path).Success) {
          matchList.Add(path);
        }
      }
      if (node.HasChildNodes) {
        foreach (XmlNode childNode in node.ChildNodes) {
          Search(mask, childNode, matchList);
        }
      }
    }

    /// <summary>
    /// Walks up through element parents, prefixing each name, and returns the path only if the
    /// chain ends at the document itself; a detached subtree gives null. A text node inside an
    /// attribute maps to the element that owns the attribute. Positions are not included, so the
    /// second of two Set siblings also yields .../Set.
    /// </summary>
    private static string GetPathFromNode(XmlNode node) {
      XmlNode workNode = null;
      if (node.NodeType == XmlNodeType.Element) {
        workNode = node;
      }
      else if (node.NodeType == XmlNodeType.Text && node.ParentNode != null &&
        node.ParentNode.NodeType == XmlNodeType.Attribute) {
        // This case lets the event handlers and Filter turn an attribute's text node into the path
        // of the element that owns it.
        workNode = ((XmlAttribute)(node.ParentNode)).OwnerElement;
      }
      if (workNode == null) {
        return null;
      }
      StringBuilder path = new StringBuilder(128).Append("/").Append(workNode.Name);
      // The loop stops at the first parent that is not an element; for a tree attached to the
      // document, that parent is the document. For example, the Settings element under the root
      // yields /Configuration/Settings.
      while (workNode.ParentNode != null && workNode.ParentNode.NodeType == XmlNodeType.Element) {
        workNode = workNode.ParentNode;
        path.Insert(0, workNode.Name).Insert(0, "/");
      }
      if (workNode.ParentNode == null || workNode.ParentNode.NodeType != XmlNodeType.Document) {
        return null;
      }
      return path.ToString();
    }

    /// <summary>
    /// Moves one value. The old node's value and type are written to newPath through SetValue, and
    /// then every attribute of the old node is removed. The method returns false, and changes
    /// nothing, when the old node, its value or its type is missing.
    /// </summary>
    public bool MoveValue(string oldPath, string newPath) {
      var oldNode = GetNode(oldPath, false);
      if (oldNode == null) {
        return false;
      }
      var val = oldNode.Attributes.GetNamedItem(AttributeValue);
      if (val == null) {
        return false;
      }
      var t = oldNode.Attributes.GetNamedItem(AttributeType);
      if (t == null) {
        return false;
      }
      // All attributes of the old element are removed, not only value and type, which leaves a
      // bare element that can stay in the tree as a plain parent when newPath lies below it.
      oldNode.Attributes.RemoveAll();
      SetValue(newPath, t.Value, val.Value);
      // When newPath lies under oldPath, the old element is now an ancestor of the new value and
      // must stay. Otherwise the code climbs while each parent has fewer than two children and
      // removes the highest node reached. For example, moving GSM/APN to GSM/GPRS/APN removes only
      // APN, because GSM then also holds GPRS.
      if (!newPath.Contains(oldPath)) {
        while ((oldNode.ParentNode != null) && (oldNode.ParentNode.ChildNodes.Count < 2)) {
          oldNode = oldNode.ParentNode;
        }
        Remove(GetPathFromNode(oldNode));
      }
      return true;
    }

    /// <summary>
    /// Builds an anchored regex from the old template, with each field pattern wrapped as a capture
    /// group; for example, .../Melody/Set{0} with \d+ becomes ^.../Melody/Set(\d+)$. Each value
    /// path found by Search is matched again to read the groups, which fill the new template, and
    /// the value is then moved. The result is true if any move succeeded.
    /// </summary>
    private bool MoveValues(string oldPath, string newPath, params object[] fields) {
      bool result = false;
      for (int i = 0; i < fields.Length; i++) {
        // The params array passed in is rewritten in place with the parenthesised patterns.
        fields[i] = "(" + fields[i] + ")";
      }
      string pattern = "^" + string.Format(oldPath, fields) + "$";
      foreach (string path in Search(pattern)) {
        // Search only tests whether a path matches, so the match is repeated here to read the
        // capture groups; group 0 is the whole match and is skipped.
        Match m = Regex.Match(path, pattern);
        object[] new_fields = new object[m.Groups.Count - 1];
        for (int i = 0; i < new_fields.Length; i++) {
          new_fields[i] = m.Groups[i + 1].Value;
        }
        // The group values are strings such as "3", and string.Format inserts them unchanged into
        // the new template.
        result |= MoveValue(path, string.Format(newPath, new_fields));
      }
      return result;
    }

    /// <summary>
    /// Moves all child nodes of the old group under the new path, creating that path if needed, and
    /// then cleans up the old node as MoveValue does. It returns true whenever the old node
    /// existed, even if it had no children; attributes on the old node itself are not carried over.
    /// </summary>
    private bool MoveGroup(string oldPath, string newPath) {
      var oldNode = GetNode(oldPath, false);
      if (oldNode == null) {
        return false;
      }
      // If newPath already exists, the moved children are appended after its existing children, so
      // two same-named children can end up side by side.
      var newNode = GetNode(newPath, true);
      // AppendChild detaches each child from its old parent, so taking index 0 until nothing is
      // left empties the old node.
      while (oldNode.ChildNodes.Count > 0) {
        newNode.AppendChild(oldNode.ChildNodes[0]);
      }
      // The same containment rule as in MoveValue: if the new group lies under the old one, the
      // old element is now an ancestor of the moved children and is kept.
      if (!newPath.Contains(oldPath)) {
        while ((oldNode.ParentNode != null) && (oldNode.ParentNode.ChildNodes.Count < 2)) {
          oldNode = oldNode.ParentNode;
        }
        Remove(GetPathFromNode(oldNode));
      }
      return true;
    }
  }
}
