using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Collections;
using System.Linq;

namespace AMP1_8_M
{
	/// <summary>
	/// Builds the names, header layout and checksums of the programming image files, and finds
	/// which image versions are present in the programming folder.
	/// </summary>
	internal class cProgrammingFiles
	{
        public enum fileTypes
        {
            MainFPGA = 0,
            GraphicsFPGA,
            PICMainCode,
            PICSettings,
            PICBlInstaller,
            PICFactorySettings,
        }
        #region NET_VARS
        public cVersionSetProgrammingFiles VsProgFiles;          // Holds the versions of all the required programming files of a boards optional target firmware

        private bool AllProgFilesFound = false;

        public string USB_Drive;

        private string USB_LastPath;                    //  Remember current path

        private ArrayList _CurrentUSBFiles;
        #endregion
        
        private static LogFile Logger;

        public static void SetLogFile(LogFile log)
        {
            Logger = log;
        }

		/// <summary>
		/// Collects the version numbers of all the available programming files.
		/// </summary>
		/// <returns>Always false</returns>
		public bool Initialize()
        {
            // Cleared first so callers never see a true left over from an earlier scan.
            AllProgFilesFound = false;

            // A new set is made on each call, so versions from an earlier scan never carry over.
            VsProgFiles = new cVersionSetProgrammingFiles();
            GetAllFileVersions();
            return false;
        }

        /// <summary>
        /// The system drive's root; where the system names none (as under Mono), the folder that
        /// the environment variable AMP1_8_M_ROOT names.
        /// </summary>
        public static string InstallRoot
        {
            get
            {
                return (Environment.SystemDirectory != "") ? Path.GetPathRoot(Environment.SystemDirectory) : Environment.GetEnvironmentVariable("AMP1_8_M_ROOT");
            }
        }
        /// <summary>
        /// Returns the path to the user folder.
        /// </summary>
        public static string UserPath
        {
            get
            {
                return Path.Combine(InstallRoot, @"Ralvoria\AMP1-8-M", "User");
            }
        }
        /// <summary>
        /// Returns the path to the resources
        /// </summary>
        public static string ResourcePath
        {
            get
            {
                return Path.Combine(InstallRoot, @"Ralvoria\AMP1-8-M", "Resources");
            }
        }

        /// <summary>
        /// Returns the path to the programming files.
        /// </summary>
        public static string ProgrammingPath
        {
            get
            {
                return Path.Combine(InstallRoot, @"Ralvoria\AMP1-8-M", "ProgrammingFiles");
            }
        }
        public string USBPath
        {
			get
		    {
				// Accepts only a bare drive spec of two characters with the colon second, such as
				// "E:". Anything else gives "" rather than an exception.
				if (!string.IsNullOrEmpty(USB_Drive) && USB_Drive.Trim().Length == 2 && USB_Drive.IndexOf(':') == 1)
				{
                    DriveInfo di = new DriveInfo(USB_Drive);
                    if (Directory.Exists(di.Name))
                    {
                        return Path.Combine(di.Name, "Ralvoria");
                    }
                }
                return "";
            }
        }

        public ArrayList CurrentUSBFiles
        {
            get
            {
                // The list is rebuilt only when the drive differs from the last remembered path.
                // Otherwise the cached list is returned.
                if (USB_Drive != USB_LastPath)
                {
                    _CurrentUSBFiles = new ArrayList();
                    _CurrentUSBFiles = getUSBFiles();
				}
                return _CurrentUSBFiles;
            }
        }


        public bool GetAllProgrammingFileVersions(out cVersionSetProgrammingFiles VsOut)
        {
            VsOut = VsProgFiles;
            return AllProgFilesFound;
        }

        public static string FormatProgrammingFileName(string PartNumber, string RootName, string FileVersion)
        {
            // Example: ("848200", "MAIN_FPGA", "01.16") gives "848200_MAIN_FPGA_V01.16.woh".
            string sFormatted = "{0}_{1}_V{2}{3}";

            // Any empty part gives "", so the caller gets no half-built name.
            if (string.IsNullOrEmpty(PartNumber) || string.IsNullOrEmpty(RootName) || string.IsNullOrEmpty(FileVersion))
            {
                return "";
            }
            
            return string.Format(CultureInfo.InvariantCulture, sFormatted, PartNumber, RootName, FileVersion, ".woh");
        }

