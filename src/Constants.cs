/*
 * Defines the named values shared across the manager: byte-sized enums for stored user settings,
 * preset status, network flags, tone and volume control, meters and pair selection, plus a static
 * Constants class of version numbers, sizes, file names, search patterns and firmware image
 * layout. Most option enums number their choices from 0, end with a NUM_ member equal to the
 * option count for use as an exclusive bound, and add a DEFAULT_ alias. Limit enums instead give
 * minimum, maximum and default values. Several Constants sizes are used as MarshalAs SizeConst
 * values in the structure definitions, so they fix the marshalled byte layout of NvRam and
 * presets. Nothing here holds state or needs calls in any order.
 */
using System;

namespace AMP1_8_M
{
    /// <summary>
    /// Enumerations relevant to the saved settings within the Unit
    /// </summary>
    #region UserSettingsEnums

    enum teUserSettingAreas : byte          /// User setting area enumerations
    {
        /// <summary>
        /// Areas 0 and 1 are followed by NUM_USER_SETTINGS (2), which is one past the last area.
        /// </summary>
        USER_SETTING_AREA_0 = 0,                    
        USER_SETTING_AREA_1 = 1,
        NUM_USER_SETTINGS = 2,
    }

    enum teSpeakerMute : byte               /// Speaker Mute setting enumerations
    {
        /// <summary>
        /// Options take 0 to 2. DEFAULT_SPEAKER_MUTE shares value 1 with SPEAKER_MUTE_HP, so
        /// Enum.ToString on 1 may return either name.
        /// </summary>
        SPEAKER_NEVER_MUTE = 0,                     
        SPEAKER_MUTE_HP,                            
        SPEAKER_MUTE_ALWAYS,                        
        NUM_SPEAKER_MUTE_OPTIONS = 3,
        DEFAULT_SPEAKER_MUTE = SPEAKER_MUTE_HP,
    }

    enum teScreenBrightnessLimits : byte     /// Front display screen brightness setting enumerations
    {
        /// <summary>
        /// As numbers, MAX_SCREEN_BRIGHTNESS (1) is below MIN_SCREEN_BRIGHTNESS (32), so valid
        /// bytes run from MAX up to MIN. The default 0x15 (21) lies inside that range.
        /// </summary>
        MAX_SCREEN_BRIGHTNESS = 0x01,              
        MIN_SCREEN_BRIGHTNESS = 0x20,              
        DEFAULT_SCREEN_BRIGHTNESS = 0x15,          
    }

    enum teScreenSaverTimeLimits : ushort   /// Front display screen saver time setting enumerations
    {
        /// <summary>
        /// Times are in minutes, per the ScreenSaverTime fields in tsUserOptions. The maximum of
        /// 1440 does not fit in a byte, which is why this enum is ushort and the value is stored as
        /// two bytes. For example, the default 480 is 0x01E0, giving LSB 0xE0 and MSB 0x01.
        /// SCREEN_SAVER_OFF (0) lies below the minimum of 5, so it cannot be confused with a valid
        /// time.
        /// </summary>
        MIN_SCREEN_SAVER_TIME = 5,                  
        MAX_SCREEN_SAVER_TIME = 24*60,              
        SCREEN_SAVER_OFF = 0,                       
        DEFAULT_SCREEN_SAVER_TIME = 8*60,           
    }

    enum teDolbyPaDetectOptions : byte      /// Dolby Pre-Announcement detect setting enumerations
    {
        /// <summary>
        /// OFF is 0, ON is 1 and the count is 2. The default aliases ON.
        /// </summary>
        DOLBY_PA_DETECT_OFF = 0,
        DOLBY_PA_DETECT_ON,
        NUM_DOLBY_PA_DETECT_OPTIONS,
        DEFAULT_PA_DETECT_OPTION = DOLBY_PA_DETECT_ON,
    };

    enum teNonAudioDetect : byte            /// Non audio input detect option enumerations
    {
        NON_AUDIO_DETECT_OFF = 0,
        NON_AUDIO_DETECT_ON,
        NUM_AUDIO_DETECT_OPTIONS,
        DEFAULT_NON_AUDIO_DETECT_OPTION = NON_AUDIO_DETECT_ON,
    };

