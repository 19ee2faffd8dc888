using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Management;
using System.IO;
using System.Diagnostics;
using AMP1_8_M.Dialogs;

namespace AMP1_8_M
{
    public partial class MainForm : Form
    {
        private void UnitsView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            string SelectedIp = null;
            teUnitMode unitMode = teUnitMode.UNIT_MODE_ERROR;
            bool b_NoUnitSelectedCondition = false;
            bool UserCancel = false;
            bool b_UnitResponded = false;

            // Bulk programming clears the selection, which raises this event again; the early
            // return stops that from starting unit checks during the bulk run.
            SelectRuns++;

            // If bulk programming, clear the selection and bail.
            if (BulkProgrammingInUse)
            {
                UnitsView.SelectedIndices.Clear();
                return;
            }

            // Because we are changing the selection, we need to get the current unit out.
            if (Constants.INVALID_UNIT_INDEX != UnitIndex)
            {
                // Doing a disconnect implicitly causes the unit to revert to operate mode.
                UC.UnitSendDisconnect();
                UnitIndex = Constants.INVALID_UNIT_INDEX;
            }

            if (UnitsView.SelectedItems.Count > 0)
            {
                // Review who supposedly has this IP:
                SelectedIp = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;

                // Check for a unit that isn't supported by this program:
                if (!UnitsView.SelectedItems[0].SubItems[3].Text.Contains("AMP1-8-M"))
                {
                    MessageBox.Show("The unit selected is not handled by this program.",
                        "Invalid Unit Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    b_NoUnitSelectedCondition = true;
                }
            }
            else
            {
                b_NoUnitSelectedCondition = true;
            }

            // If we have a selected Unit make sure it's okay:
            if (!b_NoUnitSelectedCondition)
            {
                Logging.WriteToLog(" -- Checking unit mode on selection.");

                // UnitsView mode would normally be "Operate"
                unitMode = CheckUnitMode(ref SelectedIp, null);

                // If the mode is not returned by the unit, something is wrong and should be brought to the user's attention.
                if (teUnitMode.UNIT_MODE_ERROR == unitMode)
                {
                    MessageBox.Show("The unit selected did not respond.  Check the front panel of the unit to see if it is already connected " +
                        "to an Ethernet device.  If not, try the connection again, try restarting this computer, or check with your " +
                        "IT Administrator.  Press refresh to get the current list of available units.", "Unresponsive Unit",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    b_NoUnitSelectedCondition = true;
                }
            }

            // Handle the case where the unit is missing its application:
            if (!b_NoUnitSelectedCondition)
            {
                // The flag is set as soon as the unit answered a mode query, so a later rejection
                // knows to disconnect it.
                b_UnitResponded = true;
                if (unitMode == teUnitMode.UNIT_MODE_BOOTLOAD)
                {
                    // We are in "BOOTLOAD" mode.  If this is due to an empty PIC flash, we need to put 
                    // up a message and remedy the situation.
                    string SelectedMac = GetSelectedUnitMac();
                    b_NoUnitSelectedCondition = DealWithMissingApplication(ref SelectedIp, SelectedMac, ref UserCancel);
                    // The update can empty the list selection; with nothing left selected the
                    // event ends as if no unit was chosen.
                    if (!b_NoUnitSelectedCondition && (0 >= UnitsView.SelectedItems.Count))
                        b_NoUnitSelectedCondition = true;
                }
            }


            // Get the current version information if we can:
            if (!b_NoUnitSelectedCondition)
            {
                VsUnit = GetUnitsVersions(ref SelectedIp, ref b_NoUnitSelectedCondition, true);
                if (b_NoUnitSelectedCondition)
                {
                    MessageBox.Show("Unable to get version information from the unit. ", "Unable to Get Version Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }


            // If we have no bootloader version this is an absolute distress.  It's a sign either the network is bad
            // or the unit is bricked.  There isn't much we can do at this point and most of the other functions
            // will be disabled.

            // Reject hardware that is too old to be supported.
            if (!b_NoUnitSelectedCondition && (VsUnit.BootloaderVersion.VInt != 0))
            {
                // Either of these two hardware version values marks hardware too old to support.
                if ((0x3F == VsUnit.MainHardwareVersion.VInt) || (VsUnit.MainHardwareVersion.VInt == 0))
                {
                    Logging.WriteToLog(" -- Unit selected has old hardware.");
                    Logging.WriteToLog(" --- Bootloader Verison: <" + VsUnit.BootloaderVersion.VString +
                        "> Hardware Version: " + VsUnit.MainHardwareVersion.VInt.ToString());
                    MessageBox.Show("The hardware version of this unit is too old.  Please contact Ralvoria Technical Support.",
                        "Hardware not Supported", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    b_NoUnitSelectedCondition = true;
                }
            }


            // Let the software know that we have a valid unit with all the required information:
            if (!b_NoUnitSelectedCondition && (0 < UnitsView.SelectedItems.Count))
            {
                // UnitIndex is set only after every check passes; otherwise it stays -1 and the
                // selected row is left in the list but not used.
                UnitIndex = UnitsView.SelectedIndices[0];
            }
            else
            {
                // Clear out the selected UnitsView if nothing can be used.
                if (0 < UnitsView.SelectedItems.Count)
                {
                    UnitIndex = Constants.INVALID_UNIT_INDEX;
                    if (b_UnitResponded)
                        UC.UnitSendDisconnect();
                }
            }

            UnitOptionsDisplay();
            SetupProgrammingTabButtons();
        }

        /// <summary>
        /// Checks to see what mode the selected unit is in: bootload or operate.
        /// </summary>
        /// <returns>The respective mode.   ERROR if for some reason the mode cannot be returned.</returns>
        private teUnitMode CheckUnitMode(ref string ip, string mac)
        {
            byte[] resultsArray;

            // Confirm that we have the unit's IP address.
            ip = UnitIsConnected(ip, mac);
            // UnitIsConnected may replace the caller's ip, which is why it is passed by ref; a
            // null result means the unit could not be reached.
            if (null == ip)
                return teUnitMode.UNIT_MODE_ERROR;

            try
            {
                // The first byte of the reply decides the mode: 0xFF is bootload and 0 is operate.
                // Any other value, or no reply, is reported as an error after logging it.
                resultsArray = UC.UnitSend(UnitCommands.teTcpCommands.TCP_PIC_IS_IN_BL_MODE);
                if (null == resultsArray)
                    return teUnitMode.UNIT_MODE_ERROR;

                byte val = resultsArray[0];

                if (0xFF == val)
                    return teUnitMode.UNIT_MODE_BOOTLOAD;
                if (val == 0)
                    return teUnitMode.UNIT_MODE_OPERATE;

                Logging.WriteToLog(" -- Unexpected response from unit: 0x" + val.ToString("x2"));
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(" -- Error sending unit mode command.  Details:");
                Logging.LogError(ex);
            }
            return teUnitMode.UNIT_MODE_ERROR;
        }

        /// <summary>
        /// Gets the currently selected unit's fixed MAC address from the Units View of the main screen.
        /// </summary>
        /// <returns>A a string containing the mac.  If the length of the units view is less than 2 the return is null.</returns>
        private string GetSelectedUnitMac()
        {
            string s_Mac = null;

            // The check allows a count of 2, but index 2 needs at least three subitems, so a row
            // with exactly two throws here.
            if ((UnitsView.SelectedItems.Count > 0) && (2 <= UnitsView.SelectedItems[0].SubItems.Count))
            {
                s_Mac = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.MAC].Text;
            }

            if (null == s_Mac)
            {
                Logging.WriteToLog(" -- Warning - GetSelectedUnitMac is returning null.");
            }

            return s_Mac;

        }

        /// <summary>
        /// Call this function to create, if not already created, the unit discovery
        /// object and initialize objects, etc. Call BroadcastDiscoveryMessage after
        /// this function.
        /// </summary>
        public void DoUnitsListRefresh()
        {
            Logging.WriteToLog("");
            Logging.WriteToLog("Doing refresh.");

            // If we disconnect from the unit the software on the unit will revert to operation mode, if
            // it isn't already in that mode.  Generally the case is that the unit will check the contents of the flash
            // and if it's blank it will remain in BL mode, otherwise it will already be in operate mode and this is a 
            // no op on the unit.
            UC.UnitSendDisconnect();

            // No unit selected now, we'll have to work that part too.
            UnitIndex = Constants.INVALID_UNIT_INDEX;
           
            try
            {
                // Clear the selection, refresh the listview, and then repopulate it.
                UnitsView.SelectedIndices.Clear();
                UnitsView.Update();

                // Check if each unit in the list is still alive.
                if (UnitsView.Items.Count > 0)
                {
                    // The list is walked from the end so removing an item does not shift the
                    // indexes still to be visited.
                    for (int i = UnitsView.Items.Count - 1; i >= 0 && UnitsView.Items.Count > 0; i--)
                    {
                        // Rows with fewer than five columns are treated as blank and removed
                        // without a ping.
                        if (UnitsView.Items[i].SubItems.Count >= 5)
                        {
                            string ip = UnitsView.Items[i].SubItems[(int)ColAddresses.IP].Text;
                            // A unit that does not answer the ping is dropped from the list before
                            // the new broadcast adds any units that reply.
                            if (!IcmpPing(ip, 2))
                            {
                                // Remove the unit because it cannot be reached.
                                UnitsView.Items[i].Remove();
                                Logging.WriteToLog(" - Removed unit with IP " + ip);
                            }
                        }
                        else
                        {
                            UnitsView.Items[i].Remove();
                            Logging.WriteToLog(" - Removed a blank entry.");
                        }
                    }
                }

                // Do the new discovery broadcast.
                if (null == this.ud)
                {
                    ud = new UnitDiscovery();  // Give it a new EventHandler!
                    ud.InitUnitDiscovery(this.Logging, this.UnitsView);
                }
                // Broadcasting only sends the request; replies fill the list later through the
                // discovery object, not before this method returns.
                ud.BroadcastDiscoveryMessage();
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(" - Refresh Exception.  Details: ");
                Logging.LogError(ex);
            }
            finally
            {
                Application.DoEvents();
                Logging.WriteToLog(" - Unit List Refreshed.");
            }
        }

        /// <summary>
        /// This function looks at the file availability for programming and get
        /// each of the buttons setup depending on what is in the programming folder of this
        /// application.
        /// </summary>
        private void SetupProgrammingTabButtonsBasedOnFiles()
        {
            string filename;
            string programmingPath;

            btnProgramMainFpga.Enabled = false;
            btnProgramGRPX.Enabled = false;
            btnProgramPicApp.Enabled = false;
            btnProgramPicBlInstaller.Enabled = false;
            btnBulkProgramming.Enabled = false;

            try
            {
                programmingPath = cProgrammingFiles.ProgrammingPath;

                filename = Path.Combine(programmingPath, ProgrammingFiles.GetLocalProgrammingFileName(cProgrammingFiles.fileTypes.MainFPGA));
                if (File.Exists(filename))
                {
                    btnProgramMainFpga.Enabled = true;
                }

                filename = Path.Combine(programmingPath, ProgrammingFiles.GetLocalProgrammingFileName(cProgrammingFiles.fileTypes.GraphicsFPGA));
                if (File.Exists(filename))
                {
                    btnProgramGRPX.Enabled = true;
                }

                filename = Path.Combine(programmingPath, ProgrammingFiles.GetLocalProgrammingFileName(cProgrammingFiles.fileTypes.PICMainCode));
                if (File.Exists(filename))
                {
                    btnProgramPicApp.Enabled = true;
                }

                filename = Path.Combine(programmingPath, ProgrammingFiles.GetLocalProgrammingFileName(cProgrammingFiles.fileTypes.PICBlInstaller));
                if (File.Exists(filename))
                {
                    btnProgramPicBlInstaller.Enabled = true;
                }

                // Bulk programming is enabled only when all four programming files exist locally.
                if (true == (btnProgramPicApp.Enabled) && (true == btnProgramMainFpga.Enabled) && (true == btnProgramGRPX.Enabled) && (true == btnProgramPicBlInstaller.Enabled))
                {
                    btnBulkProgramming.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog("-- Unable to get programming file information for programming tab.  Details: ");
                Logging.LogError(ex);
            }
            return;
        }

        /// <summary>
        /// This function called when the Programming tab is being edited or a unit is being selected.  Depending on 
        /// the conditions of the selected unit,  the buttons in the Programming tab will be changed depending on 
        /// what state they  should be in.
        /// </summary>
        private void SetupProgrammingTabButtons()
        {
            string UnitIp = null;

            teUnitMode UnitMode = teUnitMode.UNIT_MODE_ERROR;

            if (Constants.INVALID_UNIT_INDEX == this.UnitIndex)
            {
                UnitMode = teUnitMode.UNIT_MODE_ERROR;
            }
            else
            {
                Logging.WriteToLog(" -- Checking unit mode in SetupProgrammingTabButtons");
                UnitMode = CheckUnitMode(ref UnitIp, null);
            }


            // If there's at least one unit selected:
            if (UnitsView.SelectedItems.Count > 0)
            {
                btnProgramPicBlInstaller.Enabled = true;
                btnReadPicBlInstaller.Enabled = true;
            }
            else
            {
                btnProgramPicBlInstaller.Enabled = false;
                btnReadPicBlInstaller.Enabled = false;
            }
            switch (UnitMode)
            {
                case teUnitMode.UNIT_MODE_BOOTLOAD:
                    btnReadBLPICFlash.Enabled = true;
                    btnProgramPicApp.Enabled = true;
                    btnProgramGRPX.Enabled = false;
                    btnProgramMainFpga.Enabled = false;
                    btnReadGrpxFPGA.Enabled = false;
                    btnReadMainFPGA.Enabled = false;
                    btnBulkProgramming.Enabled = true;
                    break;
                case teUnitMode.UNIT_MODE_OPERATE:
                    btnReadBLPICFlash.Enabled = true;
                    btnReadGrpxFPGA.Enabled = true;
                    btnReadMainFPGA.Enabled = true;
                    // In operate mode the installer buttons are turned off even though the
                    // selection check above turned them on; the file check that follows may turn
                    // the program button back on if its file exists.
                    btnProgramPicBlInstaller.Enabled = false;
                    btnReadPicBlInstaller.Enabled = false;
                    btnProgramPicBlInstaller.Enabled = false;
                    btnReadPicBlInstaller.Enabled = false;

                    // This check runs last so buttons for missing files are disabled even after
                    // the mode switch enabled them.
                    SetupProgrammingTabButtonsBasedOnFiles();

                    break;
                case teUnitMode.UNIT_MODE_INSTALL_BOOTLOADER:
                case teUnitMode.UNIT_MODE_ERROR:
                default:
                    btnReadBLPICFlash.Enabled = false;
                    btnProgramPicApp.Enabled = false;
                    btnProgramGRPX.Enabled = false;
                    btnProgramMainFpga.Enabled = false;
                    btnReadGrpxFPGA.Enabled = false;
                    btnReadMainFPGA.Enabled = false;
                    btnBulkProgramming.Enabled = true;
                    break;
            }
            Application.DoEvents();
            return;
        }

        /// <summary>
        /// Essentially, if none of the Units View is selected and the TCP Client is 
        /// connected to the UnitsView something is wrong and a disconnect should occur.
        /// </summary>
        private void ResyncUnitsViewWithSelectedUnit()
        {
            // Fix the case where the units list is cleared but a unit is still selected.
            if ((null != (UC.tcpClient)) && (UnitsView.SelectedItems.Count == 0) && (UC.tcpClient.Connected == true))
            {
                UC.UnitSendDisconnect();
                UnitIndex = Constants.INVALID_UNIT_INDEX;     // No UnitsView selected.
            }

            Application.DoEvents();

        }

        /// <summary>
        /// GUI Utility thread.  Shows a messagebox if the current unit has an empty application.
        /// </summary>
        private bool DealWithMissingApplication(ref string ip, string mac, ref bool UserCancel)
        {
            bool b_Success = false;
            bool b_BootloaderFailure = false;
            string msg = "This unit is missing its main program.\n\nOK to update?";
            

            // Asssume the worst.
            UserCancel = false;

            switch (MessageBox.Show(msg, "Warning", MessageBoxButtons.OKCancel))
            {
                case DialogResult.OK:
                    // Updating a PIC that has no bootloader or missing application.
                    Logging.WriteToLog("");
                    Logging.WriteToLog(" Updating a unit with no application.");

                    // See if we have no bootloader at all.
                    if (GetBootloaderVersion() < Constants.MIN_BL_VERSION_HEX)
                    {
                        // Perform a bootloader update before trying to do an application update.
                        Logging.WriteToLog(" - Updating bootloader.");

                        b_Success = this.ProgramFlash(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER, ref ip, mac,
                                                        null, false, true);
                        if (b_Success == false)
                        {
                            b_BootloaderFailure = true;
                            Logging.WriteToLog(" -- Bootloader update failed.");
                        }
                        else
                        {
                            Logging.WriteToLog(" -- Bootloader update successful.");
                        }
                    }
                    if (false == b_BootloaderFailure)
                    {
                        // An empty application is a condition PICs are shipped in from the factory.  Use the 
                        // Programming function to avoid repeated code here.
                        b_Success = this.ProgramFlash(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC, ref ip, mac,
                                                            null, false, false);
                    }

                    // Programming can leave the client connected while the list has no selection;
                    // this drops that connection so the two stay consistent.
                    ResyncUnitsViewWithSelectedUnit();

                    break;
                case DialogResult.Cancel:
                    UserCancel = true;
                    break;
                default:
                    break;
            }

            // The result is inverted so the caller can use it directly as its "no unit selected"
            // flag: true means nothing usable, including when the user cancels.
            return !b_Success;
        }

        /// <summary>
        /// GUI Utility Thread.  This is called when the USB disk drive is selected;  it initiates a read of the USB drive to see
        /// some of the specific files for this application.
        /// </summary>
        private void selDiskDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            USB_FileView.Items.Clear();

            // Check the selection of a drive and handle events if one is in fact selected.
            if (selDiskDrive.SelectedIndex > -1 && Convert.ToString(selDiskDrive.Items[0]) != "<No Drive>")
            {
                // Save the last selected drive off and ultimately populate 
                // the dir info for it.
                LastDrive_SelectedIndex = selDiskDrive.SelectedIndex;
                ProgrammingFiles.USB_Drive = USB_DriveSelectedValue();
                SelectedDrive = ProgrammingFiles.USB_Drive;

                // Process the current items of concern in the folder information on the USB drive
                // and put them into the current USB file view.
                for (int i = 1; i < 8; i++)
                {
                    string[] newFile = { "File " + i, "" };
                    string tFile = getFileNameByNumber(ProgrammingFiles.CurrentUSBFiles, i);
                    if (tFile != "")
                    {
                        FileSystemInfo file = getFileByName(ProgrammingFiles.CurrentUSBFiles, tFile);
                        if (file.GetType().Name == "FileInfo")
                        {
                            // This takes the first digit of the slot number; for slots 1 to 7 that
                            // is the whole number.
                            char tNum = Convert.ToChar(i.ToString().ToCharArray().GetValue(0));
                            if (tFile.StartsWith(tNum.ToString()))
                            {
                                // The leading slot digit is removed from the file name for
                                // display, then spaces are trimmed.
                                tFile = tFile.TrimStart(tNum);
                            }
                            newFile[1] = tFile.Trim();
                        }
                    }
                    USB_FileView.Items.Add(new ListViewItem(newFile));
                }

                // Don't do this if there's no other drives to select.
                if (selDiskDrive.Items.Count == 1)
                {
                    selDiskDrive.Enabled = false;
                }
            }
            else
            {
                USB_FileView.Enabled = false;
            }
            // The file action buttons are disabled after any drive change until a file is selected
            // again.
            btnReadFlashDrive.Enabled = false;
            btnRename.Enabled = false;
            btnSaveToFlashDrive.Enabled = false;
        }

        /// <summary>
        /// GUI Utility Thread.  Called when the user selects a file on the USB file viewer;  it responds
        /// appropriately by getting button display updated contextually.
        /// </summary>
        private void USB_FileView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (USB_FileView.SelectedIndices.Count > 0)
            {
                Logging.WriteToLog("");
                Logging.WriteToLog("USB File Selection Change");

                Logging.WriteToLog(" -- " + USB_FileView.Items[USB_FileView.SelectedIndices[0]].SubItems[1].Text);

            }
            USBOptionsDisplay();
        }

        /// <summary>
        /// GUI Utility Thread.  Sends updates to the screen for new information that can be provided.
        /// </summary>
        private void UpdateLogText_TextChanged(object sender, EventArgs e)
        {
            UpdateLogText_Work(false);
        }

        /// <summary>
        /// This function can be used to open a file and get it ready for sending to the unit.
        /// </summary>
        /// <param name="FileTypeToOpen">See design document; basically tells which file type we're currently dealing with.</param>
        /// <returns>The body of the open file.  Null for fail.</returns>
        private byte[] OpenProgrammingFile(cProgrammingFiles.fileTypes FileTypeToOpen)
        {
            string filename = null;
            string fullfilename = null;
            byte[] ReturnArray = null;
            cVersion fileVersion = null;

            // Open the local file we want to send up to the unit.
            try
            {
                filename = ProgrammingFiles.GetLocalProgrammingFileName(FileTypeToOpen);
                Logging.WriteToLog(" -- Opening " + filename);
                fullfilename = Path.Combine(cProgrammingFiles.ProgrammingPath, filename);
                // A file that cannot be read shows a dialog and returns null, so callers need only
                // check for null.
                ReturnArray = ProgrammingFiles.Open(fullfilename, out fileVersion);
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(" --- Unable to open or read file " + filename);
                Logging.LogError(ex);
                MessageBox.Show(this,
                    "The file: " + filename +
                    "\ncould not be opened.  See the log for details.\n\n" +
                    "Please go to the Ethernet tab, check the \"Update All\" checkbox, and press \"Check for Updates,\" or uninstall and reinstall this application.",
                    "Unable to Open File",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }

            return ReturnArray;
        }

        /// <summary>
        /// This function puts a connected pic back into the bootloader or starts
        /// the application.  Use teUnitMode.UNIT_MODE_xxxxxx for the specified mode.
        /// </summary>
        /// <param name="ip">The IP to send the request to.  It's a ref because if the 
        /// IP is wrong or was null it will be returned to the caller.
        /// </param>
        /// <param name="mac">The MAC to send the request to, presumably the selected 
        /// unit.</param>
        private bool PutPicIntoBootloadMode(ref string ip, string mac, teUnitMode DesiredMode)
        {
            teUnitMode UnitNewMode;

            switch (DesiredMode)
            {
                case teUnitMode.UNIT_MODE_BOOTLOAD:
                    Logging.WriteToLog(" - Put unit into programming mode");
                    break;
                case teUnitMode.UNIT_MODE_OPERATE:
                    Logging.WriteToLog(" - Running application");
                    break;
                case teUnitMode.UNIT_MODE_INSTALL_BOOTLOADER:
                    Logging.WriteToLog(" - Installing new bootloader");
                    break;
                default:
                    break;
            }

            // Confirm that we have the unit's IP address and mac.
            ip = UnitIsConnected(ip, mac);
            if (null == ip)
                return false;

            // Operations for when we need to put into BL mode
            if (DesiredMode == teUnitMode.UNIT_MODE_BOOTLOAD)
            {
                // Entering bootload mode takes three steps in order: flag the unit, reset it, then
                // wait for it to return. The mode is checked only after it is back.
                if (null == UC.UnitSend(UnitCommands.teTcpCommands.TCP_SET_FOR_BOOTLOADER))
                {
                    Logging.WriteToLog(" -- Set for bootloader command failed.");
                    return false;
                }

                // Reset the unit.
                if (false == ResetUnit(ip))
                    return false;

                // Wait for the pic to reset and come back up.  If it doesn't,
                // this operation failed.
                if (false == WaitForPicToFinishReset(ref ip, mac))
                {
                    Logging.WriteToLog(" -- The unit failed to respond after being put into programming mode.");
                    return false;
                }
            }
            else
            {
                if (null == UC.UnitSend(UnitCommands.teTcpCommands.TCP_RUN_APPLICATION))
                {
                    return false;
                }

                // The TCP link is closed before waiting because running the application restarts
                // the unit, and the wait reconnects to it.
                UC.CloseTcp();

                // Expect to hear back from the pic very soon after we send the command to go
                // off and run the application.
                if (false == WaitForPicToFinishReset(ref ip, mac))
                {
                    Logging.WriteToLog(" -- The unit failed to respond after programming.");
                    return false;
                }
            }

            Logging.WriteToLog(" -- Confirming new operational mode.");
            // Confirm that the pic came back in the desired mode.  Operations that put the bootloader
            // into bootload mode are different form running an application.
            UnitNewMode = CheckUnitMode(ref ip, mac);
            switch (DesiredMode)
            {
                case teUnitMode.UNIT_MODE_BOOTLOAD:
                case teUnitMode.UNIT_MODE_INSTALL_BOOTLOADER:
                    if (teUnitMode.UNIT_MODE_BOOTLOAD != UnitNewMode)
                    {
                        Logging.WriteToLog(" --- unit failed to go into or re-enter programming mode.");
                        Logging.WriteToLog(" --- Actual Unit Mode: " + UnitNewMode.ToString());
                        return false;
                    }
                    break;
                case teUnitMode.UNIT_MODE_OPERATE:
                    if (teUnitMode.UNIT_MODE_OPERATE != UnitNewMode)
                    {
                        Logging.WriteToLog(" --- unit failed to go into operational mode.");
                        return false;
                    }
                    break;
            }
            Logging.WriteToLog(" --- Unit is in correct mode.");

            return true;
        }

        /// <summary>
        /// Function that reads or writes a unit, waits, then repeats until done.  This function is pretty specific in that
        /// it only does reads and writes to unit flash.
        /// </summary>
        /// <param name="ip">IP address of the unit.</param>
        /// <param name="mac">The mac of the unit.</param>
        /// <param name="Command">Tells either TCP_WRITE_GRAPHICS_FPGA_FLASH, TCP_WRITE_MAIN_FPGA_FLASH, TCP_PROGRAM_PIC, TCP_PROGRAM_PIC_INSTALLER</param>
        /// <param name="DataToWrite">The array of data to send up to the unit to write</param>
        /// <returns>True if success.</returns>
        private bool LongWriteDataOperation(ref string ip, string mac, UnitCommands.teTcpCommands Command, byte[] DataToWrite)
        {
            bool b_Fail = false;
            bool b_WriteComplete = false;
            uint NumWrites = 0;
            uint NumBytesWorked = 0;
            uint NumBytesToWork = (uint)DataToWrite.Length;
            uint ReadWriteAddress = 0;
            float percentdone = 0;
            byte[] bytesToSend = null;
            byte[] flashWriteStatus = null;
            // The block size is 4096 bytes for every chunk; this array is not passed anywhere, and
            // the chunk size is repeated literally in the read, send and address steps below.
            byte[] Blocksize = BitConverter.GetBytes((Int16)4096);
            MemoryStream SendStream = new MemoryStream(DataToWrite);
            UpdateFlash UpdFlashForm = new UpdateFlash();

            Logging.WriteToLog("");

            switch (Command)
            {
                case AMP1_8_M.UnitCommands.teTcpCommands.TCP_WRITE_GRAPHICS_FPGA_FLASH:
                    Logging.WriteToLog(" - Writing Graphics Flash");
                    UpdFlashForm.Title = "Writing Graphics Flash";
                    ReadWriteAddress = 0;
                    break;
                case UnitCommands.teTcpCommands.TCP_WRITE_MAIN_FPGA_FLASH:
                    Logging.WriteToLog(" - Writing Main FPGA Flash");
                    UpdFlashForm.Title = "Writing Main FPGA Flash";
                    ReadWriteAddress = 0;
                    break;
                case UnitCommands.teTcpCommands.TCP_PROGRAM_PIC:
                    Logging.WriteToLog(" - Writing PIC Application");
                    UpdFlashForm.Title = "Writing PIC Application";
                    // PIC images start at this fixed flash address for both the application and
                    // the installer, and the reads of those areas use the same base.
                    ReadWriteAddress = Constants.PICProgFlashStart;
                    break;
                case UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER:
                    Logging.WriteToLog(" - Writing PIC Bootloader Installer");
                    UpdFlashForm.Title = "Writing PIC Bootloader Installer";
                    // The installer image is written with the ordinary program command at the
                    // application base address; only the title and log differ from a normal PIC
                    // program write.
                    Command = UnitCommands.teTcpCommands.TCP_PROGRAM_PIC;
                    ReadWriteAddress = Constants.PICProgFlashStart;
                    break;
                default:
                    Logging.WriteToLog("PROGRAM ERROR:  BAD COMMAND IN LongWriteDataOperation(): " + Command);
                    return false;
            }
            UpdFlashForm.UpdateProgress(0);
            UpdFlashForm.Show();

            // Confirm that we have the unit's IP address.
            ip = UnitIsConnected(ip, mac);
            if (null == ip)
            {
                b_WriteComplete = true;
                b_Fail = true;
            }

            if (0 == NumBytesToWork)
                b_WriteComplete = true;
            while (!b_WriteComplete)
            {
                // The result of this conversion is discarded; the address travels to the unit as
                // the uint argument of UnitSend instead.
                BitConverter.GetBytes(ReadWriteAddress);
                // A fresh zeroed buffer each pass means a final partial chunk is sent padded with
                // zeros up to 4096 bytes, so the unit always receives whole blocks. Example: a
                // 10000-byte file goes out as three sends at offsets 0, 4096 and 8192, the last
                // carrying 1808 data bytes and 2288 zeros.
                bytesToSend = new byte[4096];
                flashWriteStatus = null;

                // Read the data to program and send it to the unit
                SendStream.Read(bytesToSend, 0, 4096);
                try
                {
                    // A null status ends the loop as a failure just like an exception; both set
                    // the complete flag so no further chunks go to a unit that has stopped
                    // answering.
                    flashWriteStatus = UC.UnitSend(Command, bytesToSend, ReadWriteAddress, (Int16)4096, 0);
                    // The short pause after each chunk gives the unit time between blocks; Join on
                    // the current thread blocks for that many milliseconds.
                    System.Threading.Thread.CurrentThread.Join(30);
                }
                catch (Exception ex)
                {
                    Logging.WriteToLog(" -- Write failed.  Details:");
                    Logging.LogError(ex);
                    b_WriteComplete = true;     // Terminate processing
                    b_Fail = true;       // It failed.
                }

                // Evaluate fail conditions for the loop.
                if (null == flashWriteStatus)
                {
                    Logging.WriteToLog(" -- Write Failed.  Unit did not respond.");
                    b_WriteComplete = true;     // Terminate processing
                    b_Fail = true;       // Communication failure is a failed operation.
                }

                // Calculate progress and send updates to the GUI
                percentdone = (float)(NumBytesWorked * 100) / (float)NumBytesToWork;
                if (percentdone < 0) percentdone = 0;
                if (percentdone > 100) percentdone = 100;

                if (indPanel != null)
                {
                    indPanel.BackColor = setIndicatorFlash(indPanel.BackColor);
                }

                this.tabControl.SelectedTab.Update();
                // Pumping messages inside the loop keeps the progress form and the flashing
                // indicator painted, but it also lets other UI events run while the transfer is in
                // progress.
                Application.DoEvents();

                UpdFlashForm.UpdateProgress(percentdone);

                // Setup time for next iteration
                NumWrites = NumWrites + 1;
                // Flash addresses advance in lockstep with the stream position; a change to the
                // chunk size must change the 4096 here, in the Read and in the send call together.
                ReadWriteAddress = ReadWriteAddress + 4096;
                NumBytesWorked = NumWrites * 4096;
                // Ending on >= rather than == lets the loop stop after a final partial chunk; an
                // empty file never enters the loop because of the zero check above.
                if (NumBytesWorked >= NumBytesToWork)
                    b_WriteComplete = true;
                // END WHILE
            }
            if (null != indPanel)
            {
                indPanel.BackColor = MainForm.IndicatorOff;
                indPanel = null;
            }

            if (false == b_Fail)
            {
                Logging.WriteToLog(" -- Write operation succeeded.");
            }
            UpdFlashForm.Close();
            UpdFlashForm.Dispose();
            Application.DoEvents();
            return !b_Fail;
        }

        /// <summary>
        /// Function that reads a unit, waits, then repeats until done.  This function is pretty specific in that
        /// it only does reads of unit flash.
        /// </summary>
        /// <param name="ip">IP address of the unit.</param>
        /// <param name="mac">The mac of the unit.</param>
        /// <param name="Command">Tells either TCP_READ_GRAPHICS_FPGA_FLASH, TCP_READ_MAIN_FPGA_FLASH, TCP_READ_PIC_PROGRAM_FLASH, TCP_READ_PIC_BL_INSTALLER</param>
        /// <param name="NumBytesToRead">The number of bytes to read from the unit</param>
        /// <returns>The bytes read.  Null for fail.</returns>
        private byte[] LongReadDataOperation(string ip, string mac, UnitCommands.teTcpCommands Command, uint NumBytesToRead)
        {
            bool b_Fail = false, b_ReadComplete = false;
            uint NumReads = 0;
            uint NumBytesWorked = 0;
            uint ReadWriteAddress = 0;
            float percentdone = 0;
            byte[] bytesRead = null;
            byte[] Blocksize = BitConverter.GetBytes((Int16)4096);
            UpdateFlash UpdFlashForm = new UpdateFlash();
            MemoryStream RecBytes = new MemoryStream();

            Logging.WriteToLog("");

            switch (Command)
            {
                case AMP1_8_M.UnitCommands.teTcpCommands.TCP_READ_GRAPHICS_FPGA_FLASH:
                    Logging.WriteToLog(" - Reading Graphics Flash");
                    UpdFlashForm.Title = "Reading Graphics Flash";
                    ReadWriteAddress = 0;
                    break;
                case AMP1_8_M.UnitCommands.teTcpCommands.TCP_READ_MAIN_FPGA_FLASH:
                    Logging.WriteToLog(" - Reading Main FPGA Flash");
                    UpdFlashForm.Title = "Reading Main FPGA Flash";
                    ReadWriteAddress = 0;
                    break;
                case UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH:
                    Logging.WriteToLog(" - Reading PIC Flash");
                    UpdFlashForm.Title = "Reading PIC Flash";
                    ReadWriteAddress = Constants.PICProgFlashStart;
                    break;
                case UnitCommands.teTcpCommands.TCP_READ_PIC_BL_INSTALLER:
                    Logging.WriteToLog(" - Reading PIC bootloader installer");
                    UpdFlashForm.Title = "Reading PIC Bootloader Installer";
                    ReadWriteAddress = Constants.PICProgFlashStart;
                    break;
                default:
                    Logging.WriteToLog("PROGRAM ERROR:  BAD COMMAND IN LongReadDataOperation(): " + Command);
                    return null;
            }

            UpdFlashForm.UpdateProgress(0);
            UpdFlashForm.Show();

            // Confirm that we have the unit's IP address.
            ip = UnitIsConnected(ip, mac);
            if (null == ip)
            {
                b_ReadComplete = true;    // Don't run here.
                b_Fail = true;
            }

            while (!b_ReadComplete)
            {
                // Completion is checked at the top of the loop, so a request for zero bytes
                // returns an empty array without contacting the unit, and a size that is not a
                // multiple of 4096 is rounded up to whole blocks.
                NumBytesWorked = NumReads * 4096;
                if (NumBytesWorked >= NumBytesToRead)
                {
                    b_ReadComplete = true;
                }

                if (!b_ReadComplete)
                {
                    BitConverter.GetBytes(ReadWriteAddress);

                    // Read the data to from the unit
                    try
                    {
                        bytesRead = UC.UnitSendReadRequest(ip, Command,
                            4096, ReadWriteAddress);
                        System.Threading.Thread.CurrentThread.Join(30);
                    }
                    catch (Exception ex)
                    {
                        Logging.WriteToLog(" -- Read failed.  Details:");
                        Logging.LogError(ex);
                        b_ReadComplete = true;     // Terminate processing
                        b_Fail = true;       // It failed.
                    }
                    if (null != bytesRead)
                    {
                        try
                        {
                            // All 4096 bytes are appended regardless of how many the unit
                            // returned; a shorter reply throws here and the read is treated as
                            // failed.
                            RecBytes.Write(bytesRead, 0, 4096);
                        }
                        catch (Exception ex)
                        {
                            Logging.WriteToLog("-- Read failed.  Unable to write to the internal stream.");
                            Logging.LogError(ex);
                            b_ReadComplete = true;     // Terminate processing
                            b_Fail = true;       // It failed.
                        }
                    }
                    else
                    {
                        b_ReadComplete = true;     // Terminate processing
                        b_Fail = true;       // It failed.
                        Logging.WriteToLog(" -- Read failed.  Unit did not send data.");
                    }

                    // Calculate progress and send updates to the GUI
                    percentdone = (float)(NumBytesWorked * 100) / (float)NumBytesToRead;
                    if (percentdone < 0) percentdone = 0;
                    if (percentdone > 100) percentdone = 100;

                    if (indPanel != null)
                    {
                        indPanel.BackColor = setIndicatorFlash(indPanel.BackColor);
                    }

                    this.tabControl.SelectedTab.Update();
                    Application.DoEvents();

                    UpdFlashForm.UpdateProgress(percentdone);

                    // Setup time for next iteration
                    NumReads = NumReads + 1;
                    ReadWriteAddress = ReadWriteAddress + 4096;
                }
                // END WHILE
            }
            if (null != indPanel)
            {
                indPanel.BackColor = MainForm.IndicatorOff;
                indPanel = null;
            }
            UpdFlashForm.Close();
            UpdFlashForm.Dispose();
            Application.DoEvents();
            if (false == b_Fail)
            {
                // Massage the data and turn it into a byte array.
                uint arraySize = (uint)RecBytes.Length;
                byte[] rawRead = new byte[arraySize];
                RecBytes.Position = 0;
                // Fill it with the actual read.
                RecBytes.Read(rawRead, 0, (int)arraySize);
                return rawRead;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This function resets the Magma PIC.
        /// </summary>
        private bool ResetUnit(string ip)
        {
            bool b_Fail = false;
            Logging.WriteToLog(" -- Sending Unit Reset to IP: " + ip);

            // Confirm that we have the unit's IP address.
            ip = UnitIsConnected(ip, null);
            if (null == ip)
            {
                Logging.WriteToLog(" --- no unit selected.");
                return false;
            }

            try
            {
                // Send reset
                UC.UnitSend(UnitCommands.teTcpCommands.TCP_RESET_PIC);
                // The connection is closed right after the reset command because the unit drops it
                // when it restarts; callers reconnect by waiting for the reset to finish.
                UC.CloseTcp();
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(" - reset failed.  Details:");
                Logging.LogError(ex);
                b_Fail = true;
            }
            return !b_Fail;

        }

        /// <summary>
        /// Compares two byte arrays for equality.
        /// </summary>
        /// <param name="Written">The control, use an array to be written exacty like the receiving array,</param>
        /// <param name="Readback">The test array, compare exactly.</param>
        /// <returns>True if comparison fails.  False if comparison succeeds.</returns>
        private bool ByteArrayCompare(byte[] Written, byte[] Readback)
        {
            int index = 0;

            // Size check comparison.
            if (Written.Length != Readback.Length)
                return true;

            for (index = 0; index < Written.Length; index++)
            {
                if (Written[index] != Readback[index])
                {
                    Logging.WriteToLog(" --- Readback comparison fail at index 0x" + index.ToString("X"));
                    Logging.WriteToLog(" --- Written: 0x" + Written[index].ToString("X") + " Readback: 0x" + Readback[index].ToString("X"));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads back the jump instruction written by WriteBootloadInstallJumpInstruction
        /// and compares it with the bytes that were written.
        /// </summary>
        /// <returns>True if the readback failed.</returns>
        private bool ReadbackBootloadJumpInstruction(byte[] JumpInstruction, string ip)
        {
            bool b_Fail = false;
            byte[] readback = null;

            Logging.WriteToLog(" - Reading back jump instruction.");

            try
            {
                // The read length is the length of the expected instruction, so the comparison
                // that follows checks exactly the bytes just written.
                readback = UC.UnitSendReadRequest(ip, UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH, (Int16)JumpInstruction.Length, 0x9D011000);
                System.Threading.Thread.CurrentThread.Join(30);
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(" -- Jump read failed.  Details:");
                Logging.LogError(ex);
                b_Fail = true;
            }

            if (null == readback)
            {
                b_Fail = true;
                Logging.WriteToLog(" -- Unit returned a null response to reading back the jump instruction.");
            }

            // Compare the readback (success only apparently)
            if (false == b_Fail)
            {
                // ByteArrayCompare also returns true on failure, so its result can be used
                // directly as the fail flag.
                b_Fail = ByteArrayCompare(JumpInstruction, readback);
                if (true == b_Fail)
                {
                    Logging.WriteToLog(" -- Jump readback comparison failed.");
                }
            }
            this.tabControl.SelectedTab.Update();
            Application.DoEvents();

            return b_Fail;
        }

        /// <summary>
        /// Writes the branch instruction that goes from the bootloader flash into the existing installer inside
        /// the PIC.  This is used to know that during the next reset the PIC will start at the first flash applicaiton
        /// (installer) and eventually install a new bootloader to run.  Once that occurs, thenext reset will execute
        /// the new bootloader and the jump to the installer will be removed.
        /// </summary>
        /// <returns>True if the write failed.</returns>
        private bool WriteBootloadInstallJumpInstruction(ref string ip, string mac, ushort BootloadVersion)
        {
            bool b_Fail = false;
            // This fixed byte sequence is written as-is at the jump address below and read back
            // for an exact match; the version argument does not select a different sequence.
            byte[] JumpInstructionVersion0 = { 0x00, 0x84, 0x40, 0x0B, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0xE0, 0x03, 0x00, 0x00, 0x00, 0x00 };
            byte[] writeStatus = null;

            Logging.WriteToLog(" - Writing bootloader installer jump instruction.");

            // Confirm that we have the unit's IP address.
            ip = UnitIsConnected(ip, mac);
            if (null == ip)
            {
                b_Fail = true;
            }
            else
            {
                try
                {
                    // The jump is written with the ordinary program command at a fixed address
                    // below the application base, and only its own length is sent rather than a
                    // full 4096-byte block.
                    writeStatus = UC.UnitSend(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC,
                        JumpInstructionVersion0, 0x9D011000,
                        (Int16)JumpInstructionVersion0.Length, 0);
                    System.Threading.Thread.CurrentThread.Join(30);
                }
                catch (Exception ex)
                {
                    Logging.WriteToLog(" -- Jump write failed.  Details:");
                    Logging.LogError(ex);
                    b_Fail = true;
                }
                if (null == writeStatus)
                {
                    Logging.WriteToLog(" -- Jump write failed.");
                    b_Fail = true;
                }

                this.tabControl.SelectedTab.Update();
                Application.DoEvents();
            }

            if (false == b_Fail)
            {
                // The readback happens only after a write that both threw nothing and got a reply,
                // so a failed write is never reported as a readback mismatch.
                b_Fail = ReadbackBootloadJumpInstruction(JumpInstructionVersion0, ip);
            }

            if (false == b_Fail)
            {
                Logging.WriteToLog(" -- Jump instruction written successfully.");
            }

            // True means failure here, the reverse of ProgramFlash and the long write and read
            // operations, which return true on success.
            return b_Fail;
        }

    }
}