        public string GetLocalProgrammingFileName(fileTypes ftype)
        {
            string r = null;
            string sBaseName = "";
            string PartNumber = "";
            // Default version, kept only if the switch does not set one. The settings and factory
            // cases set r directly and never use it.
            string VString = "01.00";

            switch (ftype)
            {
                case fileTypes.MainFPGA:
                    sBaseName = "MAIN_FPGA";
                    PartNumber = Constants.MAIN_FPGA_PN;
                    VString = VsProgFiles.MainFpga.VString;
                    break;

                case fileTypes.GraphicsFPGA:
                    sBaseName = "GRPX_8_FPGA";
                    PartNumber = Constants.GRPX_FPGA_PN;
                    VString = VsProgFiles.Graphics.VString;
                    break;

                case fileTypes.PICMainCode:
                    sBaseName = "PIC_8_MAIN";
                    PartNumber = Constants.PIC_CODE_PN;
                    VString = VsProgFiles.PicApp.VString;
                    break;

                case fileTypes.PICBlInstaller:
                    sBaseName = "PIC_8_BL_INST";
                    PartNumber = Constants.PIC_BL_INSTALLER_PN;
                    VString = VsProgFiles.PicBootloader.VString;
                    break;

                case fileTypes.PICSettings:
                    r = "AMP1-8-M Settings.wcfg";
                    break;

                case fileTypes.PICFactorySettings:
					// The factory settings name comes from what is on disk, not from a version,
					// and can be null when no such file exists.
					r = getLocalProgrammingFileName(Constants.PIC_FACTORY_SET_PN);
                    break;
            }
            // Only the firmware cases reach here with r still null and build the name from part
            // number, base name and version.
            if (r == null)
            { 
				r = FormatProgrammingFileName(PartNumber, sBaseName, VString);
            }
            return r;
        }

        /// <summary>
        /// Looks at all the files in the programming folder for downloadable firmware.
        /// </summary>
        /// <returns>An array of strings of all the found file name(s)</returns>
		private string[] FindProgrammingFileNames()
		{
			ArrayList allFileNames = new ArrayList();
			string[] sReturn = null;

			// One search per part number. The factory settings file is the only one with the .wcfg
			// extension.
			allFileNames.AddRange(Directory.GetFiles(ProgrammingPath, "*" + Constants.MAIN_FPGA_PN + "*.woh"));
			allFileNames.AddRange(Directory.GetFiles(ProgrammingPath, "*" + Constants.GRPX_FPGA_PN + "*.woh"));
			allFileNames.AddRange(Directory.GetFiles(ProgrammingPath, "*" + Constants.PIC_CODE_PN + "*.woh"));
			allFileNames.AddRange(Directory.GetFiles(ProgrammingPath, "*" + Constants.PIC_BL_INSTALLER_PN + "*.woh"));
			allFileNames.AddRange(Directory.GetFiles(ProgrammingPath, "*" + Constants.PIC_FACTORY_SET_PN + "*.wcfg"));

			sReturn = new string[allFileNames.Count];
			for (int n = 0; n < allFileNames.Count; n++)
			{
				sReturn[n] = Convert.ToString(allFileNames[n], CultureInfo.InvariantCulture);
			}
			return sReturn;
		}

		/// <summary>
		/// Gets version info from the filename.
		/// </summary>
		/// <param name="FileName">Entire file name including <br />
		/// path, e.g "Ralvoria/AMP1-8-M/ProgrammingFiles/848311_GRPX_8_FPGA_V01.xx.woh"</param>
		/// <returns></returns>
		private cVersion GetVersionFromFileName(string FileName)
		{
			// A missing or too-short name returns an empty cVersion instead of throwing.
			cVersion r = new cVersion();
			FileName = Path.GetFileNameWithoutExtension(FileName);
			if (FileName == null)
				return r;

			// Need to be long enough to contain a version number
			if (14 > FileName.Length)
				return r;

			// The rearmost five characters are the 'xx.xx' version number
			string sVersionNumber = FileName.Substring(FileName.Length - 5, 5);
			r.VString = sVersionNumber;
			return r;
		}