    enum teAudioDelayTimes : byte            /// Audio Delay enumerations
    {
       /// <summary>
       /// The bounds in decimal are 4 for non-audio detect, 84 for PA detect and 160 as the
       /// maximum. The default equals the PA detect minimum, which matches DEFAULT_PA_DETECT_OPTION
       /// being ON.
       /// </summary>
       NO_DELAY = 0,                                 
       MINIMUM_NON_AUDIO_DETECT_DELAY = 0x04,        
       MINIMUM_PA_DETECT_DELAY = 0x54,               
       MAX_AUDIO_DELAY = 0xa0,                       
       DEFAULT_DELAY = MINIMUM_PA_DETECT_DELAY,      
   };

    enum teTrimControlOptions : byte        /// Speaker volume trim enable options
    {
        /// <summary>
        /// Trim control is disabled by default, value 0.
        /// </summary>
        TRIM_CONTROL_DISABLED = 0,
        TRIM_CONTROL_ENABLED,
        NUM_TRIM_CONTROL_OPTIONS,
        DEFAULT_TRIM_CONTROL_OPTION             = TRIM_CONTROL_DISABLED,
    }

    enum teAnalogOutputOptions : byte        /// Speaker Analog Output Option enumerations
    {
       /// <summary>
       /// FIXED is 0 and also the default. CONTROLLED is 1.
       /// </summary>
       ANALOG_OUTPUT_FIXED = 0,                      
       ANALOG_OUTPUT_CONTROLLED,                     
       NUM_ANALOG_OUTPUT_OPTIONS,                    
       DEFAULT_ANALOG_OUTPUT_OPTION = ANALOG_OUTPUT_FIXED,              
   };

    enum teTrimLevelLimits : sbyte          /// Speaker volume trim level value limits enumerations
    {
       /// <summary>
       /// This enum is signed so it can hold negative dB-style levels from -40 up to 12 (0x0c).
       /// MUTE_TRIM_LEVEL is one below the minimum, so it never collides with a real level.
       /// </summary>
       MAX_TRIM_LEVEL = 0x0c,                   
       MIN_TRIM_LEVEL = -40,                    
       MUTE_TRIM_LEVEL = -41,                   
       DEFAULT_TRIM_LEVEL = 0,                  
   };

    enum teSpeakerIconAssigns : byte         /// Speaker icon assignment enumerations
    {
       /// <summary>
       /// As numbers, BOTH (3) equals LEFT (1) | RIGHT (2), although the enum is not marked
       /// [Flags].
       /// </summary>
       SPEAKER_ICON_RESERVED = 0,                   
       SPEAKER_ICON_LEFT,                           
       SPEAKER_ICON_RIGHT,                          
       SPEAKER_ICON_BOTH,                           
   };

    public enum teSdiInputs : byte              /// SDI input enumerations
    {
        /// <summary>
        /// INVALID_SDI_INPUT and NUM_SDI_INPUTS both equal 2, the first index past the two inputs.
        /// </summary>
        SDI_INPUT_1 = 0,
        SDI_INPUT_2 = 1,
        NUM_SDI_INPUTS = 2,
        INVALID_SDI_INPUT = 2,
    };


    #endregion UserSettingsEnumeratios


    /// <summary>
    /// Enumerations relevant to the preset data within the Unit
    /// </summary>

    #region PresetEnumerations

  public  enum tePresetStatus : byte             /// Preset Status enumerations
    {
        /// <summary>
        /// These values are meant for tsPreset.PresetStatus. Byte values other than these two have
        /// no name here.
        /// </summary>
        PRESET_BLANK = 0xff,                
        PRESET_INVALID = 0x00,              
    }


    #endregion PresetEnumerations


    /// <summary>
    /// Enumerations relevant to the Unit's IP and local parameters
    /// </summary>

    #region EthernetEnumerations

     public enum teIpFlags : byte    /// Ethernet IP flags enumerations
    {
        /// <summary>
        /// A single-bit flag byte. Bit 0 enables the DHCP server.
        /// </summary>
        NO_IP_FLAGS         = 0x00,
        ENABLE_DHCP_SERVER  = 0x01,
    }


    #endregion EthernetEnumerations


    /// <summary>
    /// Enumerations relevant to the Unit's local tone control and volume control functions
    /// </summary>

    #region AudioControlEnumerations

