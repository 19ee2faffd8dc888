/*
 * Handles the main form's unit setup and settings-file actions: changing a unit's name and IP,
 * finding a unit by address over TCP alone, saving and loading settings files on disk or a USB
 * drive, renaming files and ejecting drives, checking an FTP site for newer files, and reacting to
 * tab changes. Unit actions share the UC connection object and the UnitsView list. Most of them
 * disconnect or look up the selected unit again before sending, because an earlier step may have
 * left the link in another state. File actions share UserSettings: LoadFormsIntoStructuredData
 * copies the forms into it before a save, and ReadSettingsFiles fills it and then the forms on a
 * load. Most handlers disable the form while they work and enable it again before returning.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Management;
using AMP1_8_M.Class;
using AMP1_8_M.Dialogs;

namespace AMP1_8_M
{
    public partial class MainForm
    {
        /// <summary>
        /// Reconfigures the selected unit: it reads the current IP info and name, shows the edit
        /// dialog, sends the new name and then the new IP config, and resets the unit. Each stage
        /// runs only while bNoChanges and bSequenceError are both false, so a cancel or a failed
        /// send skips every later stage. The log and one final message box report the outcome.
        /// </summary>
        private void btnUnitsConfigIP_Click(object sender, EventArgs e)
        {
            bool bSequenceError = false;
            // UnitIsConnected returns null when no unit is selected or the unit cannot be reached,
            // and that ends the handler before any dialog is shown.
            string selectedUnitIP = UnitIsConnected(null, null);
            bool bNoChanges = false;
            bool bDemoMode = false;
            cIpInfo Data = null;

            if (selectedUnitIP == null)
            {
                MessageBox.Show("There is no unit selected, or the unit cannot be reached.",
                    "No Unit Selected.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logging.WriteToLog("Attempt to reconfigure IP with no unit selected.");
                return;
            }

            Logging.WriteToLog("");
            Logging.WriteToLog("Reconfiguring IP: " + selectedUnitIP);

            // Fills Data and may set bDemoMode and bSequenceError through the ref parameters; the
            // dialog starts from Data.
            GetIpInfoAndUnitName(selectedUnitIP, ref bSequenceError, ref bDemoMode, ref Data);

            UnitConfigureIP iPForm = new UnitConfigureIP(Data);

            if (DialogResult.OK != iPForm.ShowDialog(this))
            {
                bNoChanges = true; //user cancelled
            }
            else
            {
                if (!iPForm.IpInfoChanged) //no changes
                {
                    bNoChanges = true; 
                }
                // In demo mode the entered values are sent even when the dialog reports that
                // nothing changed.
                if (bDemoMode)
                {
                    bNoChanges = false; //can change if demo mode
                }
            }

            if (!bNoChanges)
            {
                Data = iPForm.GetEnteredIpInfo();
                // A static address has its subnet checked. CheckNewIpConfigSubnet gets bNoChanges
                // by reference, so the send steps below follow whatever value it leaves. DHCP
                // configs skip this check.
                if (!Data.IsDhcp())
                {
                    CheckNewIpConfigSubnet(ref bNoChanges, Data.GetSubnet());
                }
            }

            // The error flag from reading the old config is dropped, and the unit is looked up
            // again after the dialog closes; the reset below uses this new selectedUnitIP.
            bSequenceError = false;
            selectedUnitIP = UnitIsConnected(null, null);

            if (!bNoChanges)
            {
                // The name is sent first, and the IP config is sent only when the name send
                // succeeded, so a unit never gets a new address after a failed name change.
                SendNewUnitName(ref bSequenceError, Data.Name);
            }
            if ((!bNoChanges) && (!bSequenceError))
            {
                SendUnitNewIpConfig(ref bSequenceError, Data);
            }


            if (iPForm != null)
            {
                iPForm.Close();
                iPForm.Dispose();
                Application.DoEvents();
            }

            // Reenable GUI
            Enabled = true;
            Cursor = Cursors.Default;

            // The reset makes the new config active, so it runs only after both sends succeeded.
            if ((!bSequenceError) && (!bNoChanges))
            {
                Logging.WriteToLog(" -- Resetting unit.");

                if (BlIsCurrent())  /* There can be a new ip config in this version */
                {
                    SendManagerVersion();
                }

                // ResetUnit returns true on success; OR-ing its negation keeps any earlier error
                // and adds a reset failure to it.
                bSequenceError |= !ResetUnit(selectedUnitIP);

                // The list is rebuilt after the reset so the row shows the unit as it answers now.
                DoUnitsListRefresh();
            }

            UnitsView.SelectedIndices.Clear();

            if (bNoChanges)
            {
                Logging.WriteToLog(" -- No changes.");
            }
            // With no changes there is no message box, only the log line. bSequenceError can be
            // set at this point only by the send or reset steps, and those run only when there
            // were changes.
            if (bSequenceError)
            {
                MessageBox.Show("Unable to configure the unit.  Please see the log file for details.", "Configuration Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!bNoChanges)
            {
                MessageBox.Show("The configuration was completed.", "Configuration Complete", 
                    MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }   // End - private void btnUnitsConfigIP_Click(object sender, EventArgs e)
        /*************************************************************************************/
        
        private void AddUnitsViewLine( cVersionSetUnit Vid, string NewIp, string NewMask)
        {
            // The six columns in list order are IP, name, MAC, the fixed model text, mask and an
            // empty last column. A null Vid is only logged, and no row is added.
            string[] sLines = new string[6];

            if (Vid != null)
            {

                sLines[0] = NewIp;
                sLines[1] = Vid.UnitName;
                sLines[2] = Vid.MacAddress;
                sLines[3] = "AMP1-8-M";
                sLines[4] = NewMask;
                sLines[5] = "";

                UnitsView.Items.Add(new ListViewItem(sLines));  /* Add to list */
                // Update repaints the list at once, so the row appears while the calling handler
                // is still busy.
                UnitsView.Update();
            }
            else
            {
                Logging.WriteToLog("Null Reference sent to AddUnitsViewLine()");
            }
        }       /* End AddUnitsViewLine( string sResponse) */
        /*************************************************************************************/

        private bool UnitIsMadiE()
        {
            // Asks the connected unit for its type. The result is true, together with an error
            // box, only when a reply came back and its first byte equals the type constant that
            // this program rejects. A missing reply counts as false and shows no message.
            bool bRet = false;

            byte[] aBytes = UC.UnitSend(UnitCommands.teTcpCommands.TCP_GET_UNIT_TYPE);
            if ((aBytes != null) && (Constants.MADIE_UNIT_TYPE_INT == aBytes[0]))
            {
                bRet = true;
            }
            if (bRet)
            {
                MessageBox.Show("This unit is a MADIe, and is not handled by this program", "Incorrect Unit Type",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }
        /*************************************************************************************/

        private bool UnitIsUnitType(int ExpectedUnitType)
        {
            // The inverse test: true only when a reply came back and its first byte equals
            // ExpectedUnitType. A missing reply and a wrong type both return false and both show
            // the error box, so callers need not show their own.
            bool bRet = false;

            byte[] aBytes = UC.UnitSend(UnitCommands.teTcpCommands.TCP_GET_UNIT_TYPE);
            if ((aBytes != null) && (ExpectedUnitType == aBytes[0]))
            {
                bRet = true;
            }
            if (!bRet)
            {
                MessageBox.Show("This unit is is not handled by this program", "Incorrect Unit Type",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }
        /*************************************************************************************/

        private void EstablishUnitLinkUsingTcpOnly(string NewIp, string NewMask)
        {
            // Connects to a typed-in address using TCP alone, checks the unit mode and type,
            // brings a unit that is only in its bootloader back to its application, then reads the
            // versions and adds a row to the units list. The link is dropped at the end, so the
            // row only records that the unit can be reached.
            bool bSequenceError = false;
            bool bNoLink = false;
            bool bChanged = false;
            teUnitMode Mode = teUnitMode.UNIT_MODE_ERROR;
            cVersionSetUnit Vid = null;


            // Any link left from an earlier selection is dropped and UnitIndex is cleared first,
            // so the commands below go only to the given address.
            UC.UnitSendDisconnect();
            UnitIndex = Constants.INVALID_UNIT_INDEX;

            Logging.WriteToLog("");
            Logging.WriteToLog("Attempting TCP only connection to unit.");
            Logging.WriteToLog(" - IP: " + NewIp + " Mask: " + NewMask);
            // BindTcpIp reports success. On failure the user is told at once and nothing else is
            // tried.
            bSequenceError = !BindTcpIp(NewIp, NewMask);
            if (bSequenceError)
            {
                MessageBox.Show("Unable to establish a link with the unit.  Try your request again, or check the communications link between this host and the unit.", "Communications Error",
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logging.WriteToLog(" -- Error: Unable to connect.");
                return;
            }

            Logging.WriteToLog(" -- Checking unit mode on locate IP.");
            // CheckUnitMode takes NewIp by reference, so the steps after it use whatever address
            // it leaves.
            Mode = CheckUnitMode(ref NewIp, null);
            if (teUnitMode.UNIT_MODE_ERROR == Mode)
            {
                bSequenceError = true;
            }

            if (!bSequenceError)
            {
                Logging.WriteToLog(" -- Checking unit type on locate IP.");
                // This check is skipped after a mode error, so an unreachable unit does not
                // produce a second type failure.
                if (!UnitIsUnitType(Constants.AMP1_8_M_UNIT_TYPE_INT))
                {
                    bSequenceError = true;
                    Logging.WriteToLog(" -- Unit is not AMP1-8-M.");
                }
            }

            NewIp = UnitIsConnected(NewIp, null);
            // A unit in bootload mode answers only its loader. DealWithMissingApplication returns
            // true on error, and bChanged tells whether it changed the unit. After it runs, the
            // TCP binding is made again with the same mask.
            if ((!bSequenceError) && ((byte)teUnitMode.UNIT_MODE_BOOTLOAD == (byte)Mode))
            {
                bSequenceError = DealWithMissingApplication(ref NewIp, null, ref bChanged);
                if (!bSequenceError)
                { 
                    bSequenceError = !BindTcpIp(NewIp, NewMask);
                }
            }

            if (!bSequenceError)
            {
                // The list row is built from the version data, so no row is added when this fails.
                Vid = GetUnitsVersions(ref NewIp, ref bSequenceError, false);
                if ((bSequenceError) || (null == Vid))
                {
                    MessageBox.Show("Unable to get version information from the unit you are trying to contact." +
                        "Try your request again, or check the communications link between this host and the unit.",
                        "Communications Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    AddUnitsViewLine(Vid, NewIp, NewMask);
                }
            }
            else
            {
                if ((bNoLink) && (!bChanged )) 
                {
                    MessageBox.Show("A communications error occurred with the unit.  See the log for details and try your request again.", "Communications Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Logging.WriteToLog(" -- Connection is possible.");
            Logging.WriteToLog(" --- Listing unit then disconnecting.");
            // This disconnect runs on every path past the first bind, so no link stays open after
            // the unit is listed.
            UC.UnitSendDisconnect();            
        }       // End - private void EstablishUnitLinkUsingTcpOnly(string NewIp)
        /*************************************************************************************/

        private void btnUnitsLocateByIP_Click(object sender, EventArgs e)
        {
            // Asks for an address and mask. If that address is already listed, the user is pointed
            // to that row; otherwise a TCP-only link to it is tried.
            string sIP = null;
            string sIPMask = null;

            UnitLocateIP iPForm = new UnitLocateIP();
            // The form stays disabled through the dialog and the connection attempt, and it is
            // enabled again at the end whatever the result.
            Enabled = false;
            UC.UnitSendDisconnect();
            if (iPForm.ShowDialog(this)== DialogResult.OK)
            {
                bool bFound = false;
                ListViewItem SavedListItem = null;

                sIP = iPForm.IP;
                sIPMask = iPForm.IPMask;

                // The whole list is scanned with no break, so when several rows have the same IP,
                // the last match is the one updated.
                foreach (ListViewItem li in UnitsView.Items)
                {
                    if (li.SubItems[(int)ColAddresses.IP].Text == sIP)
                    {
                        bFound = true;
                        SavedListItem = li;
                    }
                }
                if (bFound)
                {
                    // Index 4 is the mask column in the layout AddUnitsViewLine builds. The
                    // entered mask replaces the listed one even though nothing is reconnected.
                    SavedListItem.SubItems[4].Text = sIPMask;
                    MessageBox.Show("The address entered is already listed in the Units Responding window.  Just click it to select it.", "Address is Listed",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    EstablishUnitLinkUsingTcpOnly(sIP, sIPMask);
                }
            }

            Application.DoEvents();
            iPForm.Dispose();
            Enabled = true;
        }       /* End - private void btnUnitsLocateByIP_Click(object sender, EventArgs e) */
        /*************************************************************************************/
        
        private void SendManagerVersion()
        {
            // Sends this program's version to the connected unit. The result only goes to the log;
            // callers get no success value.
            bool bSequenceErr = false;

            Logging.WriteToLog(" -- Sending Manager Version.");

            /* Get the version number of this manager application */
            byte[] PassBytes;
            // Eight bytes are sent. Only the first two are set, and the rest stay zero.
            PassBytes = new byte[8];
            try
            {
                string VersionString = "05.30";
                string[] sVerList = VersionString.Split('.');
                // Both parts are parsed as hex, so "05" becomes 0x05 and "30" becomes 0x30. Each
                // byte holds the digits as written, not their decimal value.
                Byte bver1 = Byte.Parse(sVerList[0], System.Globalization.NumberStyles.AllowHexSpecifier);
                Byte bver2 = Byte.Parse(sVerList[1], System.Globalization.NumberStyles.AllowHexSpecifier);
                PassBytes[0] = bver2; /* Minor before major here */
                PassBytes[1] = bver1;
                // The reply replaces the request buffer, so the check below reads the unit's
                // answer.
                PassBytes = UC.UnitSend(UnitCommands.teTcpCommands.TCP_SET_MANAGER_VERSION, PassBytes, (Int16)PassBytes.Length);
            }
            catch (Exception x)
            {
                Logging.WriteToLog(" --- Send manager version failed.");
                bSequenceErr = true;
                Logging.LogError(x);
            }

            // A null reply, or any first byte other than the ACK code, counts as failure. After an
            // exception the buffer still holds the request, but the error flag is already set.
            if ((null == PassBytes) || ((byte)UnitCommands.teTcpCommands.TCP_ACK != PassBytes[0]))
            {
                bSequenceErr = true;
            }
            if (!bSequenceErr)
            {
                Logging.WriteToLog(" --- Sent ok.");
            }
        }   /* End of - private void SendManagerVersion() */
        /*************************************************************************************/

        private void btnSetupSaveFile_Click(object sender, EventArgs e)
        {
            // Saves the current settings to a file the user chooses. Invalid data on the SDI forms
            // stops the save before any dialog opens.
            bool bErrors = false;

            if (!SdiFormsHaveValidData)
            {
                cUtils.ShowSdiInvalidDataMessage();
                return;
            }

            SetupSaveDialog.FileName = "AMP1-8-M Settings.wcfg";
            // Starts in the folder used last, or in the user path when no folder has been used
            // yet.
            if (ConfigFileDirectory != "")
            {
                SetupSaveDialog.InitialDirectory = ConfigFileDirectory;
            }
            else
            {
                SetupSaveDialog.InitialDirectory = cProgrammingFiles.UserPath;
            }

            SetupSaveDialog.DefaultExt = ".wcfg";
            Enabled = false;
            if (SetupSaveDialog.ShowDialog() == DialogResult.OK) 
            {
                // The folder is remembered as soon as a file name is chosen, even if the save then
                // fails.
                ConfigFileDirectory = Path.GetDirectoryName(SetupSaveDialog.FileName);
                if (null != (object)UserSettings.GetNvRam())
                {
                    try
                    {
                        // Copies the form values into UserSettings first, so GetBytes returns what
                        // the user sees and not the values loaded last.
                        LoadFormsIntoStructuredData();

                        // The file is tagged with the current NvRam version, which is the tag
                        // ReadSettingsFiles loads directly.
                        ProgrammingFiles.Save(SetupSaveDialog.FileName, UserSettings.GetBytes(), cProgrammingFiles.fileTypes.PICSettings,
                                                Constants.sCurrentNvRamVersion);
                        Logging.WriteToLog("Save File: " + Path.GetFileName( SetupSaveDialog.FileName));
                    }
                    catch (Exception x)
                    {
                        bErrors = true;
                        Logging.WriteToLog(" -- Error:  Unable to save the file.");
                        Logging.LogError(x);
                    }
                    if ( !bErrors )
                    {
                        Logging.WriteToLog(" -- File was saved.");
                    }
                }
            }
            Enabled = true;
        }   // End - private void btnSetupSaveFile_Click(object sender, EventArgs e)
        /**********************************************************************************/

        private void btnSetupOpenFile_Click(object sender, EventArgs e)
        {
            // Unlike the save handler, this one writes the fallback into ConfigFileDirectory
            // itself, so the user path becomes the remembered folder.
            if (ConfigFileDirectory == "")
            {
                ConfigFileDirectory = cProgrammingFiles.UserPath;
            }
            SetupOpenDialog.InitialDirectory = ConfigFileDirectory;
            SetupOpenDialog.FileName = "";
            SetupOpenDialog.DefaultExt = ".wcfg";
            Enabled = false;

            if (SetupOpenDialog.ShowDialog() == DialogResult.OK)
            {
                string FilePath = SetupOpenDialog.FileName;
                ConfigFileDirectory = Path.GetDirectoryName(FilePath);
                ReadSettingsFiles(FilePath);
            }
            Enabled = true;

            // Runs even when the dialog was cancelled, so the option display is always refreshed
            // from the current state.
            UnitOptionsDisplay();

        }       // End - private void btnSetupOpenFile_Click(object sender, EventArgs e) 
        /**********************************************************************************/

        private void btnSetupFactory_Click(object sender, EventArgs e)
        {
            // Loads the settings file for the factory part number from the programming folder,
            // with no dialog. A failure shows the same message as any other bad settings file.
            string FilePath = ProgrammingFiles.getLocalProgrammingFileName(Constants.PIC_FACTORY_SET_PN);
            FilePath = cProgrammingFiles.ProgrammingPath + Path.DirectorySeparatorChar + FilePath;
            ReadSettingsFiles(FilePath);
        }
        /************************************************************************/

        private void btnRename_Click(object sender, EventArgs e)
        {
            // Renames the settings file of the selected USB row. Files sit in a fixed folder at
            // the drive root and are named from the slot number plus the user's text, and the row
            // shows the name without its number.
            bool bErrors = false;
            string FileName;

            Enabled = false;

            if (USB_FileView.SelectedIndices.Count > 0)
            {

                USBFileName FileForm = new USBFileName();

                // find selected row
                ListViewItem Row = USB_FileView.Items[USB_FileView.SelectedIndices[0]];

                // Column 0 reads like "File 3"; removing "File" and trimming leaves the slot
                // number "3".
                FileForm.Number = Row.SubItems[0].Text.Replace("File", null).Trim();
                FileForm.isRename = true;
                if (Row.SubItems[1].Text != "")
                {
                    FileName = Row.SubItems[1].Text.Trim();

                    // TrimStart removes every leading copy of the number character, then Trim
                    // drops the space, so "3 Main" becomes "Main". Number must be one character
                    // here, because Convert.ToChar takes a one-character string.
                    if (FileName.StartsWith(FileForm.Number))
                    {
                        FileName = FileName.TrimStart(Convert.ToChar(FileForm.Number));
                    }

                    FileForm.FileNameText = FileName.Trim();
                }

                string DriveLetter = USB_DriveSelectedValue();
                DriveInfo USBDrive = new DriveInfo(DriveLetter);

                // The old path is built before the dialog opens, while FileForm still holds the
                // row's number and current name.
                string OldFilePath = Path.Combine(USBDrive.Name, "Ralvoria", FileForm.FileName);
                if (FileForm.ShowDialog() == DialogResult.OK)
                {
                    string NewFilePath = Path.Combine(USBDrive.Name, "Ralvoria", FileForm.FileName);
                    try
                    {
                        // A name that names the same file again leaves the file as it is.
                        if (!string.Equals(OldFilePath, NewFilePath, StringComparison.OrdinalIgnoreCase))
                        {
                            // The rename is done as copy then delete. Any file already at the new
                            // name is deleted first, because File.Copy without overwrite fails
                            // when the target exists.
                            if (File.Exists(NewFilePath))
                            {
                                File.Delete(NewFilePath);
                            }
                            File.Copy(OldFilePath, NewFilePath);
                            File.Delete(OldFilePath);
                        }
                        Logging.WriteToLog("­­­Rename File: " + Path.GetFileName(FileForm.FileName));
                    }
                    catch (Exception x)
                    {
                        Logging.WriteToLog(" -- Error: Failed to rename file.");
                        Logging.LogError(x);
                        bErrors = true;
                    }
                    if ( !bErrors )
                    {
                        Logging.WriteToLog(" -- File has been renamed.");
                    }

                    // The row text is taken from the new path without its extension and number,
                    // which is how the rows show names elsewhere.
                    FileName = Path.GetFileNameWithoutExtension(NewFilePath);
                    if (FileName.StartsWith(FileForm.Number))
                    {
                        FileName = FileName.TrimStart(Convert.ToChar(FileForm.Number));
                    }
                    Row.SubItems[1].Text = FileName.Trim();
                }
            }
            Enabled = true;
            USB_FileView.Focus();
        }
        /************************************************************************************/

        private void btnSaveToFlashDrive_Click(object sender, EventArgs e)
        {
            // Saves the current settings into the selected USB slot, and asks before overwriting a
            // slot that already has a name.
            bool bErrors = false;
            string FileName = "";
            string USBDriveSelected = "";

            if (!SdiFormsHaveValidData)
            {
                cUtils.ShowSdiInvalidDataMessage();
                return;
            }

            Enabled = false;

            if (USB_FileView.SelectedIndices.Count > 0)
            {
                USBFileName FileForm = new USBFileName();
                int selectedItem = USB_FileView.SelectedIndices[0];
                ListViewItem Row = USB_FileView.Items[selectedItem];
                FileForm.Number = Row.SubItems[0].Text.Replace("File", null).Trim();

                bool bHasFileName = false;
                USBDriveSelected = USB_DriveSelectedValue();
                if (Row.SubItems[1].Text != "")
                {
                    // Answering No enables the form again and returns without changing anything.
                    if (System.Windows.Forms.MessageBox.Show("Do you want to overwrite the previously saved configuration?",
                        "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        Enabled = true;
                        return;
                    }
                    bHasFileName = true;
                    FileName = Row.SubItems[1].Text;
                    if (FileName.StartsWith(FileForm.Number))
                    {
                        FileName = FileName.TrimStart(Convert.ToChar(FileForm.Number));
                    }
                    FileForm.FileNameText = FileName;
                }

                if (FileForm.ShowDialog() == DialogResult.OK)
                {
                    DriveInfo USBDrive = new DriveInfo(USBDriveSelected);
                    string[] SavedFiles;
                    string FilePath;
                    string DirectoryPath;

                    if (bHasFileName)
                    {
                        // Every .wcfg file in the folder whose name starts with the slot number is
                        // deleted, so a save under a new name does not leave the old file beside
                        // it. With Number "2" the pattern is "2*.wcfg".
                        SavedFiles = Directory.GetFiles(Path.Combine(USBDrive.Name, "Ralvoria"), FileForm.Number + "*.wcfg");
                        foreach (string F in SavedFiles)
                        {
                            File.Delete(F);
                            if (Directory.Exists(F))
                            {
                                Directory.Delete(F);
                            }
                        }
                    }
                    else
                    {
                        // The first save into an empty slot may find no folder yet, so the folder
                        // is created.
                        DirectoryPath = Path.Combine(USBDrive.Name, "Ralvoria");
                        if (!Directory.Exists(DirectoryPath))
                        {
                            Directory.CreateDirectory(DirectoryPath);
                        }
                    }

                    FilePath = Path.Combine(USBDrive.Name, "Ralvoria", FileForm.FileName);

                    // Nothing is written when UserSettings has no NvRam, and the dialog closes
                    // without a message.
                    if (null != (object)UserSettings.GetNvRam())
                    {
                        try
                        {
                            LoadFormsIntoStructuredData();
                            
                            ProgrammingFiles.Save(FilePath, UserSettings.GetBytes(), cProgrammingFiles.fileTypes.PICSettings,
                                                    Constants.sCurrentNvRamVersion);
                            FileName = Path.GetFileNameWithoutExtension(FilePath);
                            if (FileName.StartsWith(FileForm.Number))
                            {
                                FileName = FileName.TrimStart(Convert.ToChar(FileForm.Number));
                            }
                            Row.SubItems[1].Text = FileName.Trim();
                            Enabled = true;
                            // The row is selected again so the buttons that act on a selected row
                            // still work after the save.
                            if (!USB_FileView.SelectedIndices.Contains(selectedItem))
                                USB_FileView.SelectedIndices.Add(selectedItem);
                            Logging.WriteToLog("­­­Save File: " + Path.GetFileName(FileName));
                        }

                        catch (Exception x)
                        {
                            Logging.WriteToLog(" -- Error:  File not saved.");
                            Logging.LogError(x);
                            bErrors = true;
                        }
                        if (!bErrors)
                        {
                            Logging.WriteToLog(" -- File saved.");
                        }
                    }
                }
            }
            Enabled = true;
            USB_FileView.Focus();
        }       // End - private void btnSaveToFlashDrive_Click(object sender, EventArgs e)
        /*****************************************************************************/

        private void ReadSettingsFiles(string FilePathAndName)
        {
            // Reads a settings file, loads it into UserSettings and the forms, and shows the file
            // name on success. The version tag chooses the loader: current files fill the whole
            // structure, files of the older no-presets version fill only NvRam after the user
            // agrees, and any other version throws into the catch.
            bool bSuccess = false;
            cVersion Vs = null;

            try
            {
                byte[] FileData = ProgrammingFiles.Open(FilePathAndName, out Vs);
                if (Constants.iCurrentNvRamVersion == Vs.VInt)
                {
                    UserSettings.SetStructFromBytes(FileData);
                    LoadUserSettingsIntoForms();
                    bSuccess = true;
                }
                else if (Constants.NvRamVersionNoPresets == Vs.VInt)
                {
                    // If the user declines, bSuccess stays false and nothing is loaded or shown.
                    if (DialogResult.OK == cUtils.ShowOldSettingsMessage())
                    {
                        UserSettings.SetNvRamFromBytes(FileData);
                        LoadUserSettingsIntoForms();
                        bSuccess = true;
                    }
                }
                else
                {
                    // Thrown so that an unknown version gets the same message box and log lines as
                    // a file that cannot be read.
                    throw new Exception(" -- File version " + Vs.VString + " is unrecognized.");
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Could not open the settings file.\nSee the log for details.", "Settings Load Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logging.WriteToLog("­­­Open File FAILED: " + Path.GetFileName(FilePathAndName));
                Logging.WriteToLog("Reason: " + x.ToString());
                bSuccess = false;
            }
            // The label changes only on success; a failed or declined load leaves the previous
            // file name shown.
            if (bSuccess)
            {
                lblSelectedConfig.Visible = true;
                lblSelectedConfigFile.Visible = true;
                lblSelectedConfigFile.ForeColor = Color.Black;
                lblSelectedConfigFile.Text = Path.GetFileName(FilePathAndName);
                Logging.WriteToLog("­­­Open File: " + Path.GetFileName(FilePathAndName));
            }
        }       // End - private void ReadSettingsFiles(string FilePathAndName)
        /*******************************************************************************/


        private void btnReadFlashDrive_Click(object sender, EventArgs e)
        {
            if (USB_FileView.SelectedIndices.Count > 0)
            {
                // Get data from USB drive
                ProgrammingFiles.USB_Drive = USB_DriveSelectedValue();

                // find selected row
                ListViewItem Row = USB_FileView.Items[USB_FileView.SelectedIndices[0]];

                // Column 0 text "File 3" gives the slot number "3".
                string FName = Row.SubItems[0].Text.Replace("File", null).Trim();
                string FilePathAndName;

                // The file name is expected as number, space, row text and ".wcfg": slot "3" with
                // row text "Main" gives "3 Main.wcfg" inside USBPath, after the drive is set on
                // ProgrammingFiles just above.
                FilePathAndName = Path.Combine(ProgrammingFiles.USBPath, FName + " " + USB_FileView.Items[USB_FileView.SelectedIndices[0]].SubItems[1].Text + ".wcfg");

                // ReadSettingsFiles catches its own load errors; this catch covers anything that
                // escapes it.
                try
                {
                    ReadSettingsFiles(FilePathAndName);
                }
                catch (Exception x)
                {
                    Logging.WriteToLog(" -- Error: Failed to read USB file.");
                    Logging.LogError(x);
                }
                USB_FileView.Focus();
            }
        }       // End - private void btnReadFlashDrive_Click(object sender, EventArgs e)
        /***************************************************************************/

        private void btnUSB_Eject_Click(object sender, EventArgs e)
        {
            Enabled = false;
            // "<No Drive>" as the first item stands for an empty drive list, and then nothing is
            // ejected.
            if (selDiskDrive.SelectedIndex > -1)
            {
                if (Convert.ToString(selDiskDrive.Items[0]) != "<No Drive>")
                {
                    string driveLetter = USB_DriveSelectedValue();
                    string displayText = "Are you sure you want to remove USB thumb drive \"" + driveLetter + "\" ?";

                    if (System.Windows.Forms.MessageBox.Show(displayText, "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {

                        USBThumbDriveEject ejectMe = new USBThumbDriveEject();

                        // One attempt plus up to two retries makes three attempts in all, with a
                        // 100 ms wait after each failed retry, since Join on the current thread
                        // with a timeout just waits for that time.
                        bool Eject_Result = ejectMe.Eject(driveLetter);

                        for (int n = 0; ((false == Eject_Result) && (n < 2)); n++)
                        {
                            Eject_Result = ejectMe.Eject(driveLetter);
                            if (false == Eject_Result)
                            {
                                Thread.CurrentThread.Join(100);
                            }
                        }
                        if (true == Eject_Result)
                        {
                            // The drive is dismounted only after a successful eject.
                            ejectMe.Dismount(driveLetter);
                        }

                        // The success message also needs the list not to show the "<No Drive>"
                        // item.
                        if ((true == Eject_Result) && (Convert.ToString(selDiskDrive.Items[0]) != "<No Drive>"))
                        {
                            Logging.WriteToLog("­­­  Eject Complete: " + driveLetter);
                            MessageBox.Show("You may safely remove the device from your computer.");
                        }

                        if ( false == Eject_Result)
                        {
                            Logging.WriteToLog("­­­  Eject Failed: " + driveLetter);
                            MessageBox.Show("Your device could not be removed.");
                        }
                    }
                }
            }
            Enabled = true;
        }       /* End - private void btnUSB_Eject_Click(object sender, EventArgs e) */
        /****************************************************************************/
        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            // The log file is in the User folder under the startup path.
            openExternalFile(Path.Combine(Application.StartupPath, "User", Logging.FileName()));
        }       // End - private void btnOpenLog_Click(object sender, EventArgs e)
        /***************************************************************************/
        private void btnReadme_Click(object sender, EventArgs e)
        {
            // The name is a wildcard pattern, so openExternalFile gets a pattern and not an exact
            // file name.
            openExternalFile(Path.Combine(Application.StartupPath, "Resources", "*AMP1-8-M_README_*.pdf"));
        }       // End - private void btnReadme_Click(object sender, EventArgs e)
        /****************************************************************************/
        private void btnManual_Click(object sender, EventArgs e)
        {
            openExternalFile(Path.Combine(Application.StartupPath, "Resources", "*AMP1-8-M_MANUAL_*.pdf"));
        }       // End - private void btnManual_Click(object sender, EventArgs e)
        /********************************************************************/
       
        private void DoCheckForUpdates()
        {
            // Fetches the update file list from FTP and first checks it for a newer manager
            // release. If there is none, it compares or downloads each firmware and resource file,
            // then reports once. bAllOk turns false on any failure or on a manager update,
            // bAnyUpdate records that something was found, and bBad marks a failed download.
            string ret = "";
            bool bAllOk = true;
            bool bBad = false;
            bool bAnyUpdate = false;
            bool bResourceUpdate = false;

            CheckFtpUpdate ftp = new CheckFtpUpdate();

            Enabled = false;

            Logging.WriteToLog("");
            Logging.WriteToLog("Checking FTP Updates");

            UpdateAppFTP ToBeChecked = new UpdateAppFTP();
            ToBeChecked.ToolBar = "Checking for Updates";
            ToBeChecked.DisplayText = "";
            // The progress window is modeless, so the handler keeps running. Refresh forces each
            // new text to paint, because no messages are handled during the blocking calls.
            ToBeChecked.Show(this);
            ToBeChecked.Refresh();

            try
            {
                ToBeChecked.DisplayText = "Getting file list from FTP site.\nThis may take a minute ...";
                ToBeChecked.Refresh();
                ret = ftp.CheckForUpdates(); 
            }
            catch (Exception x)
            {
                Logging.WriteToLog( " -- Error: FTP Update Check Failed.");
                Logging.LogError(x);
                bAllOk = false;
            }

            // An empty list, including the one left after a failed fetch, skips both passes.
            if (ret.Length > 0)
            {
                if (bAllOk)
                {
                    string[] arr_list;
                    string File;

                    ToBeChecked.ToolBar = "Checking Manager Version";
                    ToBeChecked.DisplayText = "Checking Manager Version";

                    // One file name per line; the Trim below removes a carriage return left by
                    // CRLF line ends.
                    arr_list = ret.Split(Convert.ToChar("\n"));
                    for (int i = 0; i < arr_list.Length; i++)
                    {
                        File = Convert.ToString(arr_list[i]).Trim();
                        string fileExt = Path.GetExtension(File);
                        bResourceUpdate = false;
                        if (fileExt == ".txt")
                        {
                            string sFileNameWithoutExt = Path.GetFileNameWithoutExtension(File);
                            // The version is the last five characters of the name without its
                            // extension. "Mgr_01.02.txt" has the base name "Mgr_01.02" (9
                            // characters), so Substring(4, 5) gives "01.02". Indexing into File
                            // works because the base name starts the string.
                            String strLocalVersion = File.Substring(sFileNameWithoutExt.Length - 5, 5);
                            cVersion vn = new cVersion();
                            cVersion vo = new cVersion();
                            vn.VString = strLocalVersion;
                            // The running manager's version, the same text that SendManagerVersion
                            // sends to units.
                            vo.VString = "05.30"; // neded for Manager version anyway

                            /* Manager program version has changed */
                            if (vn.VInt > vo.VInt)
                            {
                                Logging.WriteToLog(" -- The AMP1-8-M Manager should be updated.");
                                System.Windows.Forms.MessageBox.Show("There is a new version of the Ralvoria AMP1-8-M Manager available for download.  Please go to the Ralvoria website to download the latest version.", "New Manager Available");
                                bAnyUpdate = true;
                                bAllOk = false;
                            }
                        }
                    }


                    // When a newer manager exists, no firmware or resource files are fetched in
                    // this run.
                    if (false == bAnyUpdate)
                    {

                        ToBeChecked.ToolBar = "Comparing Versions";
                        ToBeChecked.DisplayText = "Comparing firmware and resource versions.";
                        for (int i = 0; i < arr_list.Length; i++)
                        {
                            File = Convert.ToString(arr_list[i]).Trim();
                            string fileExt = Path.GetExtension(File);
                            bResourceUpdate = false;
                            // Only plain file names longer than five characters that are not .txt
                            // are handled. An entry with a directory part is skipped, because
                            // GetFileName would differ from it.
                            if ((File.Length > 5) && (fileExt != ".txt") && (File == Path.GetFileName(File)))
                            {
                                string PartNumber = cProgrammingFiles.FilePartnumber(File);
                                string ext = Path.GetExtension(File);
                                string LocalFileName = null;

                                
                                // .woh and .wcfg files are looked up among the programming files,
                                // and every other type among the resource files.
                                if ((ext == ".woh") || (ext == ".wcfg"))
                                {
                                    LocalFileName = ProgrammingFiles.getLocalProgrammingFileName(PartNumber);
                                }
                                else
                                {
                                    LocalFileName = ProgrammingFiles.getLocalResourceFileName(PartNumber);
                                }
                                ToBeChecked.Refresh();
                                // With rdoFileUpdateNeeded checked, a file is fetched only when it
                                // is missing locally or its remote VInt is higher. Otherwise every
                                // listed file has its local copies deleted and is fetched again.
                                if (rdoFileUpdateNeeded.Checked)
                                {
                                    /* The files must be checked for version */
                                    cVersion vn = new cVersion();
                                    cVersion vo = new cVersion();
                                    // A file with no local copy is downloaded without any version
                                    // comparison.
                                    if (null == LocalFileName) // If ther is no file then do the ftp download.
                                    {
                                        bResourceUpdate = true;  
                                        bAnyUpdate = true;
                                    }
                                    else
                                    {
                                        string sFileNameWithoutExt = Path.GetFileNameWithoutExtension(File);
                                        String strLocalVersion = File.Substring(sFileNameWithoutExt.Length - 5, 5);
                                        vn.VString = strLocalVersion;

                                        sFileNameWithoutExt = Path.GetFileNameWithoutExtension(LocalFileName);
                                        strLocalVersion = LocalFileName.Substring(sFileNameWithoutExt.Length - 5, 5);
                                        vo.VString = strLocalVersion;
                                    }

                                    // Equal or lower remote versions are left alone. A higher one
                                    // first has its old local files deleted, so only the new copy
                                    // remains after the download.
                                    if (vo.VInt < vn.VInt )
                                    {
                                        cProgrammingFiles.DeleteOldFiles(PartNumber);
                                        bResourceUpdate = true;
                                        bAnyUpdate = true;
                                    }
                                }
                                else
                                {
                                    bAnyUpdate = true;
                                    cProgrammingFiles.DeleteOldFiles(PartNumber);
                                    bResourceUpdate = true;
                                }
                                if (bResourceUpdate)
                                {
                                    ToBeChecked.ToolBar = "Getting File";
                                    ToBeChecked.DisplayText = "File: " + LocalFileName;
                                    Logging.WriteToLog(" -- Getting file " + File);
                                    try
                                    {
                                        // A failed download is logged and marks the run bad, but
                                        // the loop goes on to the other files.
                                        ftp.getUpdate(File);
                                    }
                                    catch( Exception x )
                                    {
                                        Logging.LogError(x);
                                        bAllOk = false;
                                        bBad = true;
                                    }
                                }
                                // Lets the progress window and the form repaint between files.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            ToBeChecked.Close();

            // After files changed, Initialize reloads the local programming file list.
            if (bAllOk)
            {
                if (true == bAnyUpdate)
                {
                    Logging.WriteToLog(" -- Update complete.");
                    System.Windows.Forms.MessageBox.Show("Update Complete", "Update complete!");   /* Now we re-initialize */
                    ProgrammingFiles.Initialize();
                }
                else
                {
                    Logging.WriteToLog(" -- No new files needed.");
                    System.Windows.Forms.MessageBox.Show("All programming files are already current.", "No Update Needed");
                }
            }
            else if (!bAnyUpdate || bBad)
            {
                System.Windows.Forms.MessageBox.Show("One or more of the FTP updates failed.  See log for details.", "FTP Update Failed",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ProgrammingFiles.Initialize();
            }
            Enabled = true;

        }   // End - private void DoCheckForUpdates()
        /***********************************************************************/

        private void ProgrammingCheckUpdates_Click(object sender, EventArgs e)
        {
            DoCheckForUpdates();
        }
        /****************************************************************************/

        private void btnBulkProgramming_Click(object sender, EventArgs e)
        {
            // The button stays disabled and BulkProgrammingInUse stays true for the whole blocking
            // BulkProgramWork run. DoEvents lets the disabled state paint first, and the list is
            // refreshed so the bulk work starts from the units that answer now.
            btnBulkProgramming.Enabled = false;
            Application.DoEvents();
            DoUnitsListRefresh();
            BulkProgrammingInUse = true;
            Application.DoEvents();
            BulkProgramWork();
            BulkProgrammingInUse = false;
            btnBulkProgramming.Enabled = true;
            Application.DoEvents();
        }       // End - private void btnBulkProgramming_Click(object sender, EventArgs e)
        /*********************************************************************************/
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tabs are matched by their caption text, so a tab with any other caption falls to the
            // default case. Only the Ethernet tab turns live log updates on; every other tab turns
            // them off.
            TabControl t = (TabControl)sender;
            switch (t.TabPages[t.SelectedIndex].Text)
            {
                case "Ethernet":
                    Logging.bLogUpdate = true;
                    // Brings the log view up to date as soon as the tab opens.
                    UpdateLogText_Work(true);
                    break;
                case "Programming":
                    indPanel = null;
                    Logging.bLogUpdate = false;
                    break;
                case "SDI 1 Setup":
                    Logging.bLogUpdate = false;
                    // Both SDI panels get the current trim permission, whichever SDI tab opens.
                    sdiSetup1.TrimEnabled = Options.TrimMenuAccessAllowed;
                    sdiSetup2.TrimEnabled = Options.TrimMenuAccessAllowed;
                    break;
                case "SDI 2 Setup":
                    Logging.bLogUpdate = false;
                    sdiSetup1.TrimEnabled = Options.TrimMenuAccessAllowed;
                    sdiSetup2.TrimEnabled = Options.TrimMenuAccessAllowed;
                    break;
                case "USB":
                    Logging.bLogUpdate = false;
                    // The selection is cleared so that no slot button acts on an old row before
                    // USBOptionsDisplay refreshes the view.
                    USB_FileView.SelectedIndices.Clear();
                    USBOptionsDisplay();
                    break;
                default:
                    Logging.bLogUpdate = false;
                    break;
            }
            t.TabPages[t.SelectedIndex].Update();
        }       // End - private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        /*********************************************************************************/
    }

}