		/// <summary>
		/// Gets the version info from each of the found programming files.
		/// </summary>
		private void GetAllFileVersions()
		{
            string[] sFiles = FindProgrammingFileNames();
            string sItem = null;

			string sMainFpga   = null;
			string sGraphics   = null;
			string sPicBootloader = null;
			string sPicApp     = null;
			string sPicFactory = null;

            // Starts true and is cleared by any missing part below.
            AllProgFilesFound = true;

			for (int n = 0; n < sFiles.Length; n++)
			{
				// If several files hold the same part number, the last one in the list wins.
				sItem = sFiles[n];

				if (-1 < sItem.IndexOf(Constants.MAIN_FPGA_PN))
					sMainFpga = sItem;

				if (-1 < sItem.IndexOf(Constants.GRPX_FPGA_PN))
					sGraphics = sItem;

				if (-1 < sItem.IndexOf(Constants.PIC_CODE_PN))
					sPicApp = sItem;

				if (-1 < sItem.IndexOf(Constants.PIC_BL_INSTALLER_PN))
					sPicBootloader = sItem;

				if (-1 < sItem.IndexOf(Constants.PIC_FACTORY_SET_PN))
					sPicFactory = sItem;
			}

            //  Check all found - there should be 5
            if (sMainFpga == null)
            {
                Logger.WriteToLog("Unable to get main fpga programming file.");
                AllProgFilesFound = false;
            }
            if (sGraphics == null)
            {
                Logger.WriteToLog("Unable to get graphics fpga programming file.");
                AllProgFilesFound = false;
            }
            if (sPicApp == null)
            {
                Logger.WriteToLog("Unable to get main application programming file.");
                AllProgFilesFound = false;
            }
            if (sPicBootloader == null)
            {
                Logger.WriteToLog("Unable to get main bootloader programming file.");
                AllProgFilesFound = false;
            }
            if (sPicFactory == null)
            {
                Logger.WriteToLog("Unable to get main factory settings.");
                AllProgFilesFound = false;
            }

            // A part that was not found still gets an empty cVersion here, because
            // GetVersionFromFileName accepts null.
            VsProgFiles.MainFpga = GetVersionFromFileName(sMainFpga);
			VsProgFiles.Graphics = GetVersionFromFileName(sGraphics);
			VsProgFiles.PicApp = GetVersionFromFileName(sPicApp);
			VsProgFiles.PicBootloader = GetVersionFromFileName(sPicBootloader);
			VsProgFiles.PicFactorySet = GetVersionFromFileName(sPicFactory);
		}

        /// <summary>
        /// Gets the part number from the programming file name in parameter. Always takes the first
        /// 6 letters of the file name.
        /// </summary>
        /// <param name="filename">File name for which we need the part number</param>
        /// <returns>The part number in the file name.</returns>
		public static string FilePartnumber(string filename)
        {
			// Throws if the name is shorter than six characters.
			return filename.Substring(0, 6);
        }

		/// <summary>
		/// Retrieves the name of the programming file that supports the indicated part number.
		/// </summary>
		/// <param name="PartNumber">Hardware's part number</param>
		/// <returns></returns>
		public string getLocalProgrammingFileName(string PartNumber)
		{
			ArrayList myFiles = new ArrayList();

			DirectoryInfo MyPath = new DirectoryInfo(ProgrammingPath);
			FileSystemInfo[] Files = MyPath.GetFileSystemInfos(PartNumber.Trim() + "_*.*");

			// Sorted by name, and the first entry is taken, which is the lowest version when names
			// differ only in version.
			myFiles.AddRange((from FileSystemInfo f in Files orderby f.Name select f).ToArray());

			if (myFiles.Count > 0)
				return Path.GetFileName(((FileSystemInfo)myFiles[0]).FullName);
			return null;
		}