   public enum teTcLowCut : byte        ///  Tone control low cut enumerations
    {
        TC_LOW_CUT_DISABLED = 0x00,                /* Default */
        TC_LOW_CUT_ENABLED  = 0x01,
        TC_LOW_CUT_DEFAULT = TC_LOW_CUT_DISABLED
    };

  /// <summary>
  /// The underlying type is int, unlike the byte-based enums, while
  /// tsUserOptions.VolumeControlOptions is a byte, so values must be cast to store them.
  /// </summary>
  public enum teVCO : int         ///   Volume control enumerations
      {
          VOLUME_BALANCE_CONTROL = 0x00,
          LEFT_RIGHT_VOLUME_CONTROL = 0x01,
          NUM_VOLUME_CONTROL_OPTIONS = 0x02,
          DEFAULT_VOLUME_CONTROL_OPTION = VOLUME_BALANCE_CONTROL
      };

   public enum teToneControlLimits : sbyte    /// Tone control range enumerations
    {
        /// <summary>
        /// The signed range runs from -12 to 12 with 0 as the default. It matches the sbyte Treble
        /// and Bass fields of tsUserOptions.
        /// </summary>
        TC_MIN = -12,                              
        TC_MAX = 12,                               
        DEFAULT_TC_LEVEL = 0,                      
    };

    #endregion AudioControlEnumerations


    /// <summary>
    /// Enumerations relevant to the Unit's audio meter configuration
    /// </summary>

    #region MetersEnumerations

   public enum teMeterScales : byte      /// Meter Type range enumerations
    {
       /// <summary>
       /// Seven scales take values 0 to 6, so NUM_MTR_SCALES is 7.
       /// </summary>
       MTR_SCALE_AES = 0x00,
       MTR_SCALE_DIN,
       MTR_SCALE_BBC,
       MTR_SCALE_EBU,
       MTR_SCALE_STD_VU,
       MTR_SCALE_EXTD_VU,
       MTR_SCALE_NORDIC,
       NUM_MTR_SCALES
   };

    enum teMeterBallistics : byte           /// Meter Ballistic options range enumerations
    {
        /// <summary>
        /// Four ballistic options take values 0 to 3, matching NUM_MTR_BALLS = 4.
        /// </summary>
        MTR_BALL_OFF = 0x00,
        MTR_BALL_IEC_TYPE_1 = 0x01,
        MTR_BALL_IEC_TYPE_2 = 0x02,
        MTR_BALL_AVE = 0x03,
        NUM_MTR_BALLS = 0x04
    };


    #endregion MetersEnumerations

    /// <summary>
    /// Enumerations relevant to the metadata of the unit
    /// </summary>

    #region UnitInfoEnumerations


    #endregion UnitInfoEnumerations


    /// <summary>
    /// Enumerations relevant only to internal software operations.
    /// </summary>


    #region PairSelectEnumerations

    [Flags]
    public enum tePairSelectModes : byte   /// Input pair select options
  {
    /// <summary>
    /// Marked [Flags], so SINGLE_PAIR (1) and MONO_CHAN (2) can combine to 3. PSM_NONE (0) means
    /// neither is set.
    /// </summary>
    PSM_NONE = 0x00,
    PSM_SINGLE_PAIR = 0x01,
    PSM_MONO_CHAN = 0x02,
  };

    /// <summary>
    /// Constants for use throughout the Manager software
    /// </summary>
    #endregion PairSelectEnumerations

    internal static class Constants
    {
       
        
        #region Version Numbers

        /// <summary>
        /// Versions use a two-digit major, a dot and a two-digit minor, as in "05.30".
        /// </summary>
        public const string CurrentVersion      /* Firmware version */             = "05.30";
        public const string sCurrentNvRamVersion                                    = "01.00";
        public const byte   NvRamVersionMsb                     = 0x01;
        public const byte   NvRamVersionLsb                     = 0x00;
        /// <summary>
        /// This equals (NvRamVersionMsb &lt;&lt; 8) | NvRamVersionLsb: (1 &lt;&lt; 8) | 0 = 0x100 =
        /// 256, matching "01.00".
        /// </summary>
        public const ushort iCurrentNvRamVersion                = 0x100;
        public const ushort NvRamVersionNoPresets               = 0x05;

        #endregion Version Numbers

        #region  Presets

