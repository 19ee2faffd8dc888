#region Using Directives

using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Net.Sockets;

using AMP1_8_M;
using AMP1_8_M.Dialogs;

#endregion

namespace AMP1_8_M 
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Methods

		#region Generic GUI Code
		private void NumDriveItemsChanged()
		{
			// The "<No Drive>" placeholder alone counts as having no drive.
			if (selDiskDrive.Items.Count == 0)
			{
				USB_FileView.Enabled = false;
				return;
			}
			else if (1 == selDiskDrive.Items.Count)
			{
				if (Convert.ToString(selDiskDrive.Items[0]) == "<No Drive>")
				{
					USB_FileView.Enabled = false;
					return;
				}
				else
				{  //There is a real drive.. 
					USB_FileView.Enabled = true;
				}
			}
			else
			{
				USB_FileView.Enabled = true;
			}
		}

		private void DefaultUSB_DriveItem()
		{
			// Thread Safe?
			if (this.selDiskDrive.InvokeRequired)
			{
				// Re-runs on the UI thread when called from the WMI event thread.
				this.selDiskDrive.Invoke(new DefaultUSB_DriveItemDelegate(DefaultUSB_DriveItem));
				return;
			}

			/*

			   If there is no drive, add it to the list and disable it. 
			   Otherwise, select the first one and wait or wait for a 
			   selection to be made.

			 */
			if (selDiskDrive.Items.Count == 0)
			{
				// With no drives, a placeholder is added and the list is disabled, so the
				// selection block below is skipped.
				this.AddUSB_DriveItem("<No Drive>");
				this.USB_FileView.Enabled = false;
				this.btnUSB_Eject.Enabled = false;
				selDiskDrive.SelectedIndex = 0;
				selDiskDrive.Enabled = false;
			}
			else
			{
				selDiskDrive.Enabled = true;
				this.btnUSB_Eject.Enabled = true;
			}

			if (selDiskDrive.Enabled == true)
			{
				if (selDiskDrive.Items.Count == 1)
				{
					this.indexSelectedDisk = 0;
				}

				try
				{
					if (this.SelectedDrive != null)
					{
						for (int j = 0; j < selDiskDrive.Items.Count; j++)
						{
							// Reselects the previously chosen drive by its text if it is still
							// present. Otherwise the first drive is selected.
							if (Convert.ToString(selDiskDrive.Items[j]) == this.SelectedDrive)
							{
								selDiskDrive.SelectedIndex = j;
								return;  //return once found a matching item
							}
						}
						selDiskDrive.SelectedIndex = 0;
					}
					else if (selDiskDrive.Items.Count > 0)
					{
						selDiskDrive.SelectedIndex = this.indexSelectedDisk;
					}
				}
				catch (Exception ex)
				{
					this.Logging.WriteToLog(ex.ToString());
				}
			}

			NumDriveItemsChanged();
		} 

	
		// Thread Safe and returns proper value
		private string USB_DriveSelectedValue()
		{
			if (this.selDiskDrive.InvokeRequired)
			{
				this.selDiskDrive.Invoke(new USB_DriveSelectedValueDelegate(USB_DriveSelectedValue));
				return "";
			}

			//be sure to only get the first 2 chars (which is like "E:")
			return (Convert.ToString(selDiskDrive.Items[selDiskDrive.SelectedIndex]).Substring(0, 2));
		}

		private string getFileNameByNumber(ArrayList files, int number)
		{
			foreach (FileSystemInfo f in files)
			{
				// Expects each file name to start with a number followed by a space. int.Parse
				// throws for a name that does not. Returns an empty string when no file has that
				// number.
				int curNumber = int.Parse(f.Name.Split(' ')[0].Trim());
				if (curNumber == number)
				{
					return Path.GetFileNameWithoutExtension(f.FullName);
				}
			}
			return "";
		}

		private FileSystemInfo getFileByName(ArrayList files, string name)
		{
			foreach (FileSystemInfo f in files)
			{
				// Matches on the name without its extension, and returns the first match or null.
				if (Path.GetFileNameWithoutExtension(f.Name) == name)
				{
					return f;
				}
			}
			return null;
		}
		#endregion

		#region File Operations
		private void USBEventArrived_Creation(object sender, EventArrivedEventArgs e)
		{
			// Both insertion and removal trigger a full rescan of the drives.
			this.UpdateUSBDrives();
		}

		private void USBEventArrived_Deletion(object sender, EventArrivedEventArgs e)
		{
			this.UpdateUSBDrives();
		}
		#endregion

		#region Update Info
		private void btnCheckForUpdatesUsb_Click(object sender, System.EventArgs e)
		{
			DoCheckForUpdates();
		}
		#endregion

		#region USB Programming Operations
		/// <summary>
		/// Creates a manufacturer folder and then a programming-files folder beneath it on the
		/// drive root. Returns the full path, or null if either folder could not be created.
		/// </summary>
		private string MakeUsbDriveProgrammingDirectory(System.IO.DriveInfo TheDriveInfo)
		{
			string ProgrammingPath = null;

			try
			{
				// Make a sub-directory for the manufacturer
				ProgrammingPath = System.IO.Path.Combine(TheDriveInfo.Name, "Ralvoria");
				if (!System.IO.Directory.Exists(ProgrammingPath))
					{ System.IO.Directory.CreateDirectory(ProgrammingPath); }

				// Make the directory for the programming files
				ProgrammingPath = System.IO.Path.Combine(ProgrammingPath, "AMP1-8-MProgrammingFiles");
				if (!System.IO.Directory.Exists(ProgrammingPath))
					{ System.IO.Directory.CreateDirectory(ProgrammingPath); }
			}
			catch (Exception ex)
			{
				Logging.WriteToLog(" - Unable to create programming directory on USB drive.  Details: ");
				Logging.LogError(ex);
				ProgrammingPath = null;
			}

			return ProgrammingPath;
		}

		private bool DeleteAllUsbProgrammingFiles(string sDeletePath)
		{
			// Only .woh files are removed, and other files in the folder are left alone. The
			// return value is true if any delete threw; files after a failed one are still
			// attempted.
			const string FileSearchSpec = "*.woh";
			bool ExceptionsOccurred = false;

			// Make sure the directory exists (it really should)
			if (System.IO.Directory.Exists(sDeletePath))
			{
				// Go through all the code files to be deleted.
				string[] OldCodeFiles;
				OldCodeFiles = System.IO.Directory.GetFiles(sDeletePath, FileSearchSpec);

				foreach (string CodeFile in OldCodeFiles)
				{
					try
					{
						System.IO.File.Delete(CodeFile);
					}
					catch (Exception ex)
					{
						Logging.WriteToLog(" -- " + System.IO.Path.GetFileName(CodeFile) + " could not be deleted.  Details: ");
						Logging.LogError(ex);
						ExceptionsOccurred = true;
					}
					Logging.WriteToLog(" -- Deleted " + CodeFile);
				}
			}

			return ExceptionsOccurred;
		}

		private bool CopyProgrammingFileToUsbDrive(string sDestPath, cProgrammingFiles.fileTypes FileType)
		{
			bool ExceptionsOccurred = false;

			try
			{
				// Tack on the file name to the program file path.
				string sFilename = ProgrammingFiles.GetLocalProgrammingFileName(FileType);
				string sSourcePath = (System.IO.Path.Combine(cProgrammingFiles.ProgrammingPath, sFilename));
				sDestPath = System.IO.Path.Combine(sDestPath, sFilename);
				Logging.WriteToLog(" -- Source     : " + sSourcePath);
				Logging.WriteToLog(" -- Destination: " + sDestPath);

				// Copy the file.
				System.IO.File.Copy(sSourcePath, sDestPath, true);
			}
			catch (Exception ex)
			{
				Logging.WriteToLog(" - Unable to copy programming files to USB drive.  Details: ");
				Logging.LogError(ex);
				ExceptionsOccurred = true;
			}
			return ExceptionsOccurred;
		}
		#endregion

		#region GUI Stuff
		private void btnCreateFlashDriveUpdate_Click(object sender, System.EventArgs e)
		{
			// The form is disabled for the whole copy so that the drive or the selection cannot
			// change mid-operation.
			this.Enabled = false;

			bool ExceptionsOccurred = false;

			string TheDrivePath = null;
			string TheProgrammingPath = null;
			System.IO.DriveInfo TheDriveInfo = null;

			UpdateAppFTP dlgUpdate = new UpdateAppFTP();
			
			Logging.WriteToLog("");
			Logging.WriteToLog(" Creating update folder on USB drive");

			dlgUpdate.ToolBar = "Creating USB Update Contents";
			dlgUpdate.DisplayText = "Creating Folder";
			dlgUpdate.Show(this);
			dlgUpdate.Refresh();

			// Open the USB drive.
			try
			{
				TheDrivePath = this.USB_DriveSelectedValue();
				TheDriveInfo = new System.IO.DriveInfo(TheDrivePath);
			}
			catch (Exception ex)
			{
				Logging.WriteToLog(" - Unable to open selected USB drive.  Details: ");
				Logging.LogError(ex);
				ExceptionsOccurred = true;
			}

			// Set up the directories for programming
			if (!ExceptionsOccurred)
			{
				// MakeUsbDriveProgrammingDirectory returns null on failure. The check below also
				// covers the case where the drive could not be opened.
				TheProgrammingPath = this.MakeUsbDriveProgrammingDirectory(TheDriveInfo);
			}
			if (string.IsNullOrEmpty(TheProgrammingPath))
			{
				ExceptionsOccurred = true;
			}

			// Delete all old programming files
			if (!ExceptionsOccurred)
			{
				Logging.WriteToLog(" - Deleting any existing files on the USB drive");
				dlgUpdate.DisplayText = "Deleting existing contents.";
				dlgUpdate.Refresh();
				// Old .woh files are deleted before copying. Each step runs only if every earlier
				// step succeeded, so the first failure skips the rest.
				ExceptionsOccurred = DeleteAllUsbProgrammingFiles(TheProgrammingPath);
			}

			// Copy all the programming files.
			if (!ExceptionsOccurred)
			{
				Logging.WriteToLog(" - Copying programming files to the USB drive");
				dlgUpdate.DisplayText = "Copying graphics programming file.";
				dlgUpdate.Refresh();
				ExceptionsOccurred = CopyProgrammingFileToUsbDrive(TheProgrammingPath, cProgrammingFiles.fileTypes.GraphicsFPGA);
			}
			if (!ExceptionsOccurred)
			{
				dlgUpdate.DisplayText = "Copying main FPGA programming file.";
				dlgUpdate.Refresh();
				ExceptionsOccurred = CopyProgrammingFileToUsbDrive(TheProgrammingPath, cProgrammingFiles.fileTypes.MainFPGA);
			}
			if (!ExceptionsOccurred)
			{
				dlgUpdate.DisplayText = "Copying application programming file.";
				dlgUpdate.Refresh();
				ExceptionsOccurred = CopyProgrammingFileToUsbDrive(TheProgrammingPath, cProgrammingFiles.fileTypes.PICMainCode);
			}
			if (!ExceptionsOccurred)
			{
				dlgUpdate.DisplayText = "Copying bootloader installer.";
				dlgUpdate.Refresh();
				ExceptionsOccurred = CopyProgrammingFileToUsbDrive(TheProgrammingPath, cProgrammingFiles.fileTypes.PICBlInstaller);
			}

			// Close the update dialog
			dlgUpdate.Close();
			dlgUpdate.Dispose();

			// See if there were any exceptions and inform the user of success or failure.
			if (ExceptionsOccurred)
			{
				MessageBox.Show("One or more files could not be copied to the flash drive.  Check the the log file for details.", 
								"Programming File Copy Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				MessageBox.Show("The programming files have been transferred successfully.", 
								"Programming File Copy Success",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			this.Enabled = true;
			this.USB_FileView.Focus();			// select files panel (makes deselcting easier since you don't have to scroll)
		}

		private bool FillBulkDataGridView(ref BulkProgramming dlgBulkProg)
		{
			int CurRow = 0;
			bool Error = false;
			Logging.WriteToLog(" - Adding unit information to bulk programming list.");

			// Go through each unit.
			for (int i = 0; i < this.UnitsView.Items.Count; i++)
			{
				ListViewItem curLVItem = this.UnitsView.Items[i];

				// Only rows whose column 3 contains the model name are listed. Column 0 holds the
				// IP and column 2 the MAC.
				if (curLVItem.SubItems[3].Text.Contains("AMP1-8-M"))
				{
					// Figure out what unit this is.
					string UnitIp = curLVItem.SubItems[(int)ColAddresses.IP].Text;
					string UnitMac = curLVItem.SubItems[(int)ColAddresses.MAC].Text;
					bool HasOldHardware = false;
					bool DgvException = false;

					MainForm.teUnitMode UnitMode = teUnitMode.UNIT_MODE_ERROR;

					ushort BootVersion;

					Logging.WriteToLog(" -- Checking unit mode for IP: " + UnitIp + ".");
					// CheckUnitMode may change UnitIp, and that new value is what goes into the
					// row.
					UnitMode = CheckUnitMode(ref UnitIp, UnitMac);

					switch (UnitMode)
					{
						case teUnitMode.UNIT_MODE_BOOTLOAD:
							// Get just the bootloader version
							BootVersion = this.GetBootloaderVersion();

							// Put the versions in the set.
							this.VsUnit = new cVersionSetUnit();
							this.VsUnit.BootloaderVersion.VInt = BootVersion;
							break;

						case teUnitMode.UNIT_MODE_OPERATE:
							//Get the versions from the unit.
							this.VsUnit = GetUnitsVersions(ref UnitIp, ref HasOldHardware, false);

							// Make sure the unit has the latest hardware.
							if (HasOldHardware == true)
							{
								HasOldHardware = true;
								Logging.WriteToLog(" - Unit at IP " + UnitIp + " is not programmable because it has no bootloader.");
							}
							else if ((63 == this.VsUnit.MainHardwareVersion.VInt) || (0 == this.VsUnit.MainHardwareVersion.VInt))
							{
								Logging.WriteToLog(" - Unit at IP " + UnitIp + " is not programmable because it has old hardware.");
								Logging.WriteToLog(" -- Main H/W Version: " + this.VsUnit.MainHardwareVersion.VInt);
								HasOldHardware = true;
							}
							
							break;

						// An error occured
						case teUnitMode.UNIT_MODE_ERROR:
						// Error and unknown modes both add the unit as unprogrammable rather than
						// skipping it.
						default:
							HasOldHardware = true;
							break;
					}

					// Disconnect since we're done.  This will leave ip var on the same IP.
					this.UC.UnitSendDisconnect();

					// Put the unit in the list
					try
					{
						if (!HasOldHardware)
						{
							dlgBulkProg.dgvBulkItems.Rows.Add(new Object[] {
							true,				// Program
							UnitMac,			// MAC
							UnitIp,				// IP
							this.VsUnit.BootloaderVersion.VString,
							this.VsUnit.ApplicationVersion.VString,
							this.VsUnit.GraphicsFpgaVersion.VString,
							this.VsUnit.MainFpgaVersion.VString });	// Version
						}
						else
						{
							// Unable to program
							dlgBulkProg.dgvBulkItems.Rows.Add(new Object[] {
							false,		// Program unchecked since unable to program
							UnitMac,   // MAC
							UnitIp,
							"00.00",
							"00.00",
							"00.00",
							"00.00"});	// Version

							//Let it know the unit isn't programmable
							dlgBulkProg.MakeUnitUnprogrammable(CurRow);
						}
					}
					catch (Exception ex)
					{
						Logging.WriteToLog(" - Unable to add line in bulk programming window.  Details:");
						Logging.LogError(ex);
						DgvException = true;
					}

					if (!DgvException)
					{
						CurRow++;
					}

					Application.DoEvents();
				}
			}

			// See if any programmable items were found.
			if (dlgBulkProg.dgvBulkItems.Rows.Count == 0)
			{
				MessageBox.Show("No units could be found to program.",
								"No Units to Program",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				Logging.WriteToLog(" -- No units found to program.");
				Error = true;
			}

			if (!Error)
			{
				Logging.WriteToLog(" -- Programming list completed.");
			}

			return Error;
		}

		private void BulkProgramUnit(	int CurrentUnitIndx, ref BulkProgramming dlgBulkProg,
										ref byte[] PicBlInstallPD, ref byte[] PicPD,
										ref byte[] GraphicsFpgaPD, ref byte[] MainFpgaPD)
		{
			bool Error = false;
			bool HasOldHardware = false;
			bool UpdatedBootloader = false;
			DataGridViewRow thisRow;
			string UnitIpAddress;
			string UnitMacAddress;
			string BlVersion;

			// Get the table row and unit information.
			thisRow = dlgBulkProg.dgvBulkItems.Rows[CurrentUnitIndx];
			UnitIpAddress = thisRow.Cells["IpCol"].Value.ToString();
			UnitMacAddress = thisRow.Cells["MacCol"].Value.ToString();
			BlVersion = thisRow.Cells["BootCol"].Value.ToString();
			BlVersion.Split('.');

			Logging.WriteToLog("");
			Logging.WriteToLog(" - Programming unit with IP " + UnitIpAddress + " and MAC " + UnitMacAddress + ".");

			// First just try to read the versions so we know if we need to program.
			dlgBulkProg.SetCellInProgress(thisRow.Cells["MacCol"]);
			// Reads versions first so that VersionOutdated can decide which parts need
			// programming.
			this.VsUnit = GetUnitsVersions(ref UnitIpAddress, ref HasOldHardware, true);

			// Program PIC bootloader installer
			DataGridViewCell thisCell = thisRow.Cells["BootCol"];
			if (dlgBulkProg.VersionOutdated(thisCell))
			{
				dlgBulkProg.SetCellInProgress(thisCell);
				// The order is bootloader installer, PIC application, graphics FPGA, main FPGA.
				// Each later step runs only if no earlier step failed and the dialog is still
				// Running. This lets a Stop take effect between parts without cutting off a write
				// in progress.
				Error = !ProgramFlash(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER, ref UnitIpAddress, UnitMacAddress, PicBlInstallPD, false, true);
				dlgBulkProg.SetCellResult(thisCell, Error);
				if (Error == false)
				{
					dlgBulkProg.UpdateCellVersion(thisCell);
				}
				// Set even when programming failed. It forces the PIC application to be
				// reprogrammed after any bootloader installer write.
				UpdatedBootloader = true;
			}
			else
			{
				dlgBulkProg.SetCellResult(thisCell, false);
			}
			Application.DoEvents();
			// Join(100) on the current thread works as a 100 ms sleep. DoEvents keeps the dialog
			// responsive between steps.
			System.Threading.Thread.CurrentThread.Join(100);

			// Now program the PIC.
			if ((false == Error) && (true == dlgBulkProg.Running ))
			{
				thisCell = thisRow.Cells["PicCol"];
				if (dlgBulkProg.VersionOutdated(thisCell) || (true == UpdatedBootloader) )
				{
					dlgBulkProg.SetCellInProgress(thisCell);
					Error = !ProgramFlash(	UnitCommands.teTcpCommands.TCP_PROGRAM_PIC, ref UnitIpAddress, UnitMacAddress, PicPD, false, true);
					dlgBulkProg.SetCellResult(thisCell, Error);
					if (Error == false)
					{
						dlgBulkProg.UpdateCellVersion(thisCell);
					}
				}
				else
				{
					dlgBulkProg.SetCellResult(thisCell, false);
				}
			}
			Application.DoEvents();
			System.Threading.Thread.CurrentThread.Join(100);

			// Now program the Graphics FPGA.
			if ((false == Error) && (true == dlgBulkProg.Running ))
			{
				thisCell = thisRow.Cells["GrpxCol"];
				if (dlgBulkProg.VersionOutdated(thisCell))
				{
					dlgBulkProg.SetCellInProgress(thisCell);
					// The manager version is sent before each FPGA write.
					this.SendManagerVersion();
					Error = !ProgramFlash(	UnitCommands.teTcpCommands.TCP_WRITE_GRAPHICS_FPGA_FLASH, ref UnitIpAddress, UnitMacAddress, GraphicsFpgaPD, false, true);
					dlgBulkProg.SetCellResult(thisCell, Error);
					if (Error == false)
					{
						// Set a new version in the table.
						dlgBulkProg.UpdateCellVersion(thisCell);
					}
				}
				else
				{
					dlgBulkProg.SetCellResult(thisCell, false);
				}
			}
			Application.DoEvents();
			System.Threading.Thread.CurrentThread.Join(100);

			// Now program the Main FPGA.
			if ((false == Error) && (true == dlgBulkProg.Running))
			{
				thisCell = thisRow.Cells["MainCol"];
				if (dlgBulkProg.VersionOutdated(thisCell))
				{
					dlgBulkProg.SetCellInProgress(thisCell);
					this.SendManagerVersion();
					Error = !ProgramFlash(	UnitCommands.teTcpCommands.TCP_WRITE_MAIN_FPGA_FLASH, ref UnitIpAddress, UnitMacAddress, MainFpgaPD, false, true);
					dlgBulkProg.SetCellResult(thisCell, Error);
					if (Error == false)
					{
						// Set a new version in the table.
						dlgBulkProg.UpdateCellVersion(thisCell);
					}
				}
				else
				{
					dlgBulkProg.SetCellResult(thisCell, false);
				}
			}
			Application.DoEvents();
			System.Threading.Thread.CurrentThread.Join(100);

			// Disconnect from the unit
			this.UC.UnitSendDisconnect();

			thisCell = thisRow.Cells["MacCol"];
			// The MAC cell shows the result for the whole unit, which is the last Error value.
			dlgBulkProg.SetCellResult(thisCell, Error);

			// Put the (possibly) changed IP address back in the row.
			thisRow.Cells["IpCol"].Value = UnitIpAddress;
		}

		private bool OpenAllProgrammingFiles( ref byte[] PicBlInstallPD, ref byte[] PicPD,
											ref byte[] MainFpgaPD, ref byte[] GraphicsFpgaPD)
		{
			bool Error = false;

			Logging.WriteToLog(" - Opening all programming files.");

			// Read in all the programming files to be faster than reading EVERY time.
			MainFpgaPD = this.OpenProgrammingFile(cProgrammingFiles.fileTypes.MainFPGA);
			// Files are opened in order and stop at the first null. Error is true if any file
			// failed, and the arrays of files not yet read stay null.
			Error = (null == MainFpgaPD);
			if (Error == false)
			{
				GraphicsFpgaPD = this.OpenProgrammingFile(cProgrammingFiles.fileTypes.GraphicsFPGA);
				Error |= (null == GraphicsFpgaPD);
			}
			if (Error == false)
			{
				PicPD = this.OpenProgrammingFile(cProgrammingFiles.fileTypes.PICMainCode);
				Error |= (null == PicPD);
			}
			if (Error == false)
			{
				PicBlInstallPD = this.OpenProgrammingFile(cProgrammingFiles.fileTypes.PICBlInstaller);
				Error |= (null == PicBlInstallPD);
			}

			if (Error == true)
			{
				Logging.WriteToLog(" -- One or more programming files could not be opened.");
				MessageBox.Show("At least one programming file could not be opened. Check the log for details.",
								"Bulk Programming File Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
			else
			{
				Logging.WriteToLog(" -- All programming files opened.");
			}

			return Error;
		}

		private void DisplayBulkOperationOutcomes(ref BulkProgramming dlgBulkProg)
		{
			// Tell them it stopped
			if (dlgBulkProg.ProgrammingStoppedByUser == true)
			{
				MessageBox.Show("The bulk programming operation has been halted by the user.",
									"Programming Operation Halted",
									MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Check if there were any failures.
			if (dlgBulkProg.CheckFailures() == false)
			{
				MessageBox.Show("All units programmed successfully.",
									"Bulk Programming Operation Complete",
									MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("At least one unit had a programming error.  Check the table and the log file for details.",
									"Bulk Programming Operation Error",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// Most of this function is in the Dialogs.BulkProgramming.cs file.
		private void BulkProgramWork()
		{
			bool Error = false;
			int CurrentUnitIdx = 0;		// Row number/Table index for the item

			BulkProgramming dlgBulkProg = null;

			byte[] PicBlInstallPD = null;
			byte[] PicPD = null;
			byte[] MainFpgaPD = null;
			byte[] GraphicsFpgaPD = null;

			cVersionSetProgrammingFiles VsBulkProgrammingFiles = null;

			//-------------------------------------------------------
			// Setup
			Logging.WriteToLog("");
			Logging.WriteToLog("Prepping for Bulk Programming Operation");

			// Check if the programming files are new enough.
			Error |= !this.ProgrammingFiles.GetAllProgrammingFileVersions(out VsBulkProgrammingFiles);

			// Read in all the programming files to be faster than reading EVERY time.
			if (Error == false)
			{
				Error = this.OpenAllProgrammingFiles(ref PicBlInstallPD, ref PicPD, ref MainFpgaPD, ref GraphicsFpgaPD);
			}
			Application.DoEvents();	// Allow events

			// Fill the units that can be updated.
			if (Error == false)
			{
				dlgBulkProg = new BulkProgramming(VsBulkProgrammingFiles);
				Error = FillBulkDataGridView(ref dlgBulkProg);
				if (Error)
					dlgBulkProg.Dispose();
			}

			//-------------------------------------------------------
			// Start the update.
			if (Error == false)
			{
				bool ProgrammingStarted = false;
				dlgBulkProg.EnableBulkStopButton(false);
				

				dlgBulkProg.Show();
				// Polls every 100 ms until the user presses Start or closes the dialog. Unit
				// counts are refreshed meanwhile.
				while ((false == dlgBulkProg.Running) && (false == dlgBulkProg.isClosed))
				{
					System.Threading.Thread.CurrentThread.Join(100);
					Application.DoEvents();
					dlgBulkProg.UpdateBulkUnitCount();
				}

				// If the user closed the window, just end here.
				if (dlgBulkProg.Running == true)
				{
					ProgrammingStarted = true;

					// Remove the Close button to prevent the user from closing in 
					// the middle of the operation.
					dlgBulkProg.EnableBulkStopButton(true);
					dlgBulkProg.EnableBulkStartButton(false);
					// Hiding the ControlBox and enabling Stop during programming means Stop is the
					// only way to end early.
					dlgBulkProg.ControlBox = false;
				}
				
				/*
				 We will loop through the units.
				For each unit
					Go to the screen for this unit
					For each file type
						If the version for this unit is too old
							Mark it that it's being programmed.
							Refresh to show user is working
							Program the file
							Mark it with it's program result
						Else mark it as skip
						Next item.
					Next unit
				 */

				// Program each unit.
				CurrentUnitIdx = dlgBulkProg.GetNextUnitIndex(0);
				while (dlgBulkProg.Running == true)
				{
					if (CurrentUnitIdx >= 0)
					{
						// The checkbox is locked before programming so the row cannot be
						// deselected part-way through.
						dlgBulkProg.MakeProgramCheckboxReadOnly(CurrentUnitIdx);
						this.BulkProgramUnit( CurrentUnitIdx, ref dlgBulkProg,
										ref PicBlInstallPD, ref PicPD, 
										ref GraphicsFpgaPD, ref MainFpgaPD );
					}
					else
					{
						// Nothing else is in the screen so bail
						dlgBulkProg.Running = false;
					}

					Application.DoEvents();
					System.Threading.Thread.CurrentThread.Join(100);
					CurrentUnitIdx = dlgBulkProg.GetNextUnitIndex(CurrentUnitIdx + 1);
				}

				//  Show the user the outcomes of the bulk programming operation.
				if (ProgrammingStarted == true)
				{
					this.DisplayBulkOperationOutcomes(ref dlgBulkProg);
				}

				dlgBulkProg.Close();
				dlgBulkProg.Dispose();
			}
		}

		/// <summary>
		/// Waits up to 60 seconds for the unit to reconnect at the specified IP address or with the right MAC.
		/// </summary>
		/// <param name="ip">IP address of the destination device</param>
		/// <param name="mac">MAC Address of the destination device</param>
		/// <returns>True if the unit reconnected.</returns>
		private bool WaitForPicToFinishReset(ref string ip, string mac)
		{
			// Progress is measured from StartTime across both phases. The first 3 s therefore
			// already fill about 5 % of the 60 s bar (3000 / 60000 * 100).
			DateTime StartTime = System.DateTime.Now;
			DateTime CurrentTime = System.DateTime.Now;
			TimeSpan MaxWaitTime = new TimeSpan(0, 1, 0);	// max wait time hours:mins:sec;
			TimeSpan Delta = new TimeSpan(0);
			bool Reconnected = false;
			string NewIpFromConnection = null;
			bool TimeUp = false;

			// The graphics library had a bug where if the PIC took more than 5 seconds to reset,
			// we tried to bind and it was hung up on a fail, after 5 seconds.  Wait here
			// so that when we try to connect , we can connect, we don't want to establish connection 
			// while graphics manager is calling close on previously existing socket.
			UpdateFlash UFDialog;
			float PercentComplete = 0;
			UFDialog = new UpdateFlash();
			UFDialog.UpdateProgress(PercentComplete);
			UFDialog.Title = "Waiting up to 60 seconds for the unit to reconnect.";
			UFDialog.Text = "Waiting for Unit To Reconnect";
			UFDialog.Show();
			Application.DoEvents();
			Logging.WriteToLog("");
			Logging.WriteToLog(" Waiting up to 60 seconds for unit to reconnect.");
			Logging.WriteToLog(" - Looking for IP:" + ip);

			// Wait 3sec for reset
			for (int i = 0; 3000 > i * 100; i++)
			{
				System.Threading.Thread.CurrentThread.Join(100);
				CurrentTime = System.DateTime.Now;
				Delta = CurrentTime - StartTime;
				PercentComplete = (float)((Delta.TotalMilliseconds / MaxWaitTime.TotalMilliseconds) * 100);
				if (0 > PercentComplete) PercentComplete = 0;
				UFDialog.UpdateProgress(PercentComplete);
				Application.DoEvents();
			}

			// Wait up to 60 sec for reconnect or timeout
			do
			{
				NewIpFromConnection = UnitIsConnected(ip, mac);
				if (NewIpFromConnection != null)
				{
					Reconnected = true;
				}
				CurrentTime = System.DateTime.Now;
				Delta = CurrentTime - StartTime;
				if (Delta > MaxWaitTime)
				{
					TimeUp = true;
				}
				PercentComplete = (float)((Delta.TotalMilliseconds / MaxWaitTime.TotalMilliseconds) * 100);
				if (0 > PercentComplete) PercentComplete = 0;
				if (100 < PercentComplete) PercentComplete = 100;
				UFDialog.UpdateProgress(PercentComplete);
				Application.DoEvents();
			}
			while (!Reconnected && !TimeUp);

			if (true == Reconnected)
			{
				// Update the IP, if necessary.
				ip = NewIpFromConnection;
				Logging.WriteToLog(" -- Unit reconnected with IP: " + ip);
			}
			else
			{
				Logging.WriteToLog(" -- Unit failed to reconnect.");
			}

			UFDialog.Close();
			Application.DoEvents();
			return Reconnected;
		}

		private bool IcmpPing(string ip, int NumAttempts)
		{
			int i = 0;
			bool Connected = false;
			System.Net.NetworkInformation.PingReply PingReply = null;
			System.Net.NetworkInformation.Ping PingIp = new System.Net.NetworkInformation.Ping();

			if (ip == null)
			{
				return false;
			}

			i = 0;
			while ((NumAttempts > i) && (Connected == false))
			{
				try
				{
					// Timeout is 1000 ms per attempt, so NumAttempts roughly bounds the wait in
					// seconds.
					PingReply = PingIp.Send(ip, 1000);
				}
				catch (Exception)
				{
					PingIp.Dispose();
					return false;
				}
				if (PingReply.Status == System.Net.NetworkInformation.IPStatus.Success)
				{
					Connected = true;
				}
				i = i + 1;
			}

			PingIp.Dispose();
			return Connected;

		}

		private bool CheckIpConnected(string ip)
		{
			bool Connected = true;

			if (ip == null)
			{
				return false;
			}

			// Only the default address gets the repeated ping, and only until a connection has
			// succeeded once. The loop stops at the first failed ping, and sleeps 200 ms after
			// each success.
			if ((false == this.UC.DefaultIpAddressOk) && (ip == Constants.DEFAULT_UNIT_IP))
			{
				Logging.WriteToLog(" -- Default IP detected(" + ip + ")");
				// Give about 1 second before failing.
				for (int i = 0; (i < 5) && (Connected != false); i++)
				{
					Connected = false;
					// A null ip is rejected before any ping. Any exception from Ping.Send counts
					// as not reachable rather than being thrown to the caller.
					Connected = IcmpPing(ip, 1);
					if (Connected)
					{
						// Give the unit a chance to properly reconnect.
						System.Threading.Thread.Sleep(200);
					}
				}
			}
			else
			{
				Connected = IcmpPing(ip, 1);
			}

			return Connected;
		}

		/// <summary>
		/// Checks if the unit is pingable using the ping TCP command.
		/// </summary>
		/// <param name="ip">IP address of the destination device</param>
		/// <returns>True if the unit is connected</returns>
		private bool UnitPingTcp(string ip)
		{
			byte[] ResponseData = null;

			ResponseData = UC.UnitSend(UnitCommands.teTcpCommands.TCP_PING);

			if (ResponseData == null)
				return false;

			return true;
		}

		/// <summary>
		/// Binds the TCP cleint and connects it to the device with the specified IP address.
		/// </summary>
		/// <param name="ip">IP address of the destination device</param>
		/// <returns>True if success, False if fail</returns>
		private bool BindTcpIp(string ip, string mask)
		{
			bool Connected = false;
			IAsyncResult result = null;
			System.Threading.WaitHandle aw = null;
			bool TimedOut = false;
			bool SocketExceptionOccurred = false;

			Application.DoEvents();

			// Mask is optional
			if ( (null == mask) && (( Constants.INVALID_UNIT_INDEX != UnitIndex ) && (UnitsView.SelectedItems[0].SubItems[3].Text.Trim() != "" ) ) )
			{
				mask = UnitsView.SelectedItems[0].SubItems[3].Text;
			}
			

			// Connect the client and set the connection parameters.
			try
			{
				// A fresh client is created on every bind, with 5 s send and receive timeouts.
				this.UC.tcpClient = new TcpClient();
				this.UC.tcpClient.SendTimeout = 5000;
				this.UC.tcpClient.ReceiveTimeout = 5000;

				//Connect the TCP client & wait the waithandle.
				result = this.UC.tcpClient.BeginConnect(ip, 9760, null, null);
				aw = result.AsyncWaitHandle;
			}
			catch (Exception ex)
			{
				Logging.WriteToLog(" -- Unable to establish TCP Client.  Details:");
				Logging.WriteToLog(ex.Message);
				Logging.LogError(ex);
				SocketExceptionOccurred = true;
			}

			if (SocketExceptionOccurred == false)
			{
				// Try to establish the TCP client.
				try
				{
					// Wait 5 more secs to connect.
					if (false == aw.WaitOne(TimeSpan.FromMilliseconds(5000), false))
					{
						// Time has expired, close the client.
						this.UC.CloseTcp();
						TimedOut = true;
					}

					// Check if the connection was established before the timeout.
					if (TimedOut == false)
					{
						this.UC.tcpClient.EndConnect(result);

						// Verify that the client is really connected.
						if (this.UC.tcpClient.Connected != false)
						{
							Connected = true;
						}
					}

				}
				catch (Exception ex)
				{
					Logging.WriteToLog(" -- TCP socket failure.");
					Logging.WriteToLog(ex.Message);
					Logging.LogError(ex);
				}

				if (aw != null)
				{
					// The wait handle is closed whether or not the connect succeeded.
					aw.Close();
				}
			}
			Application.DoEvents();

			return Connected;
		}

		private string FindUnitByMac( string mac )
		{
			string NewIP = null;

			Logging.WriteToLog(" -- Trying to locate unit by its MAC: " + mac);
			for (int i = 0; (NewIP == null ) && (i < this.UnitsView.Items.Count); i++ )
			{
				// Column 2 holds the MAC and column 0 the IP. The first matching row wins.
				if (( 1 < this.UnitsView.Items[i].SubItems.Count ) && (this.UnitsView.Items[i].SubItems[(int)ColAddresses.MAC].Text == mac))
				{
					NewIP = this.UnitsView.Items[i].SubItems[(int)ColAddresses.IP].Text;
				}
			}

			return NewIP;
		}

		/// <summary>
		/// Returns the IP the unit answered on, or null. It first tries the current TCP link, then
		/// rebinds to the same IP, and then looks the MAC up in a refreshed unit list, because a
		/// unit can come back from a reset at a different address. The returned IP may differ from
		/// the one passed in, so callers must store it.
		/// </summary>
		private string UnitIsConnected(string ip = null, string mac = null)
		{
			bool Connected = false;

			Logging.WriteToLog(" -- Checking Unit Connection. Timeout is 15 sec.");

			// IP is optional
            if ((null == ip) && (0 < this.UnitsView.SelectedItems.Count))
			{
				ip = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
			}

			if (ip == null)
			{
				Logging.WriteToLog(" -- No unit selected.");
				return null;
			}

			// In our software the pings work only when the NIC is configured with a static IP, 
			// windows does not like pinging non-static IP connected devices!
			// so going back to pinging on tcp-connect

			// Check we can ping 
			if ((true == this.CheckIpConnected(ip)) && (this.UC.tcpClient != null) && (this.UC.tcpClient.Connected) && (true == this.UnitPingTcp(ip)))
			{
				Connected = true;
			}

			// If the ping was unsuccessful, re-bind the network socket.
			if (false == Connected)
			{
				Logging.WriteToLog(" --- Unit not connected.  Resetting connection.");
				// The old client is closed before binding, because BindTcpIp replaces UC.tcpClient
				// with a new one.
				this.UC.CloseTcp();
				if (this.BindTcpIp(ip, null))
				{
					Connected = true;
					Logging.WriteToLog(" --- Unit reconnected after reset.");
				}
			}

			// If there is still no connection, look for it with a new IP address.
			if (false == Connected)
			{
				Logging.WriteToLog(" --- Unit not connected.  Checking MAC against other IPs");
				this.UC.CloseTcp();

				if (mac != null)
				{
					// Update the list of units since the unit may have changed.
					DoUnitsListRefresh();

					// Find the unit by its MAC address.
					ip = this.FindUnitByMac(mac);

					// Check new IP address
					if (this.CheckIpConnected(ip) == false)
					{
						ip = null;
					}
				}

				// Try to reconnect to the unit
				if ((ip != null) && (true == this.BindTcpIp(ip, null)))
				{
					Connected = true;
				}
			}

			if (Connected == true)
			{
				// A successful connection marks the default address as acceptable, which stops
				// CheckIpConnected from repeating its five pings on later checks.
				this.UC.DefaultIpAddressOk = true;
				Logging.WriteToLog(" -- Connected to IP: " + ip + ".");
				return ip;
			}
			
			// Give up
			if (string.IsNullOrEmpty(ip))
			{
				Logging.WriteToLog(" -- Lost connection to unit.");
			}
			else
			{
				Logging.WriteToLog(" -- Lost connection to unit with IP: " + ip + ".");
			}
			// On failure the default-IP flag is cleared and the unit selection index is reset to
			// -1.
			this.UC.DefaultIpAddressOk = false;
			UnitIndex = Constants.INVALID_UNIT_INDEX;

			return null;
		}

		private void btnReadPicBlInstaller_Click(object sender, System.EventArgs e)
		{
			// Make sure the user truely wants to read the PIC code.
			DialogResult ChoiceOfUser = MessageBox.Show(this, "This function requires the unit to be in a very " +
										"special state.  The bootloader must be operating, but the installer must " +
										"be resident in the PIC memory.  If this is not the case, press Cancel.", 
										"Special Instructions",
										MessageBoxButtons.OKCancel,
										MessageBoxIcon.Warning);
			if (DialogResult.OK == ChoiceOfUser)
			{
				ReadAndSaveFlash(UnitCommands.teTcpCommands.TCP_READ_PIC_BL_INSTALLER);
			}
		}

		private void btnProgramPicBlInstaller_Click(object sender, System.EventArgs e)
		{
			if (UnitsView.SelectedItems.Count == 0)
			{
				// Don't do anything
				return;
			}

			string ip = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
			string mac = GetSelectedUnitMac();

			Logging.WriteToLog("");
			Logging.WriteToLog("Programming PIC bootloader installer.");
			// Passing null for the data leaves it to ProgramFlash to obtain the file.
			this.ProgramFlash(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER, ref ip, mac, null, true, false);
		}
		#endregion

		#region Unit Communications
		private void btnDisconnectFromRemoteUnit_Click(object sender, EventArgs e)
		{
			this.UC.UnitSendDisconnect();

			// Disable the unit so we don't program it.
			UnitIndex = Constants.INVALID_UNIT_INDEX;
			// Clearing the selection together with UnitIndex = -1 prevents a later operation from
			// targeting the disconnected unit.
			UnitsView.SelectedIndices.Clear();
			Application.DoEvents();	// Let queued events work (such as when hitting "enter" to send cmd)
		}
		#endregion

		private void TestButtonClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion 
    }
}
