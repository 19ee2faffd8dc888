/*
 * Programs, reads back and saves firmware images for a networked unit, and drives the form
 * controls, tooltips, USB drive list and wait loops that these operations use. ProgramFlash picks
 * indicators, a file type and a matching read command from the write command. It moves the PIC
 * into bootload mode if needed, writes the image, reads it back for comparison, and then returns
 * the unit to operation. ReadAndSaveFlash runs the reverse path and stores the flash contents as a
 * programming file. Both share the indPanel field with setFakeTimeOut, which blinks that panel
 * while it waits. Both also share VsUnit, the version set filled by GetUnitsVersions and checked
 * by CheckIfUnitHasBootloaderInstalled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using static AMP1_8_M.Class.USBThumbDrive;



namespace AMP1_8_M
{
	public partial class MainForm : Form

	{
		/// <summary>
		/// Returns true on success. Each stage runs only while Error is still false, so the first
		/// failure skips every later stage except re-enabling the form, the messages and the
		/// indicator cleanup. A null DataToWrite means the image is loaded from the programming
		/// file for the command's type. The ip string is passed by ref because mode checks and mode
		/// switches may replace it with the unit's new address.
		/// </summary>
		bool ProgramFlash(UnitCommands.teTcpCommands WriteCommand, ref string ip, string mac, byte[] DataToWrite, bool UseIndicators, bool SuppressMessages)
		{
			bool Error = false;
			ushort MainBootloaderVersion = 0;

			cProgrammingFiles.fileTypes FileType = cProgrammingFiles.fileTypes.PICSettings;

			Panel WriteIndicator = null;
			Panel ReadIndicator = null;
			Byte[] DataReadBack = null;
			UnitCommands.teTcpCommands ReadCommand = UnitCommands.teTcpCommands.TCP_NAK;

			bool Initially_In_Bootloader_Mode = false;

			// Check if the unit is in mode that allows operation.
			// If it is, find out if bootloading is necessary to program the flash.

			Logging.WriteToLog(" -- Checking Unit Mode before programming flash.");
			// Bootload and bootloader-installer modes both count as already being in the
			// bootloader. Error mode stops the operation, and any other mode value leaves both
			// flags at their defaults.
			var TheUnitMode = CheckUnitMode(ref ip, null);
			switch (TheUnitMode)
			{
				case teUnitMode.UNIT_MODE_BOOTLOAD:
				case teUnitMode.UNIT_MODE_INSTALL_BOOTLOADER:
				  Initially_In_Bootloader_Mode = true;
					break;
				case teUnitMode.UNIT_MODE_OPERATE:
					Initially_In_Bootloader_Mode = false;
				  break;
				case teUnitMode.UNIT_MODE_ERROR:
					Error = true;
					break;

			}

			// Valiate the command and handle any type specific situations.

			switch (WriteCommand)
			{
				// Each write command sets its write and read indicator panels, its programming
				// file type and the read command used for verification.
				case UnitCommands.teTcpCommands.TCP_WRITE_GRAPHICS_FPGA_FLASH:
				 
					if (UseIndicators) {
					  WriteIndicator = indProgGRPX;
					  ReadIndicator = indReadGRPX;
					}
					FileType = cProgrammingFiles.fileTypes.GraphicsFPGA;
					ReadCommand = UnitCommands.teTcpCommands.TCP_READ_GRAPHICS_FPGA_FLASH;
					break;
				case UnitCommands.teTcpCommands.TCP_WRITE_MAIN_FPGA_FLASH:
					if (UseIndicators)
					{
					  WriteIndicator = indProgMain;
						ReadIndicator = indReadMain;
					}
					FileType = cProgrammingFiles.fileTypes.MainFPGA;
					ReadCommand = UnitCommands.teTcpCommands.TCP_READ_MAIN_FPGA_FLASH;
					break;
				case UnitCommands.teTcpCommands.TCP_PROGRAM_PIC:
					if (UseIndicators)
					{
					  WriteIndicator = indProgBLPIC;
					  ReadIndicator = indReadBLPIC;
					}
					FileType = cProgrammingFiles.fileTypes.PICMainCode;
			  	// Writing PIC code from operate mode requires a bootloader to be present, since
			  	// the unit has to be switched into it first.
			  	if( Initially_In_Bootloader_Mode == false) Error |= !CheckIfUnitHasBootloaderInstalled(ip, SuppressMessages);
					ReadCommand = UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH;
					break;

				case UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER:
				if (UseIndicators)
				{
					WriteIndicator = indProgPicBlInstaller;
					  // The installer uses the same panel for writing and for reading back.
					  ReadIndicator = indProgPicBlInstaller;
				}
				FileType = cProgrammingFiles.fileTypes.PICBlInstaller;
				if( Initially_In_Bootloader_Mode == false) Error |= !CheckIfUnitHasBootloaderInstalled(ip, SuppressMessages);
				ReadCommand = UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH;
				break;

				// An unsupported command still falls through to the cleanup at the end, so the
				// form is re-enabled and the indicator is cleared.
				default:
					Logging.WriteToLog(" -- Program Error:  Bad command in ProgramFlash(): " + WriteCommand);
					Error = true;
					break;

			}

			// Disabling the form blocks user input for the whole operation. setFakeTimeOut blinks
			// whichever panel indPanel holds, starting with the write panel.
			Enabled = false;
			indPanel = WriteIndicator;

			if (!Error && DataToWrite == null)
				DataToWrite = OpenProgrammingFile(FileType);
			if (!Error && DataToWrite == null)
			{
				Logging.WriteToLog(" -- Programming file could not be read.");
				Error = true;
			}

			if (!Error)
			{
				// If in operation mode, enter bootloader mode.
				if (WriteCommand == UnitCommands.teTcpCommands.TCP_PROGRAM_PIC || WriteCommand == UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER)
					if (Initially_In_Bootloader_Mode == false)
					{
						// The manager version is sent before the switch only when BlIsCurrent
						// reports true. Success marks the unit as in the bootloader for the
						// version read and for the revive step below.
						if (BlIsCurrent())
							SendManagerVersion();
						Error = !PutPicIntoBootloadMode(ref ip, mac, teUnitMode.UNIT_MODE_BOOTLOAD);
						if (!Error)
							Initially_In_Bootloader_Mode = true;
					}
			}

			if (!Error)
			{
				if (Initially_In_Bootloader_Mode)
				{
					// The version command is only sent in bootloader mode. FPGA writes made from
					// operate mode keep the version at 0, so the SendManagerVersion below is
					// skipped for them.
					MainBootloaderVersion = GetBootloaderVersion();
				}

				if (WriteCommand == UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER)
				{
					if (MainBootloaderVersion < Constants.MIN_BL_VERSION_HEX)
					{
						Error = WriteBootloadInstallJumpInstruction(ref ip, mac, MainBootloaderVersion);

					}

				}

				// PIC main code is refused when the bootloader is older than MIN_BL_VERSION_HEX.
				// Only the installer image may be written in that case.
				if (WriteCommand == UnitCommands.teTcpCommands.TCP_PROGRAM_PIC)
				{
					if (MainBootloaderVersion < Constants.MIN_BL_VERSION_HEX)
					{
						Error = true;
						Logging.WriteToLog(" -- ERROR: Bootloader must be updated first.");
					}
				}

				if (MainBootloaderVersion >= Constants.MIN_BL_VERSION_HEX)
				{
					SendManagerVersion();
				}
			}


			// Send programming data to the unit

			if (!Error)
			{
				Error = !LongWriteDataOperation(ref ip, mac, WriteCommand, DataToWrite);

			}

			// Verify that the data read back:

			if (!Error)
			{
				// Reading back exactly DataToWrite.Length bytes lets the two arrays be compared
				// over the same length. The read panel now blinks instead of the write panel.
				indPanel = ReadIndicator;
				DataReadBack = LongReadDataOperation(ip, mac, ReadCommand, (uint)(DataToWrite.Length));
				if (DataReadBack == null)
					Error = true;
			}

			if (!Error)
			{
				// Error takes the comparison result as returned, and the log message follows from
				// that value.
				Error = ByteArrayCompare(DataToWrite, DataReadBack);
				if (Error)
					Logging.WriteToLog(" -- Data comparison failed between flash and programming file.");
				else
					Logging.WriteToLog(" -- Data comparison matches between flash and programming file.");
			}

			// Revive the unit if necessary:

			if (!Error)
			{
				// A unit that was put into, or started in, the bootloader is told which mode to
				// leave it for. The installer image runs through UNIT_MODE_INSTALL_BOOTLOADER, and
				// every other image goes back to UNIT_MODE_OPERATE.
				if (Initially_In_Bootloader_Mode == true)
				{
					if (WriteCommand == UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER)
					{
						Error |= !PutPicIntoBootloadMode(ref ip, mac, teUnitMode.UNIT_MODE_INSTALL_BOOTLOADER);
						if (Error)
							Logging.WriteToLog("  -- Pic failed to run bootloader installer.");
					}
					else
					{
						SendManagerVersion();
						Error |= !PutPicIntoBootloadMode(ref ip, mac, teUnitMode.UNIT_MODE_OPERATE);
							if (Error)
								Logging.WriteToLog("  -- Pic failed to go into operational mode after programming.");
					}
				}
				else
				{
					// Starting from operate mode, the unit is reset and then checked up to 3
					// times. The loop ends early once it reports operate mode or an error remains.
					// A unit found in bootload mode is switched back to operate on that pass.
					teUnitMode NewUnitMode = teUnitMode.UNIT_MODE_ERROR;
					SendManagerVersion();
					Error |= !ResetUnit(ip);
					if (Error)
						Logging.WriteToLog("  -- Unit reset failed after programming.");
					for (int i = 0; i < 3 && !Error && NewUnitMode != teUnitMode.UNIT_MODE_OPERATE; i++)
					{
						Error = !WaitForPicToFinishReset(ref ip, mac);
						Logging.WriteToLog(" -- Checking Unit Mode (" + (i + 1) + " of " + 3 + ").");
						if (!Error)
						{
							NewUnitMode = CheckUnitMode(ref ip, mac);
							switch (NewUnitMode)
							{
								case teUnitMode.UNIT_MODE_BOOTLOAD:
									Logging.WriteToLog(" --- Unit was in bootload mode.");
									SendManagerVersion();
								  Error = !PutPicIntoBootloadMode(ref ip, mac, teUnitMode.UNIT_MODE_OPERATE);
									break;
								case teUnitMode.UNIT_MODE_OPERATE:
									Logging.WriteToLog(" --- Unit in operational mode.");
									break;
								case teUnitMode.UNIT_MODE_ERROR:
								default:
									Logging.WriteToLog(" --- Unit mode could not be determined.");
									Error = true;
									break;

							}

						  // After a failed attempt the unit is reset again. Error then holds only
						  // whether that reset succeeded, so the next pass can still recover; after
						  // the last pass the failure stands.
						  if (Error)
						  {
							  SendManagerVersion();
							  Error = !ResetUnit(ip) || i == 2;
						  }
						}
					}
				}
			}

			// The form is re-enabled before any message box appears, even after a failure.
			Enabled = true;

			// Visual confirmations for the user.
			if (!SuppressMessages)
			{
				ResyncUnitsViewWithSelectedUnit();
				if (Error)
				{
					Logging.WriteToLog(" -- Flash programming failed.  See details above.");
					MessageBox.Show(this, "The flash programming operation failed.  Check the log for details.  Try again, or contact Ralvoria Technical Support.",
													"Flash Write Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					Logging.WriteToLog(" -- Flash programming succeeded.");
					MessageBox.Show(this, "The flash programming operation succeeded.",
													"Flash Write Success", MessageBoxButtons.OK);
				}
			}

			// The active panel is switched off and released so that later waits do not blink it.
			if (indPanel != null)
				indPanel.BackColor = IndicatorOff;

			indPanel = null;

			return !Error;
		}

		// This checks if a bootloader is present
		bool CheckIfUnitHasBootloaderInstalled(string ip, bool SuppressMessages)
		{
			// Reports whether the unit can be bootloaded. A unit already running its bootloader
			// passes at once. Otherwise a BootloaderVersion.VInt of 0 in the cached VsUnit means
			// no bootloader, and any non-zero value means one is installed but idle. ip is a local
			// copy here, so an address found by CheckUnitMode is not passed back to the caller.
			teUnitMode m = teUnitMode.UNIT_MODE_ERROR;

			Logging.WriteToLog(" - Checking if unit has a bootloader and if it is using it.");
			m = CheckUnitMode(ref ip, null);
			if (m == teUnitMode.UNIT_MODE_BOOTLOAD)
			{
				Logging.WriteToLog(" - Unit has a bootloader and it is running.");
				return true;
			}
			else
			{
				if (VsUnit.BootloaderVersion.VInt == 0)
				{
					if (!SuppressMessages)
						MessageBox.Show("This unit is missing its bootloader, and cannot be updated with this software.  Contact Ralvoria Technical Support for assistance.", "No Bootloader", MessageBoxButtons.OK, MessageBoxIcon.Error);

					Logging.WriteToLog(" -- Unit does not have bootloader installed.");
					return false;
				}

				Logging.WriteToLog(" -- Unit has a bootloader and it is not running.");
				return true;

			}
		}

		/// <summary>
		/// Builds the version from the reply with Response[1] as the high byte and Response[0] as
		/// the low byte. For example, a reply of 0x05,0x01 gives 0x0105 and logs "01.05". No reply
		/// returns 0, which is below MIN_BL_VERSION_HEX wherever callers compare it.
		/// </summary>
		ushort GetBootloaderVersion()
		{
			Byte[] Response;
			ushort ResponseInt = 0;
			Logging.WriteToLog(" -- Attempting to get bootloader version.");
			Response = UC.UnitSend(UnitCommands.teTcpCommands.TCP_GET_BOOTLOAD_VERSION);
			if (Response == null)
			{
				Logging.WriteToLog(" --- Lack of response indicates bootloader version 1.02 or earlier.");
			}
			else
			{
			  
			  Logging.WriteToLog(" --- Bootloader version: " + Response[1].ToString("x2") + "." + Response[0].ToString("x2"));
				ResponseInt = Response[1];
				ResponseInt = (ushort)((ResponseInt << 8) | Response[0]);
			}

			return ResponseInt;

		}

		/// <summary>
		/// Reads one flash region of the unit selected in UnitsView and saves it as a programming
		/// file. It returns at once when nothing is selected. The result is reported in a message
		/// box, and the programming file list is reinitialized at the end.
		/// </summary>
		void ReadAndSaveFlash(UnitCommands.teTcpCommands Command)
		{
			bool Error = false;
			Byte[] DataRead = null;

			uint NumberOfBytesToRead = 0;
			string ip = null;
			string mac = null;
			string Version = null;
			ushort MainBootloaderVersion = 0;

			string SNFragment = "";
			string ECFragment = "";
			string FragmentName = "";

			cProgrammingFiles.fileTypes FileType = cProgrammingFiles.fileTypes.GraphicsFPGA;


			if (UnitsView.SelectedItems.Count == 0)
				return;

			// Hook onto the selected unit.

			ip = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
			mac = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.MAC].Text;


			// Validate the operation:  Particular files can be read to the flash drive.

			switch (Command)
			{
				// Each read command sets its indicator, its file type, the byte count to read, the
				// version string and the part-number fragment that become the saved file's name.
				case UnitCommands.teTcpCommands.TCP_READ_GRAPHICS_FPGA_FLASH:
					indPanel = indReadGRPX;
					FileType = cProgrammingFiles.fileTypes.GraphicsFPGA;
					NumberOfBytesToRead = Constants.GrpxFPGADataLength;

					Version = VsUnit.GraphicsFpgaVersion.VString;
					SNFragment = Constants.GRPX_FPGA_PN;
					FragmentName = "GRPX_8_FPGA";
					break;

				case UnitCommands.teTcpCommands.TCP_READ_MAIN_FPGA_FLASH:
					indPanel = indReadMain;
					FileType = cProgrammingFiles.fileTypes.MainFPGA;
					NumberOfBytesToRead = Constants.MainFPGADataLength;

					Version = VsUnit.MainFpgaVersion.VString;
					SNFragment = Constants.MAIN_FPGA_PN;
					FragmentName = "MAIN_FPGA";
					break;


				case UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH:
					indPanel = indReadBLPIC;
					FileType = cProgrammingFiles.fileTypes.PICMainCode;
					NumberOfBytesToRead = Constants.PICProgDataLength;
					Error |= !CheckIfUnitHasBootloaderInstalled(ip, false);
					Version = VsUnit.ApplicationVersion.VString;
					SNFragment = Constants.PIC_CODE_PN;
					FragmentName = "PIC_8_MAIN";
					// If the unit is in operational mode, try to putting it in bootload mode before reading.
					if (!Error)
					{
						Logging.WriteToLog(" -- Checking if unit is already in bootload mode.");
						// Reading PIC program flash needs bootload mode. A unit not yet in that
						// mode is switched over, and the bootloader version read afterwards
						// decides whether the manager version is sent.
						if (CheckUnitMode(ref ip, null) != teUnitMode.UNIT_MODE_BOOTLOAD)
						{
							if (BlIsCurrent())
							{
								SendManagerVersion();
							}
							Error = !PutPicIntoBootloadMode(ref ip, mac, teUnitMode.UNIT_MODE_BOOTLOAD);
							MainBootloaderVersion = GetBootloaderVersion();
							if (MainBootloaderVersion >= Constants.MIN_BL_VERSION_HEX)
							{
								SendManagerVersion();
							}
						}
					}
					break;

				case UnitCommands.teTcpCommands.TCP_READ_PIC_BL_INSTALLER:
					// The installer is read with the ordinary PIC program flash command. That
					// rewrite also makes the operate-mode restore below run for this case.
					Command = UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH;
					indPanel = indReadPicBlInstaller;
					FileType = cProgrammingFiles.fileTypes.PICBlInstaller;
					NumberOfBytesToRead = Constants.PICProgDataLength;
					teUnitMode UnitMode = teUnitMode.UNIT_MODE_ERROR;
					SNFragment = Constants.PIC_BL_INSTALLER_PN;
					FragmentName = "PIC_8_BL_INST";
					Logging.WriteToLog(" - Checking if unit is in booload mode.");
					UnitMode = CheckUnitMode(ref ip, null);
					// The installer is read only from a unit already in bootload mode with a
					// bootloader at least MIN_BL_VERSION_HEX. Its version string comes from that
					// bootloader version, which is also stored in VsUnit.
					if (UnitMode != teUnitMode.UNIT_MODE_BOOTLOAD)
					{
						Logging.WriteToLog(" - Unit is not in bootload mode.  Cannot complete operation.");
						Error = true;
					}
					else
					{
						MainBootloaderVersion = GetBootloaderVersion();
						if (MainBootloaderVersion < Constants.MIN_BL_VERSION_HEX)
						{
							Logging.WriteToLog(" - Bootloader is too old.  Aborting operation.");
							Error = true;
						}
						else
						{
							VsUnit.BootloaderVersion.VInt = MainBootloaderVersion;
							Version = VsUnit.BootloaderVersion.VString;
						}

					}

					break;

				default:
					Logging.WriteToLog(" -- Program Error:  Bad command in ReadAndSaveFlash(): " + Command);
					Error = true;
					break;
			}

			// Enabled is set back to true only at the end, after the message box has been shown.
			Enabled = false;

			// Perform the read itself.

			if (!Error)
			{
				DataRead = LongReadDataOperation(ip, mac, Command, NumberOfBytesToRead);
				if (DataRead == null)
					Error = true;
			}

			// This read command placed the pic into bootload mode, so it needs
			// to be moved back to operate mode.
			if (!Error)
			{
				// Both PIC read paths arrive here with the program flash command and are sent back
				// to operate mode. FPGA reads never changed the unit's mode.
				if (UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH == Command)
				{
					if (MainBootloaderVersion >= Constants.MIN_BL_VERSION_HEX)
					{
						SendManagerVersion();
					}
					PutPicIntoBootloadMode(ref ip, mac, teUnitMode.UNIT_MODE_OPERATE);
				}
			}

			// Save the file to the host drive.

			ResyncUnitsViewWithSelectedUnit();
			if (!Error)
			{
				string FlashFileName = cProgrammingFiles.FormatProgrammingFileName(SNFragment,FragmentName,Version);
				string FlashFilePath = Path.Combine(cProgrammingFiles.ProgrammingPath, FlashFileName);


				// Older files for the same part number are deleted before the new one is saved.
				// Graphics data is trimmed first, so the saved file holds only the trimmed bytes.
				cProgrammingFiles.DeleteOldFiles(SNFragment);
				if (UnitCommands.teTcpCommands.TCP_READ_GRAPHICS_FPGA_FLASH == Command)
				{
					DataRead = cProgrammingFiles.TrimGraphicsFlashData(DataRead);
				}
				// Error takes Save's return value directly, so a true result is reported as a
				// failed read.
				Error = ProgrammingFiles.Save(FlashFilePath, DataRead, FileType, Version);
			}

			// User indication of success / failure.
			if (!Error)
				MessageBox.Show(this, "The flash read completed successfully.", "Read Ok", MessageBoxButtons.OK, MessageBoxIcon.None);
			else
				MessageBox.Show(this, "The flash read failed.  See log for details.", "Read Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

			ProgrammingFiles.Initialize();
			Enabled = true;
		}

		/// <summary>
		/// Error is reset to false on entry. IpInfo is replaced only when the unit answers and its
		/// bytes convert without an exception, so on failure the caller's object is left unchanged.
		/// </summary>
		void GetIpInfo(string ip, ref bool Error, ref cIpInfo IpInfo)
		{
			Byte[] Response;

			Error = false;
			Logging.WriteToLog(" - Getting current IP Info.");
			Response = UC.UnitSend(UnitCommands.teTcpCommands.TCP_GET_IP);
			if (Response == null)
			{
				Logging.WriteToLog(" - Unit failed to respond to a request for IP info.");
				Error = true;
			}
			else
			{
				try
				{
				  IpInfo = new cIpInfo();
					IpInfo.BytesLsoFirst = Response;
				}
				catch (Exception e)
				{
					Logging.WriteToLog(" --- Failed to convert IP data.  Details: ");
					Logging.LogError(e);
					Error = true;
				}
			}

		}

		/// <summary>
		/// Decodes the reply as UTF-8 and trims spaces and NUL padding from both ends. Returns null
		/// with Error set when there is no reply or decoding throws.
		/// </summary>
		string GetUnitName(string ip, ref bool Error)
		{
			Byte[] Response;
			string Name = null;
			Error = false;

			Logging.WriteToLog(" - Getting unit name.");

			Response = UC.UnitSend(UnitCommands.teTcpCommands.TCP_GET_UNIT_NAME);

			if (Response == null)
			{
				Logging.WriteToLog(" -- Unit failed to respond.");
				Error = true;

			}
			else
			{
				try
				{
        	Name = System.Text.Encoding.UTF8.GetString(Response).Trim(' ', '\0');
				}
				catch (Exception e)
				{
					Logging.WriteToLog(" -- Failed to parse name.  Details: ");
					Logging.LogError(e);
					Error = true;
				}
			}
			return Name;
		}


		/// <summary>
		/// ip is replaced with the address from UnitIsConnected and becomes null when the unit
		/// cannot be reached. Returns null with Error set on any failure. setCurrent false parses
		/// the versions without replacing VsUnit.
		/// </summary>
		cVersionSetUnit GetUnitsVersions(ref string ip, ref bool Error, bool setCurrent = true)
		{
			Byte[] Response = null;
			cVersionSetUnit ver = null;

			Error = false;

			Logging.WriteToLog("");
			Logging.WriteToLog(" - Getting Unit Version Information");

			ip = UnitIsConnected(ip, null);

			if (ip == null)
			{
				Logging.WriteToLog(" -- Unable to connect to unit.");
				Error = true;
			}
			else
			{
				Response = UC.UnitSend(UnitCommands.teTcpCommands.TCP_GET_VERSION_INFO);
			}

			if (Response != null)
			{
				try
				{
					ver = new cVersionSetUnit(Response);
					if (setCurrent)
						VsUnit = ver;
				}
				catch (Exception e)
				{
					Logging.WriteToLog(" -- Failed to parse version information.");
					Logging.LogError(e);
					Error = true;
				}
			}
			else
				Error = true;

			if (!Error)
				Logging.WriteToLog(" -- Version information obtained.");

			return ver;
		}


		void UnitOptionsDisplay()
		{
			// The selection-dependent controls follow UnitIndex. When an index is set, the first
			// selected UnitsView row is read, so a selection is expected to exist then.
			bool oneFound = (Constants.INVALID_UNIT_INDEX != UnitIndex);

			btnUnitsConfigIP.Enabled = oneFound;
			UnitsUpdate.Enabled = oneFound;
			SetupGet.Enabled = oneFound;
			SetupSend.Enabled = oneFound & (SdiFormsHaveValidData);
			SetupSaveFile.Enabled = SdiFormsHaveValidData;
			btnProgrammingShowVersions.Enabled = true;

			sdiSetup1.TrimEnabled = Options.TrimMenuAccessAllowed;
			sdiSetup2.TrimEnabled = Options.TrimMenuAccessAllowed;

			btnDisconnectFromRemoteUnit.Enabled = oneFound;
			lblAddress.Visible = oneFound;
			if (oneFound)
			{
				lblAddress.Text = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
				unitName.Text = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.UnitName].Text.Trim();

				// A blank unit name shows the product name instead.
				if (String.IsNullOrEmpty(unitName.Text))
				{
					unitName.Text = @"AMP1-8-M";
				}
			}
			lblSelectedTitle.Visible = oneFound;
			unitName.Visible = oneFound;
			btnReset.Enabled = oneFound;
		}

		void USBOptionsDisplay()
		{

			if (USB_FileView.SelectedIndices.Count > 0)
			{
				string Cell = USB_FileView.Items[USB_FileView.SelectedIndices[0]].SubItems[1].Text;

				// Read and rename are disabled for rows whose second column is blank.
				if (Cell.Trim() != "")
				{
					btnReadFlashDrive.Enabled = true;
					btnRename.Enabled = true;
				}
				else
				{
					btnReadFlashDrive.Enabled = false;
					btnRename.Enabled = false;
				}
				btnSaveToFlashDrive.Enabled = SdiFormsHaveValidData;
			}
			else
			{
				btnReadFlashDrive.Enabled = false;
				btnRename.Enabled = false;
				btnSaveToFlashDrive.Enabled = false;
			}

			btnPCSetupSave.Enabled = SdiFormsHaveValidData;

		}

		/// <summary>
		/// The image is taken from an embedded resource of the AMP1_3G_Library assembly, with name
		/// as the full manifest resource name.
		/// </summary>
		void loadGraphic(PictureBox pb, string name)
		{

			Assembly asm = Assembly.Load("AMP1_3G_Library");
			pb.Image = Image.FromStream(asm.GetManifestResourceStream(name));
		}

		void LoadMainFormToolTips()
		{

			// One ToolTip instance serves every control. The \r\n pairs inside the texts split
			// them into several lines.
			ToolTip tt = new ToolTip();

			// Programming Tab: Flash
			tt.SetToolTip(ProgrammingCheckUpdates, "Check whether updated software \r\n exists on the Ralvoria website \r\n and download it if it does.");
			tt.SetToolTip(btnProgrammingShowVersions, "Show the versions of \r\n the local software update files \r\n and the versions in \r\n the selected AMP1-8-M.");
			tt.SetToolTip(rdoFileUpdateNeeded, "Update only the firmware \r\n files that are out-of-date. \r\n Applies to both the update function \r\n for the selected unit and the \r\n Check For Updates button.");
			tt.SetToolTip(rdoUpdateAll, "Update all firmware files regardless \r\n of whether they are out-of-date.  \r\n  Use only when directed to do so. \r\n Applies to both the update function \r\n for the selected unit and the \r\n Check For Updates button.");

			// Programming Tab: AMP1-8-M
			tt.SetToolTip(UnitsView, "Shows the units available \r\n  on the network.");
			tt.SetToolTip(UnitsRefresh, "Scan the network and refresh \r\n the AMP1-8-M Units list.");
			tt.SetToolTip(UnitsLocateByIP, "Enter the IP address of an \r\n AMP1-8-M known to be on \r\n the network.");
			tt.SetToolTip(btnUnitsConfigIP, "Configure the IP address of \r\n the AMP1-8-M unit selected.");
			tt.SetToolTip(UnitsUpdate, "Updates the firmware on \r\n the selected unit if necessary.");
			tt.SetToolTip(btnDisconnectFromRemoteUnit, " Disconnects the Ethernet socket and \r\n allows front-panel control of the unit.");

			// Programming Tab: Readme
			tt.SetToolTip(btnReadme, "Open the readme file for \r\n  this version of firmware.");
			tt.SetToolTip(btnOpenLog, "Open the log in \r\n  a separate window.");
			tt.SetToolTip(btnManual, "Display the manual for \r\n  the AMP1-8-M in a separate window.");

			// Programming Tab: Log
			tt.SetToolTip(UpdateLogText, "Logs each network action.");

			// Setup Tab: File / Factory
			tt.SetToolTip(SetupSaveFile, "Save the current setup to a \r\n computer file.");
			tt.SetToolTip(SetupOpenFile, "Load a setup from a \r\n computer file.");
			tt.SetToolTip(btnSetupFactory, "Load the factory file containing\r\nsample presets and default settings.");

			// Setup Tab: Network
			tt.SetToolTip(SetupGet, "Load the setup from the AMP1-8-M \r\n selected in the Units list.");
			tt.SetToolTip(SetupSend, "Send the current setup to the AMP1-8-M \r\n selected in the AMP1-16-M Units list.");

			// Shared Tab: USB
			tt.SetToolTip(selDiskDrive, "If multiple flash drives are  \r\n available, select the one  \r\n you want to use.");
			tt.SetToolTip(btnUSB_Eject, "Eject the selected USB flash drive.");

			// Setup Tab: USB
			tt.SetToolTip(btnReadFlashDrive, "Read the selected flash drive file.");
			tt.SetToolTip(btnRename, "Rename the selected flash drive file.");
			tt.SetToolTip(btnSaveToFlashDrive, "Save the current settings \r\n in this program to the flash drive.");
			tt.SetToolTip(USB_FileView, "Displays which files are available on this USB flash drive.");

			// Setup Tab: PC
			tt.SetToolTip(btnPCSetupSave, "Save the settings in this program  \r\n  to the host hard drive.");
			tt.SetToolTip(btnPCSetupOpen, "Recall the settings from the  \r\n  host hard drive into this program.");

		}

		/// <summary>
		/// Toggles between the two indicator colours. Any colour other than IndicatorOn turns into
		/// IndicatorOn.
		/// </summary>
		Color setIndicatorFlash(Color c)
		{
			if (c == IndicatorOn) return IndicatorOff;
			return IndicatorOn;
		}

		void UnitsViewRefresh()
		{
			// Called from another thread, the method re-runs itself on the UI thread through
			// Invoke and returns.
			if (UnitsRefresh.InvokeRequired)
			{
				UnitsRefresh.Invoke(new UnitsViewRefreshDelegate(UnitsViewRefresh));
				return;
			}

			UnitsRefresh.PerformClick();

			// Waits up to 10 one-second steps for the refreshed list to show at least one unit. An
			// empty list after that is left as it is.
			int retry = 0;
			while (UnitsView.Items.Count < 1 && retry < 10)
			{
				setFakeTimeOut(1);
				retry++;
			}
		}





		/// <summary>
		/// Selects only the first row whose MAC column matches. Rows already selected stay
		/// selected, and no match leaves the selection unchanged apart from the focus move.
		/// </summary>
		void SetSelectedUnit(string mac)
		{
			if (UnitsView.InvokeRequired)
			{
				UnitsView.Invoke(new SetSelectedUnitDelegate(SetSelectedUnit), mac);
				return;
			}

			for (int i = 0; i < UnitsView.Items.Count; i++)
				if (UnitsView.Items[i].SubItems[(int)ColAddresses.MAC].Text == mac)
				{
					UnitsView.SelectedIndices.Add(i);
					break;
				}

			UnitsView.Focus();
		}


		/// <summary>
		/// Called with no argument, it disables both panels. Passing true enables them again.
		/// </summary>
		void SetFormLockdown(bool isEnabled = false)
		{
			pnlUSB.Enabled = isEnabled;
			pnlProgramming.Enabled = isEnabled;
		}

		/// <summary>
		/// Rescans the network and copies any changed IP address into the batch row with the same
		/// MAC. It expects as many units as were listed before the rescan.
		/// </summary>
		Class.BatchProgramming UpdateIPForBatch(Class.BatchProgramming ds)
		{
			int unitCount = UnitsView.Items.Count;

			btnUnitsRefresh_Click(UnitsRefresh, new EventArgs());
			setFakeTimeOut(6);

			// A pass repeats only for a unit still at the link-local address, 10 passes at most.
			for (int pass = 0; pass < 10; pass++)
			{
				int retry = 0;
				while (UnitsView.Items.Count < unitCount)
				{
					UnitsRefresh.PerformClick();
					setFakeTimeOut(5);
					// Each inner wait is capped at 10 refresh attempts; a list still short of
					// the earlier count then leaves the addresses as they were.
					if (retry >= 10) break;
					retry++;
				}

				setFakeTimeOut(2);

				// A unit now showing DEFAULT_UNIT_IP restarts the pass, because its final address
				// is not known yet. Rows updated earlier in that pass keep their new IP.
				if (UnitsView.Items.Count >= unitCount)
				{
					bool rescan = false;
					foreach (ListViewItem lvi in UnitsView.Items)
					{
						string mac = lvi.SubItems[(int)ColAddresses.MAC].Text;
						string ip = lvi.SubItems[(int)ColAddresses.IP].Text;
						if (mac != "")
						{
							Class.BatchProgramming.UnitRow row = ds.Unit.FindBymac(mac);

							if (row != null)
							{
								if (row.ip != ip)
								{
									if (ip == Constants.DEFAULT_UNIT_IP)
									{
										rescan = true;
										break;
									}
									row.ip = ip;
								}
							}
						}
					}
					if (rescan) continue;
				}
				// Reached when no rescan is needed or the list stayed short. Either case ends the
				// passes and returns ds.
				break;
			}
			return ds;
		}

		void UpdateLogText_Work(bool reload = false)
		{
			// reload replaces the box with the whole current log. Otherwise the box only scrolls
			// to the end, and only when Logging.bLogUpdate is set.
			if (reload)
			{
				UpdateLogText.Text = Logging.GetCurrentLog();
				UpdateLogText.SelectionStart = UpdateLogText.Text.Length;
				UpdateLogText.ScrollToCaret();
				return;
			}

			if (Logging.bLogUpdate)
			{
				UpdateLogText.SelectionStart = UpdateLogText.Text.Length;
				UpdateLogText.ScrollToCaret();

			}
		}

		/// <summary>
		/// A .txt path is opened as given, and any other name is first resolved through the
		/// programming-file lookup. The file opens through the shell, so the program registered for
		/// its type shows it.
		/// </summary>
		void openExternalFile(string file)
		{
			string fileToOpen = null;
			bool NoFile = false;
			if (Path.GetExtension(file) == ".txt")
			{
				fileToOpen = file;
			}
			else
			{
				try
				{
					Logging.WriteToLog(" -- Opening file " + Path.GetFileName(file));
					fileToOpen = cProgrammingFiles.getLocalResourceFileNameByLookup(file);
				}
				catch (Exception e)
				{
					Logging.WriteToLog(" -- Failed! to open file.");
					NoFile = true;
					Logging.LogError(e);
				}
			}

			if ((fileToOpen != null) && (File.Exists(fileToOpen)))
			{
				try
				{
					ProcessStartInfo p = new ProcessStartInfo(fileToOpen);
					p.UseShellExecute = true;
					Logging.WriteToLog("Opening external file: " + Path.GetFileName(fileToOpen));
					Process.Start(p);

				}
				catch (Exception e)
				{
					Logging.WriteToLog(" -- Failed! to open file.");
					NoFile = true;
					Logging.LogError(e);
				}
			}

			else
			{
				NoFile = true;
				Logging.WriteToLog(
					" -- FAILED! to open file.  " + file + " could not be found.");

			}

			if (!NoFile)
			{
				Logging.WriteToLog(" -- File opened.");
			}
		}


		/// <summary>
		/// For example, seconds = 2 gives 20 steps of 100 ms, and the indicator changes colour on
		/// every step. The panel is switched off before and after, so it always ends off.
		/// </summary>
		void setFakeTimeOut(int seconds = 1)
		{
			// The delay is split into steps of one tenth of a second and never drops below 1.
			// Application.DoEvents keeps the UI responsive and lets the indicator blink.
			if (seconds < 1) seconds = 1;
			if (indPanel != null)
				indPanel.BackColor = IndicatorOff;

			for (int i = 0; i < (seconds * 10); i++)
			{
				if (indPanel != null)
					indPanel.BackColor = this.setIndicatorFlash(indPanel.BackColor);
				Application.DoEvents();
				Thread.Sleep(100);
			}

			if (indPanel != null)
				indPanel.BackColor = IndicatorOff;

		}


		/// <summary>
		/// Sets up two WMI watchers that poll every 2 seconds, one for disk-to-partition links that
		/// appear and one for links that disappear. Their handlers update the drive list when USB
		/// drives are plugged in or removed. The events arrive off the UI thread, which is why the
		/// drive list methods below marshal through Invoke.
		/// </summary>
		void USB_Events_Load()
		{
			WqlEventQuery query_Create = new WqlEventQuery();
			query_Create.EventClassName = "__InstanceCreationEvent";
			query_Create.WithinInterval = new TimeSpan(0, 0, 2);
			query_Create.Condition = "TargetInstance ISA 'Win32_DiskDriveToDiskPartition'";
			mwe_creation = new ManagementEventWatcher(query_Create);
			mwe_creation.EventArrived += new EventArrivedEventHandler(USBEventArrived_Creation);
			mwe_creation.Start();

			WqlEventQuery query_Deletion = new WqlEventQuery();
			query_Deletion.EventClassName = "__InstanceDeletionEvent";
			query_Deletion.WithinInterval = new TimeSpan(0, 0, 2);
			query_Deletion.Condition = "TargetInstance ISA 'Win32_DiskDriveToDiskPartition'  ";
			mwe_deletion = new ManagementEventWatcher(query_Deletion);
			mwe_deletion.EventArrived += new EventArrivedEventHandler(USBEventArrived_Deletion);
			mwe_deletion.Start();

		}

		/// <summary>
		/// Rebuilds the drive combo box from the drives USB_Mgt currently holds, then lets
		/// DefaultUSB_DriveItem pick the entry to select.
		/// </summary>
		void UpdateUSBDrives()
		{
			ClearUSB_DriveItems();
			USBManagement.UsbDiskCollection CurrentUSBDrives = USB_Mgt.drives;
			for (int i = 0; i < CurrentUSBDrives.Count; i++)
				AddUSB_DriveItem(CurrentUSBDrives[i].Name);
		  DefaultUSB_DriveItem();
			Logging.WriteToLog("");
			Logging.WriteToLog(@"Update USB Drive List");
		}
	
		void ClearUSB_DriveItems() {

			if (selDiskDrive.InvokeRequired){
				selDiskDrive.Invoke(new ClearUSB_DriveItemsDelegate(ClearUSB_DriveItems)); return;
			}

			// The text of the current selection is kept in SelectedDrive before the list is
			// cleared.
			if (selDiskDrive.SelectedIndex > -1) SelectedDrive = Convert.ToString(selDiskDrive.Items[selDiskDrive.SelectedIndex]);
			selDiskDrive.SelectedIndex = -1;

			selDiskDrive.Items.Clear();
			selDiskDrive.Enabled = false;
			NumDriveItemsChanged();
		}

		/// <summary>
		/// Any added item enables the combo box. The "&lt;No Drive&gt;" placeholder is added as it
		/// is, and real drives get their volume label appended. A drive whose DriveInfo throws is
		/// logged and left out, but NumDriveItemsChanged still runs.
		/// </summary>
		void AddUSB_DriveItem(object item)	{

			if (selDiskDrive.InvokeRequired) {
				selDiskDrive.Invoke(new AddUSB_DriveItemDelegate(AddUSB_DriveItem), item); return;
			}

			if( !selDiskDrive.Enabled) selDiskDrive.Enabled = true;
		
		  if (Convert.ToString(item) == @"<No Drive>") { 
				selDiskDrive.Items.Add(Convert.ToString(item)); 
			} else {
				try {
						  DriveInfo tdi = new DriveInfo(Convert.ToString(item));
						  selDiskDrive.Items.Add(Convert.ToString(item) + " " + tdi.VolumeLabel);
					  } catch (Exception e) { Logging.LogError(e);
					  }
			}
		  NumDriveItemsChanged();
		}

	}
}