        /// <summary>
        /// Both values are SizeConst arguments in the structure definitions: 7 tsPreset entries in
        /// tsUserSettings and a 21-char PresetName. They must remain compile-time constants, and
        /// changing them changes the marshalled layout.
        /// </summary>
        public const byte   NumPresets                  = 7;
        public const byte   PresetNameNumBytes          = 21;

        public const string PresetEmptyName                        = "<Empty>";
        public const string PresetDefaultName                      = "AMP1-8-M Preset";

        #endregion Presets


        #region UserSettings

        public const byte DefaultSpeakerAssignmentByte             = 0x99;
        public const byte DefaultPhaseLedsDisplayed                = 0xFF;

        /// <summary>
        /// Sixteen channels over eight pairs means two channels per pair.
        /// </summary>
        public const byte NumPairs                         = 8;
        public const byte NumChannels                      = 16;
        /// <summary>
        /// A pair name spans 2 lines of 8 bytes, 16 bytes in all.
        /// </summary>
        public const byte PairNameNumBytesPerLine          = 8;
        public const byte PairNameNumLines                 = 2;

        /// <summary>
        /// This sets the SizeConst of the UnitName arrays in both tsNvRam and tsTcpVersionInfo.
        /// </summary>
        public const byte UNIT_NAME_NUM_BYTES              = 16;

        #endregion UserSettings

        #region System Settings
        public const sbyte DefaultTrimLevel                     = 0;
        public const string NotApplicable                       = "N/A";

        /// <summary>
        /// The wildcard matches any .txt name containing "Update_Log", which includes names
        /// beginning with LOG_FILE_NAME.
        /// </summary>
        public const string LOG_FILE_SEARCH_NAME  = "*Update_Log*.txt";

        public const string USER_DIRECTORY          = "User";
        public const string PROGRAMMING_DIRECTORY   = "ProgrammingFiles";
        public const string DOCUMENTATION_DIRECTORY = "Resources";
        public const string RESOURCE_DIRECTORY      = "ProgramResources";

        /// <summary>
        /// This equals AMP1_8_M_UNIT_TYPE_INT (3).
        /// </summary>
        public const int HANDLES_UNIT_TYPE        = 3;

        public const string UNIT_TYPE                      = "AMP1-8-M";
        public const string UNIT_TYPE_16M                  = "AMP1-16-M";
        public const string DEFAULT_UNIT_NAME              = UNIT_TYPE;

        public const string PROGRAM_BASE_FOLDER             = "Ralvoria\\AMP1-8-M";
        public const string LOG_FILE_NAME                   = "Ralvoria_AMP1-8-M_Update_Log ";


        /// <summary>
        /// The concatenation happens at compile time, with no separator between UNIT_TYPE and the
        /// folder suffix.
        /// </summary>
        public const string USB_PROGRAMMING_FOLDER_NAME     = UNIT_TYPE + "ProgrammingFiles";

        public const string PROGRAM_TITLE                   = "Ralvoria AMP1-8-M Manager v";

        public const string FTP_DIRECTORY_URI               = "ftp://vendor.example/ProdUpdate/AMP1-8-M/";

        public  const string PROGRAMMING_EXT                = ".woh";
        /// <summary>
        /// This is "*" followed by PROGRAMMING_EXT, so the two must change together.
        /// </summary>
        public  const string PROGRAMMING_FILE_SEARCH_STRING = "*.woh";


        /// <summary>
        /// The all-zero defaults stand apart from DEFAULT_UNIT_IP below, which falls in the IPv4
        /// link-local block.
        /// </summary>
        public const string DefaultIp                       = "0.0.0.0";
        public const string DefaultMask                     = "0.0.0.0";

        public const string DEFAULT_VERSION_STRING_MSB = "00";
        public const string DEFAULT_VERSION_STRING_LSB = "00";

        /// <summary>
        /// This equals DEFAULT_VERSION_STRING_MSB + "." + DEFAULT_VERSION_STRING_LSB.
        /// </summary>
        public const string VERSION_INVALID_ZEROS = "00.00";

        /// <summary>
        /// The same minimum bootloader version appears in two encodings: 0x303 holds major 3 in the
        /// high byte and minor 3 in the low byte. The float 3.03 has no exact binary
        /// representation.
        /// </summary>
        public const float MIN_BL_VERSION_FLOAT = 3.03F;
        public const ushort MIN_BL_VERSION_HEX = 0x303;