		/// <summary>
		/// Retrieves the name of the programming file that supports the indicated part number.
		/// </summary>
		/// <param name="PartNumber">Hardware's part number</param>
		/// <returns></returns>
		public string getLocalResourceFileName(string PartNumber)
		{
			ArrayList myFiles = new ArrayList();

			DirectoryInfo MyPath = new DirectoryInfo(ResourcePath);
			FileSystemInfo[] Files = MyPath.GetFileSystemInfos(PartNumber.Trim() + "_*.*");

			// Same rule as for programming files: the first match by name order is taken.
			myFiles.AddRange((from FileSystemInfo f in Files orderby f.Name select f).ToArray());

			if (myFiles.Count > 0)
				return Path.GetFileName(((FileSystemInfo)myFiles[0]).FullName);
            return null;
        }

        public static string getLocalResourceFileNameByLookup(string Search)
        {
            ArrayList myFiles = new ArrayList();

            DirectoryInfo MyPath = new DirectoryInfo(ResourcePath);
            // Search may carry a path and wildcards. Only its file-name part is matched inside the
            // resource folder.
            FileSystemInfo[] Files = MyPath.GetFileSystemInfos(Path.GetFileName(Search));
			myFiles.AddRange((from FileSystemInfo f in Files orderby f.Name select f).ToArray());

            if (myFiles.Count > 0)
                return Path.Combine(ResourcePath, Path.GetFileName(((FileSystemInfo)myFiles[myFiles.Count - 1]).FullName));
            return null;
        }
        /// <summary>
		/// Will delete before an update downloaded file whose filename's first 6 letters contain<br />
        /// the same part number as that of your PCB.
        /// </summary>
        /// <param name="PartNumber">Part number for which we will eliminate "old" obsolete files locally</param>
        /// <returns>False only if deleting failed in both folders</returns>
        public static bool DeleteOldFiles(string PartNumber)
        {
            // The results of the two folders are OR-ed, so the method reports success when either
            // folder was cleared.
            bool fReturn = false;
            // The part number may appear anywhere in the name, not only in the first six letters.
            string[] myFiles = Directory.GetFiles(ProgrammingPath, "*" + PartNumber + "*.*");
            fReturn |= DeleteFileArray(myFiles);

            myFiles = Directory.GetFiles(ResourcePath, "*" + PartNumber + "*.*");
            fReturn |= DeleteFileArray(myFiles);

            return fReturn;
        }

        private static bool DeleteFileArray(string[] sFiles)
        {
            // Stops at the first file that cannot be deleted. Later files in the array are left in
            // place.
            for (int i = 0; i < sFiles.Length; i++)
            {
                try
                {
                    File.Delete(sFiles[i]);
					Logger.WriteToLog("File " + sFiles[i] + " deleted.");
				}
                catch
                {
                    MessageBox.Show("The old file: " + Path.GetFileName(sFiles[i]) + " cannot be removed.  It is in use or set to ReadOnly.");
                    return false;
                }
            }
            return true;
        }
        

        private ArrayList getUSBFiles()
        {
            ArrayList myFiles = new ArrayList();

			if (!string.IsNullOrEmpty(USBPath) && Directory.Exists(USBPath))
			{
				DirectoryInfo MyPath = new DirectoryInfo(USBPath);
				// The lock is on a new local object, so it does not serialise anything between
				// threads.
				lock (MyPath)
				{
					// On Windows '?' matches exactly one character, so only names with a space in
					// the second position match.
					FileSystemInfo[] Files = MyPath.GetFileSystemInfos("? *.wcfg");			// '? *' makes sure files start with letter or number
					myFiles.AddRange((from FileSystemInfo f in Files orderby f.Name select f).ToArray());
				}
			}
			return myFiles;
        }

