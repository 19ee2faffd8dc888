using System.Linq;
using System.Runtime.InteropServices;

namespace AMP1_8_M
{
    #region Preset and User Claesses

    #region ipInfo

    /// <summary>
    /// This datatype contains the Unit's local network IP information.
    /// </summary>
    public struct tsIpInfo
    {
        /// <summary>
        /// ByValArray fields are marshalled inline at fixed size, so the array must hold exactly
        /// SizeConst elements before the struct is marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] IpAddress;                // Local IP address
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] IpMask;                   // Local network mask
        /// <summary>
        /// One byte following the eight address bytes, giving 9 bytes in total with no padding
        /// between the byte fields.
        /// </summary>
        public teIpFlags IpFlags;               // Additional flags to determine if the unit will be used as a DHCP server
    }

    #endregion ipInfo

    #region nvRamPresets
    /// <summary>
    /// This datatype contains the Unit's preset information.
    /// </summary>
    public struct tsPreset
    {
       // Channel Statuses
       public byte PresetStatus;

       // Name of Preset
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.PresetNameNumBytes)]
       public char[] PresetName;
 
       // To maintain word boundaries
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
       public byte[] ReservedC;
 
       // Input source that will be recalled upon Startup
       public teSdiInputs SdiInputOnRecall; 
 
       // Reserved bytes
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
       public byte[] ReservedA; 

       // Values relating to the SDI Inputs
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
       public tsSdiInputRelatedData[] SdiData;

       // Reserved bytes
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 92)]
       public byte[] ReservedB;

    }
    #endregion nvRamPresets

    #region tcpVersionInfo
    /// <summary>
    /// This datatype contains the version information for the entire unit. This is separate in case we want to compile these into a structure
    /// outside of the version information queried from the unit.
    /// </summary>
    public struct tsTcpVersionInfo
    {
       // Versions
       public byte ApplicationVersionLsb;
       /// <summary>
       /// Each version is held LSB first, then MSB, so a two-byte version reads as (Msb &lt;&lt; 8)
       /// | Lsb.
       /// </summary>
       public byte ApplicationVersionMsb;

       /// <summary>
       /// Laid out as NvRamVersionLsb then NvRamVersionMsb to match the Constants bytes, giving
       /// 0x100 for the current layout.
       /// </summary>
       public byte NvRamVersionLsb;
       public byte NvRamVersionMsb;

       public byte MainFpgaVersionLsb;
       public byte MainFpgaVersionMsb;

       public byte GraphicsFpgaVersionLsb;
       public byte GraphicsFpgaVersionMsb;

       public byte BootloaderVersionLsb;
       public byte BootloaderVersionMsb;

       // Hardware versions
       public byte MainHardwareVersion;
       /// <summary>
       /// The layout has no Pack setting, so every field here is a byte or byte array and sits
       /// directly after the previous one.
       /// </summary>
       public byte GraphicsHardwareVersion;

       // Reserved for info about the unit's ethernet and I2C state
       public byte ReservedA;

       // Unit Name
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.UNIT_NAME_NUM_BYTES)]
       public byte[] UnitName;

       // Mac address
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
       public byte[] MacAddress;

       // Reserved for future information
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
       public byte[] Reserved;              /* Reserved for future information */
    }
    #endregion tcpVersionInfo

    #region userOptions
    /// <summary>
    /// This datatype contains the Unit's options that are intended to be accessible to the user.
    /// </summary>
    public struct tsUserOptions
    {
       // Various options accessible to the user
       public byte SpeakerMute;
       /// <summary>
       /// These fields hold raw bytes rather than the enums; values must be checked against the
       /// matching limits in Constants.
       /// </summary>
       public byte AnalogOutput;
       public byte SpeakerTrimControl;
       public byte LeftScreenBrightness;              // Brightness of the left display screen
       public byte RightScreenBrightness;             // Brightness of the right display screen
       /// <summary>
       /// The minutes value is split low byte first: 480 (0x01E0) is stored as Lsb 0xE0 and Msb
       /// 0x01.
       /// </summary>
       public byte ScreenSaverTimeLsb;                // LSB of the screen saver setting (time is in minutes)
       public byte ScreenSaverTimeMsb;                // MSB of the screen saver setting (time is in minutes)
       public byte DolbyPaDetect;                     // Dolby Pre-Aquired detection logic setting
       public byte NonAudioDetect;                    // The presence of non-audio setting
       public byte AudioDelay;                        // The audio delay setting
       /* Effective only for the channel being monitored on the Cue Ouput */
       public byte TrimControlEnabled;                // Input trim enable/disable
       /* Tone control */
       public byte VolumeControlOptions;
       /* Allows operator to select the method of viewing features. */
       public byte PairSelectMode;

       /// <summary>
       /// Signed so the tone range TC_MIN..TC_MAX (-12..12) can be held directly.
       /// </summary>
       public sbyte Treble;                             // High frequency tone control parameters
       public sbyte Bass;                               // Low frequency tone control parameters

       /// <summary>
       /// teTcLowCut is byte-backed, so this field is one byte like its neighbours.
       /// </summary>
       public teTcLowCut LowCut;                       // Low end tone control set to On or OFF
       // Reserved Bytes
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
       public byte[] Reserved;                          // Reserved bytes for future development
     
    }
    #endregion userOptions

    #region meter settings
    /// <summary>
    /// This datatype contains the Unit's audio meter settings.
    /// </summary>
    public struct tsMeterInfo
    {
        // Meter scale selection
        public byte Scale;
 
        // Controls how quickly the bar and sample peak move.
        public byte BarBallistic;  
        /// <summary>
        /// Field order fixes the byte offsets the unit reads; all nine fields are single bytes,
        /// making the struct 9 bytes.
        /// </summary>
        public byte FloatBallistic;
 
        // Scaling limits that aren't yet utilized
        public sbyte TopMidLimit;
        /// <summary>
        /// These limits are signed so they can hold levels below zero.
        /// </summary>
        public sbyte BotMidLimit;
        public sbyte Reference;
 
        // Threshold driven color indices that thatn't currently utilized.
       public byte TopColorIndx;
       public byte MidColorIndx;
       public byte BottomColorIndx;
    }
    #endregion meter settings

    #region NvRam
    /// This datatype represents the Unit's non-volatile data.  This just separates it
    /// so it is more understandable.
    public struct tsNvRam
    {
       // NvRamVersion
       public byte NvRamVersionLsb;
       /// <summary>
       /// The first two bytes give the layout version, low byte first, which should be checked
       /// before the rest of the data is read.
       /// </summary>
       public byte NvRamVersionMsb;

       // Setting number (NOT CURRENTLY USED)
       public byte SettingNumberLsb;
       /// <summary>
       /// Stored low byte first like the version field.
       /// </summary>
       public byte SettingNumberMsb;

       // Misc flags
       public byte MiscFlags;
 
       // Reserved for future
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
       public byte[] ReservedA;   
 
       // The unit's default name field
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.UNIT_NAME_NUM_BYTES)]
       public byte[] UnitName;

      // For Word alignment
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
       public byte[] ReservedG;   

       // Reserved for Word alignment
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
       public byte[] ReservedB;
  
       // Ip Address
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
       public byte[] IPAddress;
 
       // Ip mask 
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
       public byte[] IPMask;

       // Reserved for Word alignment
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
       public byte[] ReservedC;
 
       // Meter indicator settings
       public tsMeterInfo MeterInfo;

       // Reserved for Word alignment
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
       public byte[] ReservedD;

       // Various configurable settings
       public tsUserOptions UserOptions;

       // For word alignment
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
       public byte[] ReservedE;

       // Values relating to the SDI Inputs
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
       public tsSdiInputRelatedData[] SdiData;

       // Reserved for future
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
       public byte[] ReservedF;


   }




    #endregion NvRam

    #region UserSettings
    /// <summary>
    /// This datatype represents a subset of the non-volatile data.  This represents the portion of NvRam that contains the user
    /// settings.
    /// </summary>
    public struct tsUserSettings
    {
        // Nvram
        public tsNvRam NvRam;

        // Preset
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.NumPresets)]
        public tsPreset[] Preset;
    }
    #endregion UserSettings

    #endregion Preset and User Claesses

}