        /// <summary>
        /// Type codes 1 to 3. The third matches HANDLES_UNIT_TYPE.
        /// </summary>
        public const ushort MADIE_UNIT_TYPE_INT      =       1;
        public const ushort AMP1_16_M_UNIT_TYPE_INT      =   2;
        public const ushort AMP1_8_M_UNIT_TYPE_INT      =    3;

        public const string MANAGER_UPDATE_EXT  = ".txt";

        public const string DEFAULT_UNIT_IP                 = "169.254.1.1";
        /// <summary>
        /// The value -1 lies below any zero-based index, so it can mark "no unit selected".
        /// </summary>
        public const int INVALID_UNIT_INDEX                 = -1;

        public const string USB_ROOT_FOLDER                 = "Ralvoria";


        /* USB Programming constants */
        public const string SETTINGS_FILE_NAME              = UNIT_TYPE + " Settings";
        /// <summary>
        /// Each pattern matches any PDF whose name contains UNIT_TYPE followed by _MANUAL_ or
        /// _README_.
        /// </summary>
        public const string DOCUMENTATION_MANUAL            = "*" + UNIT_TYPE + "_MANUAL_*.pdf";
        public const string DOCUMENTATION_README            = "*" + UNIT_TYPE + "_README_*.pdf";

        /// <summary>
        /// Five part numbers, each paired by prefix with a file-name stem below. SETTINGS_FN has no
        /// part number counterpart.
        /// </summary>
        public const string MAIN_FPGA_PN                    = "848200";
        public const string GRPX_FPGA_PN                    = "848311";
        public const string PIC_CODE_PN                     = "848308";
        public const string PIC_BL_INSTALLER_PN             = "848310";
        public const string PIC_FACTORY_SET_PN              = "848313";

        public const string SETTINGS_FN                     = "PIC_8_SETTINGS";
        public const string MAIN_FPGA_FN                    = "MAIN_FPGA";
        public const string GRPX_FPGA_FN                    = "GRPX_8_FPGA";
        public const string PIC_CODE_FN                     = "PIC_8_MAIN";
        public const string BL_INSTALLER_FN                 = "PIC_8_BL_INST";
        public const string PIC_FACTORY_SET_FN              = "PIC_8_FACTORY";

        /// <summary>
        /// Settings files use this extension, which differs from PROGRAMMING_EXT.
        /// </summary>
        public const string SETTINGS_FILE_EXTENSION         = ".wcfg"; 

        public const int MAX_NUM_LOG_FILES                  = 100;
        public const string WEB_SITE                        = "http://www.vendor.example/";

        public const string FTP_SITE_USER_NAME              = "<ftp-user>";
        public const string FTP_SITE_PASSWORD               = "<ftp-password>";

        #endregion System Settings



        #region File Content Parameters
        /// <summary>
        /// 0x001FFFFF is 2^21 - 1 = 2,097,151, one byte short of 2 MiB.
        /// </summary>
        public const int GrpxFPGADataLength                 = 0x001FFFFF;           // 2 Meg
        /// <summary>
        /// 0x000FFFFF is 2^20 - 1 = 1,048,575.
        /// </summary>
        public const int MainFPGADataLength                 = 0x000FFFFF;           // 1 Meg
        /// <summary>
        /// This offset equals FlashBlockSize, 0x1000 or 4096.
        /// </summary>
        public const uint PICProgResetVectorOffset          = 0x00001000;     
        /// <summary>
        /// This start address is 0x10000 (64 KiB) below PICProgFlashStart.
        /// </summary>
        public const uint PICProgFlashStart_0102            = 0x9D010000;
        public const uint PICProgFlashStart                 = 0x9D020000;     
        /// <summary>
        /// From PICProgFlashStart to this end, inclusive, spans 0xC0000 bytes (786,432).
        /// </summary>
        public const uint PICProgFlashEnd                   = 0x9D0DFFFF;
        /// <summary>
        /// 0x60000 is 393,216 bytes, or 96 blocks of FlashBlockSize.
        /// </summary>
        public const uint PICProgDataLength                 = 0x00060000;           // 384K
        public const int blipProgressIncrement               = 6;
        public const uint FlashBlockSize                    = 0x1000;       /* 4 K */

        #endregion
    }
}