		public static string GetFileTypeString(fileTypes FileType)
		{
			// A value outside the enum returns this text, which is then written into the header as
			// the file type.
			string s = "INVALID TYPE";
			switch (FileType)
			{
				case fileTypes.MainFPGA:
					s = "MAIN_FPGA";
					break;
				case fileTypes.GraphicsFPGA:
					s = "GRPX_8_FPGA";
					break;
				case fileTypes.PICMainCode:
					s = "PIC_8_MAIN";
					break;
				case fileTypes.PICSettings:
					s = "PIC_8_SETTINGS";
					break;
				case fileTypes.PICBlInstaller:
					s = "PIC_8_BL_INST";
					break;
				case fileTypes.PICFactorySettings:
					s = "PIC_8_FACTORY";
					break;
			}
			return s;
		}

		/// <summary>
		/// Saves to file one of the programming files.  Ralvoria programming files have a header
		/// and checksums.  This method writes both.
		/// </summary>
		/// <param name="file"></param>
		/// <param name="data"></param>
		/// <param name="FileType"></param>
		/// <param name="VersionString"></param>
		/// <returns></returns>
		public bool Save(string file, byte[] data, fileTypes FileType, string VersionString)
		{
            Logger.WriteToLog(" -- Attempting to write file: ");
            Logger.WriteToLog(file);
            Logger.WriteToLog("");

            // The return value is true on failure. Empty or null data also returns true, and
            // nothing is written.
            bool fReturn = false;

			if (null == data || data.Length == 0)
			{
                fReturn = true;
            }
            else
			{
				try
				{
                    if (!Directory.Exists(Path.GetFullPath(file)))
                        Directory.CreateDirectory(Path.GetDirectoryName(file));

					if (File.Exists(file))
						File.Delete(file);

					using (BinaryWriter bw = new BinaryWriter(File.OpenWrite(file)))
					{
						// Segment1 = File Type
						string sSegment1 = GetFileTypeString(FileType);

						// Segment2 = File Date
						string sSegment2 = FixedLengthPadding(sSegment1, "", 16);
						sSegment2 += FixedLengthPadding("DATE:", System.DateTime.Now.ToString("yyyyMMdd"), 16);
						sSegment2 += FixedLengthPadding("TIME:", System.DateTime.Now.ToString("HH:mm"), 16);
						sSegment2 += FixedLengthPadding("VERSION:", VersionString, 16);

						// Put it all together
						byte[] headerRow1 = System.Text.Encoding.UTF8.GetBytes(sSegment2);
						byte[] headerRow2 = new byte[4] { 00, 00, 00, 00 };
                        byte[] headerRow3 = new byte[8] { 00, 00, 00, 00, 00, 00, 00, 00 };

						// Assemble it all
						int headerLength = (headerRow1.Length + headerRow2.Length + 4 + headerRow3.Length + data.Length);
                        byte[] FinalArray = new byte[headerLength];
						for (int k = 0; k < headerRow1.Length; k++)
						{
							FinalArray[k] = headerRow1[k];
						}

						// The length of the data, big-endian format
						headerRow2 = BitConverter.GetBytes(data.Length);
						Array.Reverse(headerRow2);
                        for (int k = 0; k < headerRow2.Length; k++)
                        {
                            FinalArray[headerRow1.Length + k] = headerRow2[k];
						}

						// Final reserved bytes always zeros
						for (int k = 0; k < (headerRow3.Length); k++)
						{
							FinalArray[headerRow1.Length + headerRow2.Length + 4 + k] = 00;
                        }

						for (int k = 0; k < (data.Length); k++)
						{
							FinalArray[k + headerRow1.Length + headerRow2.Length + 4 + headerRow3.Length] = data[k];
						}

						// Update the file checksum with the part 2 offset.
						FinalArray = setFileHeaderCheckSum(FinalArray, headerRow1.Length + headerRow2.Length);

						// Store everything
						bw.Write(FinalArray);
						bw.Close();
					}
				}
                catch (Exception e)
				{
					fReturn = true;

                    Logger.WriteToLog(" -- File write failed.  Details: ");
                    Logger.LogError(e);
                }
            }

            if (!fReturn)
            {
                Logger.WriteToLog(" -- File write ok.");
            }

            return fReturn;
        }

		/// <summary>
		/// Removes the trailing FF's found in the graphics flash data that's returned from the device.
		/// </summary>
		/// <param name="InData"></param>
		/// <returns></returns>
		public static byte[] TrimGraphicsFlashData(byte[] InData)
		{
			uint i;
			// For an array of length L, the loop scans down from the last byte. newSize becomes
			// one past the last byte that is not 0xFF, and the scan then stops.
			uint cSize = (InData == null) ? 0 : (uint)InData.Length;
			uint newSize = cSize;

			if (InData == null)
				return null;
			for (i = cSize - 1; (cSize == newSize && i > 0); i--)
			{
				if (0xFF != InData[i])
					newSize = i + 1;
			}
			// Resize to 4K sector
			uint newSizeROUND = newSize;
			// Rounds up to a whole 4 KB sector. Example: newSize 0x1234 becomes 0x2000, and 0x2000
			// stays 0x2000.
			if (0 != (newSizeROUND % Constants.FlashBlockSize))
				newSizeROUND = newSize + (Constants.FlashBlockSize - (newSize % Constants.FlashBlockSize));
			Array.Resize<byte>(ref InData, (int)newSizeROUND);
			return InData;
		}

		/// <summary>
		/// Loads the programming file image, checksum, and version from file(s).  File names are set up as:
		/// [PARTNUMBER]_[DESCRIPTION]_V[VERSION].[xxx]  (e.g. 848211_MAIN_FPGA_V1.16.bin)
		/// </summary>
		/// <param name="file"></param>
		/// <param name="FileVersion"></param>
		/// <returns></returns>
		public byte[] Open(string file, out cVersion FileVersion)
        {
            cFileInfo info = new cFileInfo();

            byte[] image = null;
            FileVersion = new cVersion();

            if (!File.Exists(file))
                throw new Exception(" -- " + file + " does not exist.");

			byte[] byData;
			using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
			{
				uint iDataSize = 0;

				byData = new byte[reader.BaseStream.Length];
				reader.Read(byData, 0, byData.Length);
				// The checksum is checked over the whole file before any header field is trusted.
				if (isFileCheckSumValid(byData))
				{
					// Read into header portion
					reader.BaseStream.Position = 0;

					{
						// READ 64-BYTE HEADER
						// Section 1, 16 bytes
						byte[] hdrdat = new byte[64];
						reader.Read(hdrdat, 0, 64);
						string sSegment1 = System.Text.Encoding.UTF8.GetString(hdrdat);
						// The type segment is padded with '_', so trailing underscores are
						// removed. Only the first 15 characters are read.
						info.Type = sSegment1.Substring(0, 15).TrimEnd(('_'));		// Remove trailing _
						info.Date = RemovePadding(sSegment1.Substring(16, 15));
						info.Time = RemovePadding(sSegment1.Substring(32, 15));

						// Section 2, 16 bytes
						try
						{
							// Within the version segment, major is at offset 10 and minor at 13.
							// Example: "VERSION:__01.16_" gives 0x01 << 8 + 16 = 272. Any other
							// layout falls back to 0.
							string sMajor = sSegment1.Substring(16 * 3 + 10, 2);
							string sMinor = sSegment1.Substring(16 * 3 + 13, 2);
							info.Version = (ushort)((byte.Parse(sMajor) << 8) + byte.Parse(sMinor));
						}
						catch
						{
							info.Version = 0;
						}

						// Section 3, last four bytes, image length.
						byte[] buf = new byte[4];
						reader.Read(buf, 0, buf.Length);
						Array.Reverse(buf);
						iDataSize = BitConverter.ToUInt32(buf, 0);

						// Section 4, 4 more bytes (reserved (should be zeros))
						byte[] buffer4 = new byte[4];
						reader.Read(buffer4, 0, buffer4.Length);

                        // Section 5, 8 more bytes (reserved (should be zeros))
                        byte[] buffer5 = new byte[8];
                        reader.Read(buffer5, 0, buffer5.Length);
                    }

					// Read data into image
					long l = reader.BaseStream.Length;
					// 16 * 5 is the 80 bytes of header, length, checksum and reserved bytes. The
					// rest must equal the stored length.
					byte[] imageData = new byte[l - (16 * 5)];
					if (imageData.Length != iDataSize)
						throw new Exception(" -- " + file + " reported length mismatch. Expected: " + iDataSize + " Obtained: " + imageData.Length);
					reader.BaseStream.Position = (16 * 5);
					reader.Read(imageData, 0, imageData.Length);

					image = imageData;
					FileVersion.VInt = info.Version;
				}
				else
				{
					throw new Exception(" -- " + file + " has an invalid checksum.");
				}
			}
			return image;
        }

        public static byte[] setFileHeaderCheckSum(byte[] b, int offset = 4)
        {
            uint iSum = 0;

            for (int j = 0; j < b.Length; j++)
            {
                iSum += (uint)b[j];
            }

            // The sum is negated, so the stored value is the two's complement of the byte sum
            // taken while the slot was zero.
            iSum = (uint)-iSum;
            byte[] chks = BitConverter.GetBytes(iSum);

            // Stored most significant byte first, at offset to offset + 3.
            b[0 + 3 + offset] = chks[0];
            b[0 + 2 + offset] = chks[1];
            b[0 + 1 + offset] = chks[2];
            b[0 + 0 + offset] = chks[3];

            return b;
        }

        public static bool isFileCheckSumValid(byte[] b)
        {
			int iOffset;
			uint iContent = 0;

			// Sum up file content not including checksum values
			for (int i = 0; i < b.Length; i++)
			{
				// Skips bytes 68 to 72. Byte 72 is a reserved byte written as zero, so skipping it
				// leaves the sum the same as when it was written.
				if (i < (16 * 4 + 4) || i > ((16 * 4 + 4) + 4))
					iContent += (uint)b[i];
			}
			iContent = (uint)-iContent;

			// Verify file checksum
			iOffset = 16 * 4 + 4;
			byte[] chks = BitConverter.GetBytes(iContent);
			byte[] embdChks = new byte[4];
			embdChks[3] = chks[0];
			embdChks[2] = chks[1];
			embdChks[1] = chks[2];
			embdChks[0] = chks[3];
			for (int i = 0; i < 4; i++)
			{
				if (b[i + iOffset] != embdChks[i])
					return false;
			}
			return true;
        }

        /// <summary>
        /// Returns a string consisting of the name / value pair with the remainder "filled" using
        /// the underscore character.
        /// </summary>
        /// <param name="segmentName">Name of the segment</param>
        /// <param name="segmentValue">Value to associate with the name</param>
        /// <param name="RequiredLength">Length to allocate to the header segment</param>
        /// <returns></returns>
        private static string FixedLengthPadding(string segmentName, string segmentValue, int RequiredLength)
        {
            char chSeparator = '_';
            StringBuilder sb = new StringBuilder();
            // A trailing '_' is always added to the value. Example: ("VERSION:", "01.16", 16)
            // gives "VERSION:__01.16_".
            segmentValue += chSeparator;

            sb.Append(segmentName);

            // Calculate number of separators necessary
            int pad = RequiredLength - (segmentName.Length + segmentValue.Length);
            // Overlong input is not cut, so the result can be longer than RequiredLength.
            if (pad < 0)
                pad = 0;

            sb.Append(chSeparator, pad);
            sb.Append(segmentValue);
            return sb.ToString();
        }

        /// <summary>
        /// Extracts the actual information from the header segments, removing the characters "DATE:" for
        /// example, and then removing leading and trailing separator characters.
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        private static string RemovePadding(string segment)
        {
            // Keeps everything from the ':' on, then drops the ':' and the underscores after it.
            // Throws if the segment has no ':'.
            string s = segment.Substring(segment.IndexOf(':'), segment.Length - segment.IndexOf(':'));
            s = s.TrimStart(':', '_');							// Beginning of string
            s = s.TrimEnd(('_'));								// End of string
            return s;
        }

    }
}
