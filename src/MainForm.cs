/*
 * Runs the main window of a manager for networked units. On load it refuses to start if another
 * window titled with "Ralvoria" is open or if TCP port 9760 or UDP port 30303 is in use. Otherwise
 * it refreshes the unit list and prepares the programming files, USB drive list and presets. The
 * button handlers then read and write the unit's user settings, show firmware versions, program or
 * read back flash images, rename a unit, set its IP settings and reset it. Most handlers take the
 * IP and MAC from the row selected in UnitsView and confirm the unit with UnitIsConnected,
 * treating a null result as failure, before sending commands through UC. UserSettings and VsUnit
 * are shared by all of these handlers: UserSettings carries data between the unit and the forms,
 * and VsUnit's version numbers decide what may be read, sent or reprogrammed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Management;

using AMP1_8_M.Class;
using AMP1_8_M.Dialogs;
using AMP1_8_M.Controls;

namespace AMP1_8_M
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// True only when both SDI setup controls report valid text; the non-short-circuit &amp;
        /// reads both properties every time, and btnSetupSend_Click checks this before sending
        /// anything.
        /// </summary>
        private Boolean SdiFormsHaveValidData
        {
            get { return sdiSetup1.hasValidText & sdiSetup2.hasValidText ; }
        }
        /// <summary>
        /// Settings shared by every configuration path: they are filled from unit replies in
        /// btnSetupGet_Click, copied into the forms by LoadUserSettingsIntoForms, read back by
        /// LoadFormsIntoStructuredData, serialized by btnSetupSend_Click, and given to PresetPage
        /// on load.
        /// </summary>
        public cUserSettings UserSettings = new cUserSettings();

        /// <summary>
        /// Version numbers of the connected unit, read by the settings get and send handlers, the
        /// update handler and BlIsCurrent; the version handler works with its own local of the same
        /// name and does not change this field.
        /// </summary>
        private cVersionSetUnit VsUnit = new cVersionSetUnit();
        private cProgrammingFiles ProgrammingFiles = new cProgrammingFiles();

        private string ConfigFileDirectory = "";
        /// <summary>
        /// Starts at the invalid-index constant, so no unit index counts as chosen at startup.
        /// </summary>
        private int UnitIndex = Constants.INVALID_UNIT_INDEX;

        /// <summary>
        /// InitializeComponent has to run first, because the log writes into the UpdateLogText box
        /// that it creates; UC is built here with the log and is built again at the end of
        /// MainForm_Load.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            LoadMainFormToolTips();
            Logging = new LogFile(UpdateLogText);
            // The title contains "Ralvoria", so other copies of this program will find this window
            // in their own process scan on load.
            this.Text = "Ralvoria AMP1-8-M Manager v05.30";
            USB_Events_Load();
            UC = new UnitCommands(Logging);
        }
        public LogFile Logging;
        private UnitDiscovery ud;
        public UnitCommands UC;
        private AMP1_8_M.Class.USBThumbDrive USB_Mgt;
        private System.Windows.Forms.Panel _indPanel;
        private bool BulkProgrammingInUse;
        private int SelectRuns;
        private System.Management.ManagementEventWatcher mwe_creation;
        private System.Management.ManagementEventWatcher mwe_deletion;
        private int indexSelectedDisk;
        private string SelectedDrive;

        /// <summary>
        /// -99 is a value that a combo box's SelectedIndex never takes (it is -1 or a valid index),
        /// so the first comparison with a real index always counts as a change.
        /// </summary>
        int LastDrive_SelectedIndex = -99;

        /// <summary>
        /// Gives access to the indicator panel kept in _indPanel; after set runs, the field always
        /// holds the given value, even when that value is null.
        /// </summary>
        public Panel indPanel
        {
            get { return _indPanel; }
            set
            {
                if (_indPanel == null) { _indPanel = new Panel(); }
                _indPanel = value;
            }
        }


        /// <summary>
        /// Runs the startup checks before any unit work. It logs the visible processes, counts
        /// other windows whose title contains "Ralvoria", and checks TCP 9760 and UDP 30303. If any
        /// check fails, the form closes before the units list, programming files, USB drives or
        /// presets are set up.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            int ralvoriaProcessCount = 0;

            // The argument array is passed in, but RemoveUnusedTabs does not read it.
            RemoveUnusedTabs(Environment.GetCommandLineArgs());

            // log program load state / report status
            Logging.WriteToLog("");
            Logging.WriteToLog("Ready.");
            // Copies everything logged so far into the log box, so the startup lines appear before
            // the slower process and port scans run.
            UpdateLogText.Text = Logging.GetCurrentLog();
            Logging.WriteToLog("Running Processes:");

            // Only processes that have a main window title are logged and counted, so background
            // processes without a window are never counted as other instances.
            foreach (Process proc in System.Diagnostics.Process.GetProcesses())
            {
                try
                {
                if (!String.IsNullOrEmpty(proc.MainWindowTitle))
                {
                    Logging.WriteToLog(" - " + proc.ProcessName + " : " + proc.MainWindowTitle);
                    // This program's own process is left out: its window is not shown yet
                    // during Load, so any one counted is another Ralvoria program.
                    if (true == proc.MainWindowTitle.Contains("Ralvoria") && proc.Id != Process.GetCurrentProcess().Id)
                    {
                        ralvoriaProcessCount++;
                        Logging.WriteToLog("Ralvoria Process: " + proc.MainWindowTitle);
                    }
                }
                }
                catch (InvalidOperationException) { } // the process has exited since GetProcesses()
            }

            //TCP-Port 9760
            Int32 port = 9760;
            // The port counts as busy if it is the local end of any open TCP connection or if
            // anything is listening on it.
            bool isTcpPortFree = true;
            Logging.WriteToLog("TCP Port 9760: ");
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();
            foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
            {
                // Active TCP connections are compared here, listening ports below.
                if (tcpi.LocalEndPoint.Port == port)
                {
                    isTcpPortFree = false;
                    break;
                }
            }
            foreach (IPEndPoint tcpl in ipGlobalProperties.GetActiveTcpListeners())
            {
                if (tcpl.Port == port)
                {
                    isTcpPortFree = false;
                    break;
                }
            }
            if (false == isTcpPortFree)
            {
                Logging.WriteToLog(" - is in use.");
            }
            else
            {
                Logging.WriteToLog(" - is free.");
            }
            //UDP-Port 30303
            port = 30303;
            // UDP has no connections, so for this port only the active listeners are checked.
            bool isUdpPortFree = true;
            Logging.WriteToLog("UDP Port 30303: ");
            IPEndPoint[] udpListeners = ipGlobalProperties.GetActiveUdpListeners();
            foreach (IPEndPoint uipi in udpListeners)
            {
                if (uipi.Port == port)
                {
                    isUdpPortFree = false;
                    break;
                }
            }
            if (false == isUdpPortFree)
            {
                Logging.WriteToLog(" - is in use.");
            }
            else
            {
                Logging.WriteToLog(" - is free.");
            }

            // Uses non-short-circuit | to combine the three checks; any one of them failing shows
            // the message and closes the form. The return stops the unit refresh and setup below
            // from running on a form that is closing.
            if (0 < ralvoriaProcessCount | false == isUdpPortFree | false == isTcpPortFree)
            {
                MessageBox.Show("One of the ports used by this program is not available.  This may be due to running multiple Ralvoria applications at one time.  Please close all other running applications, and restart this one.", "Port Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Logging.WriteToLog("Program exiting because port not available or multiple instances running.");
                Close();
                return;
            }

            // The unit list is filled before UnitOptionsDisplay runs, so the option display is
            // based on the refreshed list.
            btnUnitsRefresh_Click(sender, e);   // initial refresh
            UnitOptionsDisplay();
            // The static logger is set before ProgrammingFiles.Initialize runs, so whatever that
            // call logs goes to this form's log.
            cProgrammingFiles.SetLogFile(Logging);
            ProgrammingFiles.Initialize();

            SetupProgrammingTabButtons(); 
            // Replaces the UnitCommands created in the constructor with a new one that uses the
            // same log.
            UC = new UnitCommands(Logging);
            Logging.DeleteOldLogs();
            USB_Mgt = new Class.USBThumbDrive();
            UpdateUSBDrives();  // this loads the drives to the select combo box
            // PresetPage receives the settings first, then references to both SDI tabs, then
            // copies settings out of those tabs; its logger is set last.
            PresetPage.LoadPresetsPage(UserSettings);
            PresetPage.SetSdiPageReferences(sdiSetup1, sdiSetup2);
            PresetPage.GetUserSettingsOutOfSdiTabs();
            PresetPage.SetLoggerReference(Logging);
        }

        /// <summary>
        /// If a unit is selected, a disconnect is sent to it before the form closes;
        /// setFakeTimeOut(3) is called first, before that send.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            setFakeTimeOut(3);
            if (0 < UnitsView.SelectedItems.Count)
            {
                UC.UnitSendDisconnect();
            }
        }

        /// <summary>
        /// Copies UserSettings into the SDI 1 and SDI 2 controls, the options control (with its
        /// menu lock) and the level meters; this is the reverse of LoadFormsIntoStructuredData.
        /// </summary>
        private void LoadUserSettingsIntoForms()
        {
            sdiSetup1.loadSDIData(UserSettings.GetSdiData(teSdiInputs.SDI_INPUT_1));
            sdiSetup2.loadSDIData(UserSettings.GetSdiData(teSdiInputs.SDI_INPUT_2));
            Options.loadOptions(UserSettings.GetUserOptions(), UserSettings.GetMenuLocked());
            levelMeters.LoadLevelMeters(UserSettings.GetMeterData());
        }
        /// <summary>
        /// Moves data in forms into a structure that is sent to the unit.
        /// </summary>
        private void LoadFormsIntoStructuredData()
        {
            // The unit name comes from the selected list row; with no row selected an empty name
            // is stored.
            if (0 < UnitsView.SelectedItems.Count)
            {
                UserSettings.SetUnitName(UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.UnitName].Text);
            }
            else
            {
                UserSettings.SetUnitName("");
            }
            // Stamps the current version into the settings and then copies every form section in.
            // CheckIp is called last, after all form data is in place.
            UserSettings.SetVersionToCurrent();
            UserSettings.SetSdiData(teSdiInputs.SDI_INPUT_1, sdiSetup1.data);
            UserSettings.SetSdiData(teSdiInputs.SDI_INPUT_2, sdiSetup2.data);
            UserSettings.SetUserOptions(Options.data, Options.MenuLock);
            UserSettings.SetMeterOptions(levelMeters.data);
            UserSettings.CheckIp();
        }

        /// <summary>
        /// Removes the tabs not used by this unit.
        /// </summary>
        /// <param name="args">List of arguments.</param>
        private void RemoveUnusedTabs(string[] args)
        {
            tabControl.TabPages.Remove(tabSdi1);
            tabControl.TabPages.Remove(tabSdi2);
            tabControl.TabPages.Remove(tabPresets);
            tabControl.TabPages.Remove(tabOptions);
            // Under Mono the page left selected by the removals stays hidden until it is shown.
            tabControl.SelectedTab.Show();
        }
        #region Update Page events

        private void btnUnitsRefresh_Click(object sender, EventArgs e)
        {
            DoUnitsListRefresh();
        }

        /// <summary>
        /// Shows the versions of the programming files next to the versions installed on the
        /// selected unit. The programming file versions are set on the dialog first, so the dialog
        /// still opens with them when the unit can't be reached or read. If UnitIsConnected returns
        /// null, no message is shown here. The form is disabled until the dialog closes.
        /// </summary>
        private void btnProgrammingShowVersions_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            cVersionSetUnit VsUnit = null;
            CurrentVersionDialog cvd = new CurrentVersionDialog();
            string ipAddress = null;
            bool error = false;
 
            if (0 < UnitsView.SelectedItems.Count)
            {
                ipAddress = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
            }
            Logging.WriteToLog("");
            Logging.WriteToLog("Getting installed firmware versions from IP: " + ipAddress);

            cvd.SetVersionInfo(ProgrammingFiles.VsProgFiles);  // get the programming versions.
            ipAddress = UnitIsConnected(ipAddress, null);
            if (ipAddress != null)
            {
                // The versions are stored in a local that hides the VsUnit field, so this handler
                // never changes the field's values.
                VsUnit = GetUnitsVersions(ref ipAddress, ref error, true);      // this gets the current versions.
                if (false == error)
                {
                    cvd.SetVersionInfo(VsUnit);
                }
                else
                {
                    MessageBox.Show("Unable to get version information from the unit. ", "Unable to Get Version Information", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            else
            {
                error = true;
            }

            if (false == error) { Logging.WriteToLog(" -- Version information obtained."); }
            cvd.ShowDialog(this);
            cvd.Dispose();
            this.Enabled = true;
        }

        /// <summary>
        /// Warns user about old versions.  sets boolean if unit version is current.
        /// </summary>
        /// <param name="NvVersion">Integer value (ushort) of the unit version.</param>
        /// <returns>True if the operation should be aborted; false if okay to proceed.</returns>
        private bool WarnUserAboutNvRamVersions(ushort NvVersion, out bool NvRamVersionIsCurrent)
        {
            bool abort = true;
            NvRamVersionIsCurrent = false;  // assume not

            if (Constants.NvRamVersionNoPresets == NvVersion)  // this is current version number for old style NvRam.
            {
                DialogResult r = MessageBox.Show("The unit contains old firmware.  You should update it first.  Do you want to proceed anyway?", "Unit Needs Software Update", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (DialogResult.OK != r)
                {
                    abort = true;
                }
                else { abort = false; NvRamVersionIsCurrent = false; }
            }
            else if (Constants.iCurrentNvRamVersion == NvVersion)  // this is current version number for structured nv ram.
            {
                NvRamVersionIsCurrent = true;
                abort = false;
            }
            else
            {
                abort = true;
                MessageBox.Show("The unit contains an obsolete firmware version.\nYou must update it before reading settings from it.", "Unrecognized Version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return abort;
        }
        
        /// <summary>
        /// Reads the unit's settings block and loads it into the forms. The NVRAM version decides
        /// which structure size is requested and which parser is used. A null IP, a send exception,
        /// no reply or a NAK reply each set error. A user abort or an unknown version skips the
        /// error message, because WarnUserAboutNvRamVersions has already dealt with those cases.
        /// </summary>
        private void btnSetupGet_Click(object sender, EventArgs e)
        {
            // Get NVRAM from the unit
            bool error = false;
            bool abort = false;
            bool updated = false;
            DateTime tHoldForCalcTime = DateTime.Now;
            byte[] nv = null;
            this.Enabled = false;

            Logging.WriteToLog("");
            Logging.WriteToLog("Read Unit Configuration");

            string ipAddress = UnitIsConnected(null, null);
            if (null == ipAddress) { error = true; }

            if (!error)
            {
                // Relies on the VsUnit field already holding the unit's NVRAM version; updated is
                // true only for the current structured layout.
                abort = WarnUserAboutNvRamVersions(VsUnit.NvRamVersion.VInt, out updated);  // updated is false if the user is using old version.
                error |= abort;
            }

            if (!error)
            {
                try
                {
                    if (true == updated)
                    {
                        // The size asked for matches the structure that will parse the reply:
                        // tsUserSettings for the current layout, tsNvRam for the old one.
                        nv = UC.UnitSendGetSettings((short)Marshal.SizeOf(typeof(tsUserSettings)));
                    }
                    else
                    {
                        nv = UC.UnitSendGetSettings((short)Marshal.SizeOf(typeof(tsNvRam)));
                    }
                }
                catch (Exception ex)
                {
                    Logging.WriteToLog(" -- Failed to get unit configuration.");
                    Logging.LogError(ex);
                    error = true;
                }
            }
            if (!error)
            {
                if (null != nv)
                {
                    // A reply whose first byte is NAK means the unit refused; the whole reply is
                    // parsed only when that first byte is something else.
                    if (nv[0] == (byte)UnitCommands.teTcpCommands.TCP_NAK)
                    {
                        Logging.WriteToLog(" -- Error: Unit rejected configuration request.");
                        error = true;
                    }
                    else if (true == updated) { UserSettings.SetStructFromBytes(nv); }
                    else { UserSettings.SetNvRamFromBytes(nv); }
                }
                else
                {
                    Logging.WriteToLog(" -- Error:  Unit did not respond to request.");
                    error = true;
                }
            }
            // When the user aborted, neither the error message nor the form reload runs, and the
            // forms keep what they already showed.
            if (false == abort)
            {
                if (false == error)
                {
                    PresetPage.LoadPresetsPage(UserSettings);
                    LoadUserSettingsIntoForms();
                    lblSelectedConfig.Visible = true;
                    lblSelectedConfigFile.Visible = true;
                    // The loaded settings are labelled with the name from the selected row in
                    // UnitsView.
                    lblSelectedConfigFile.Text = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.UnitName].Text;
                    Logging.WriteToLog(" -- Obtained configuration in " + DateTime.Now.Subtract(tHoldForCalcTime).TotalMilliseconds + " ms.");
                }
                else { MessageBox.Show("Unable to obtain the configuration from the unit.  Check the log for details.", "Communications Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);  }
                // Runs after both a successful read and a failed one, as long as the user did not
                // abort.
                UnitOptionsDisplay();
            }

            this.Enabled = true;
        }

        /// <summary>
        /// Writes the forms' settings to the selected unit. The SDI validity and firmware version
        /// checks come first and return before the form is disabled, so those early exits never
        /// leave it disabled. Only a null reply or a reply whose first byte is NAK counts as a
        /// failure; any other first byte counts as success.
        /// </summary>
        private void btnSetupSend_Click(object sender, EventArgs e)
        {
            bool error = false;
            DateTime tHoldForCalcTime = DateTime.Now;
            int SizeToSend = 0;

            if (false == SdiFormsHaveValidData)
            {
                cUtils.ShowSdiInvalidDataMessage();
                return;
            }

            // Any NVRAM version below the current structured one blocks sending, and that includes
            // the old layout that btnSetupGet_Click can still read after a warning.
            if (Constants.iCurrentNvRamVersion > VsUnit.NvRamVersion.VInt) // this is current version number for structured nv ram.
            {
                MessageBox.Show("The unit contains outdated firmware.  Settings cannot be sent until it is updated.", "Unit Needs Software Update", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            this.Enabled = false;
            string ipAddress = null;
            if (0 < UnitsView.SelectedItems.Count)
            {
                ipAddress = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
            }
            Logging.WriteToLog("");
            Logging.WriteToLog("Send Unit Configuration to IP: " + ipAddress);
           
            ipAddress = UnitIsConnected(ipAddress, null);
            if (null == ipAddress) { error = true; } 
            if (!error) 
            {
                byte[] b = null;
                // Exactly one tsUserSettings structure is sent, whatever the unit's layout,
                // because older layouts were stopped above.
                SizeToSend = Marshal.SizeOf(typeof(tsUserSettings));
                // The forms have to be copied into UserSettings before GetBytes, or the unit would
                // get the previous contents.
                LoadFormsIntoStructuredData();
                try
                {
                    b = UC.UnitSend(UnitCommands.teTcpCommands.TCP_WRITE_USER_PARAMETERS,
                        UserSettings.GetBytes(),
                        (short)SizeToSend);

                }
                catch (Exception ex)
                {
                    Logging.WriteToLog(" -- Error:  Unable to send user parameters to IP: " + ipAddress);
                    Logging.LogError(ex);
                    error = true;
                }
                if (false == error)
                {
                    if (b != null)
                    {
                        if (b[0] == (byte)UnitCommands.teTcpCommands.TCP_NAK)
                        {
                            Logging.WriteToLog(" -- Error:  Unit rejected request.");
                            error = true;
                        }
                    }
                    else
                    {
                        Logging.WriteToLog(" -- Error:  Unit did not respond.");
                        error = true;
                    }
                }
            }
            if (false == error) { Logging.WriteToLog(" -- Unit configuration completed in " + DateTime.Now.Subtract(tHoldForCalcTime).TotalMilliseconds + " ms"); }
            else { MessageBox.Show("Unable to send the configuration to the unit.  Check the log for details.", "Communications Error", MessageBoxButtons.OK, MessageBoxIcon.Stop); }
            this.Enabled = true;
        }

        /// <summary>
        /// Updates the firmware on the selected unit. It picks which of four images to program,
        /// then writes them in a fixed order: PIC bootloader installer, PIC application, graphics
        /// FPGA, main FPGA. Each step runs only if no earlier step failed. The unit list is
        /// resynced once, after the last image that is written. The final message tells apart a
        /// missing programming file, a failure, a successful update and an update that wasn't
        /// needed.
        /// </summary>
        private void btnUnitsUpdate_Click(object sender, EventArgs e)
        {
            bool doProgramMainFpga = true;
            bool doProgramPic = true;
            bool doProgramGrpxFpga = true;
            bool doProgramPicBl = true;

            bool error = false;

            bool unitFileMissing = false;
            string ipAddress = null;
            string macAddress = null;
            cVersionSetProgrammingFiles VsProgFiles = null;

            Logging.WriteToLog("");
            Logging.WriteToLog("Updating selected unit");

            if (0 < UnitsView.SelectedItems.Count)
            {
                ipAddress = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
                macAddress = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.MAC].Text;
            }
            else
            {
                error = true;
                Logging.WriteToLog(" - No unit selected to update.");
            }
            if (false == error)
            {
                ipAddress = UnitIsConnected(ipAddress, null);
                error = (null == ipAddress);
            }
            // The programming files are checked even when no unit is selected, so a missing file
            // is still reported and takes priority in the final message.
            unitFileMissing = false == ProgrammingFiles.GetAllProgrammingFileVersions(out VsProgFiles);
            error |= unitFileMissing;

            if (false == error)
            {
                // Replaces the MAC read from the list row with the value from GetSelectedUnitMac
                // before any programming starts.
                macAddress = GetSelectedUnitMac();
                if (true == rdoUpdateAll.Checked)
                {
                    doProgramMainFpga = true;
                    doProgramPic = true;
                    doProgramGrpxFpga = true;
                    doProgramPicBl = true;
                    Logging.WriteToLog(" -- Update all selected.");
                }
                else
                {
                    // In newer-only mode each image is programmed only when the unit's version
                    // number is lower than the file's; for example, unit 5 and file 6 programs the
                    // image, while equal or higher versions skip it. A failure while reading the
                    // version objects is logged and counts as an error.
                    try
                    {
                        // Figure out which files are needed
                        doProgramPicBl = VsUnit.BootloaderVersion.VInt < VsProgFiles.PicBootloader.VInt;
                        doProgramPic = VsUnit.ApplicationVersion.VInt < VsProgFiles.PicApp.VInt;
                        doProgramGrpxFpga = VsUnit.GraphicsFpgaVersion.VInt < VsProgFiles.Graphics.VInt;
                        doProgramMainFpga = VsUnit.MainFpgaVersion.VInt < VsProgFiles.MainFpga.VInt;

                        // if PicBlInstaller will be updated then PIC process should also be updated 
                        if (true == doProgramPicBl) { doProgramPic = true; }

                        Logging.WriteToLog(" -- Bootloader Unit Version : " + VsUnit.BootloaderVersion.VString + " Programming Version: " + VsProgFiles.PicBootloader.VString);
                        Logging.WriteToLog(" -- Application Unit Version: " + VsUnit.ApplicationVersion.VString + " Programming Version: " + VsProgFiles.PicApp.VString);
                        Logging.WriteToLog(" -- Main FPGA Unit Version  : " + VsUnit.MainFpgaVersion.VString + " Programming Version: " + VsProgFiles.MainFpga.VString);
                        Logging.WriteToLog(" -- Graphics Unit Version   : " + VsUnit.GraphicsFpgaVersion.VString + " Programming Version: " + VsProgFiles.Graphics.VString);

                    }
                    catch (Exception ex)
                    {
                        error = true;
                        Logging.WriteToLog(" -- Unable to parse unit versions.  Details: ");
                        Logging.LogError(ex);
                    }
                }
            }

            if (false == error)
            {
                if (doProgramPicBl)
                {
                    // ipAddress is passed by ref, so the address ProgramFlash leaves behind is the
                    // one the later steps use.
                    error = false == ProgramFlash(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC_BL_INSTALLER, ref ipAddress, macAddress, null, false, true);
                }
            }
            if (false == error)
            {
                if (doProgramPic)
                {
                    error = false == ProgramFlash(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC, ref ipAddress, macAddress, null, false, true);
                    // The list is resynced here only when no FPGA image follows, so a resync
                    // happens once, after the last programming step.
                    if (false == doProgramGrpxFpga && false == doProgramMainFpga)
                    {
                        ResyncUnitsViewWithSelectedUnit();
                    }
                }
            }
            if (false == error)
            {
                if (doProgramGrpxFpga)
                {
                    // Both FPGA writes are preceded by SendManagerVersion, as the existing comment
                    // requires; the manual FPGA buttons send it only when BlIsCurrent is true.
                    SendManagerVersion();  // must do before fpga updates
                    error = false == ProgramFlash(UnitCommands.teTcpCommands.TCP_WRITE_GRAPHICS_FPGA_FLASH, ref ipAddress, macAddress, null, false, true);
                    if (false == doProgramMainFpga)
                    {
                        ResyncUnitsViewWithSelectedUnit();
                    }
                }
            }
            if (false == error)
            {
                if (doProgramMainFpga)  // this loads last
                {
                    SendManagerVersion();  // must do before fpga updates
                    error = false == ProgramFlash(UnitCommands.teTcpCommands.TCP_WRITE_MAIN_FPGA_FLASH, ref ipAddress, macAddress, null, false, true);
                    ResyncUnitsViewWithSelectedUnit();
                }
            }
            if (true == error)
            {
                if (true == unitFileMissing)
                {
                    Logging.WriteToLog(" -- Unit update FAILED because a file is missing.");
                    MessageBox.Show(this, "The unit update cannot be performed because a programming file is missing.  Use the \"Check for Updates\" button or uninstall and reinstall this application.", "Programming File Missing", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show(this, "The unit update failed.  See the log for details.", "Unit Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Logging.WriteToLog(" -- Unit update FAILED.");
                }
            }
            else
            {
                // The bootloader flag is left out of this test because programming the bootloader
                // always turns on PIC programming, so doProgramPic already covers it.
                if (doProgramMainFpga || doProgramGrpxFpga || doProgramPic)
                {
                    Logging.WriteToLog(" -- Unit update OK.");
                    MessageBox.Show(this, "The unit update was successful.", "Unit Update Succeeded", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    Logging.WriteToLog(" -- Unit update was not needed.");
                    MessageBox.Show(this, "The software in this unit is already current.", "Update not Needed", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
        }
        #endregion  // Update tab events
 

        /// <summary>
        /// Programs the graphics FPGA image on the selected unit and does nothing if no row is
        /// selected. The result of ProgramFlash is not checked here, and its last two flags differ
        /// from the ones the update handler uses.
        /// </summary>
        private void btnProgramGRPX_Click(object sender, EventArgs e)
        {
            string ip = null;
            string mac = null;

            if (0 >= UnitsView.SelectedItems.Count) { return; }  // no unit selected

            ip = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
            mac = GetSelectedUnitMac();
            Logging.WriteToLog("");
            Logging.WriteToLog("Programming Graphics FPGA.");

            if (true == BlIsCurrent()) { SendManagerVersion(); }
            ProgramFlash(UnitCommands.teTcpCommands.TCP_WRITE_GRAPHICS_FPGA_FLASH, ref ip, mac, null, true, false);
        }

        /// <summary>
        /// Reads the graphics FPGA flash back through ReadAndSaveFlash; this handler does not check
        /// whether a unit is selected.
        /// </summary>
        private void btnReadGrpxFPGA_Click(object sender, EventArgs e)
        {
            Logging.WriteToLog("");
            Logging.WriteToLog("Reading Graphics FPGA.");
            ReadAndSaveFlash(UnitCommands.teTcpCommands.TCP_READ_GRAPHICS_FPGA_FLASH);
        }

        /// <summary>
        /// Programs the main FPGA in the same way as the graphics button: it needs a selected row,
        /// sends the manager version only when BlIsCurrent is true, and ignores the result.
        /// </summary>
        private void btnProgramMainFpga_Click(object sender, EventArgs e)
        {
            string ip = null;
            string mac = null;

            if (0 >= UnitsView.SelectedItems.Count) { return; }  // no unit selected

            ip = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
            mac = GetSelectedUnitMac();
            Logging.WriteToLog("");
            Logging.WriteToLog("Programming Main FPGA.");
            if (true == BlIsCurrent()) { SendManagerVersion(); }
            ProgramFlash(UnitCommands.teTcpCommands.TCP_WRITE_MAIN_FPGA_FLASH, ref ip, mac, null, true, false);
        }

        private void btnReadMainFPGA_Click(object sender, EventArgs e)
        {
            Logging.WriteToLog("");
            Logging.WriteToLog("Reading Main FPGA.");
            ReadAndSaveFlash(UnitCommands.teTcpCommands.TCP_READ_MAIN_FPGA_FLASH);
        }

        private void btnReadPicApp_Click(object sender, EventArgs e)
        {
            Logging.WriteToLog("");
            Logging.WriteToLog("Reading PIC application.");
            ReadAndSaveFlash(UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH);
        }

        /// <summary>
        /// Programs the PIC application; unlike the FPGA buttons, it never sends the manager
        /// version first.
        /// </summary>
        private void btnProgramPicApp_Click(object sender, EventArgs e)
        {
            string ip = null;
            string mac = null;

            if (0 >= UnitsView.SelectedItems.Count) { return; }  // no unit selected

            ip = UnitsView.SelectedItems[0].SubItems[(int)ColAddresses.IP].Text;
            mac = GetSelectedUnitMac();
            Logging.WriteToLog("");
            Logging.WriteToLog("Programming PIC application.");

            ProgramFlash(UnitCommands.teTcpCommands.TCP_PROGRAM_PIC, ref ip, mac, null, true,false);
        }
        
        /// <summary>
        /// Resets the unit returned by UnitIsConnected, then closes the TCP link and refreshes the
        /// list so the list shows the unit after its reset.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            string ip = UnitIsConnected(null, null);
            ResetUnit(ip);
            UC.CloseTcp();
            DoUnitsListRefresh();
        }
        
        /// <summary>
        /// A bootloader version of 0 counts as current; any other value counts as current only if
        /// it is at least MIN_BL_VERSION_HEX. With 0 the manager version is therefore still sent
        /// before the FPGA writes.
        /// </summary>
        private bool BlIsCurrent()
        {
            ushort V = VsUnit.BootloaderVersion.VInt;
            if (0 == V) { return true; }
            return (Constants.MIN_BL_VERSION_HEX <= V);
        }

        /// <summary>
        /// Finds a local address on the given subnet.
        /// </summary>
        /// <param name="TestSubnet">Subnet to look for.</param>
        /// <returns>The matching local address, or null if none.</returns>
        private IPAddress CheckSubnetForLocalMatch(UInt32 TestSubnet)
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface ifx in interfaces)
            {
                if ((ifx.OperationalStatus == OperationalStatus.Up) && ((NetworkInterfaceType.Ethernet == ifx.NetworkInterfaceType) || (NetworkInterfaceType.Wireless80211 == ifx.NetworkInterfaceType)))
                {
                    IPInterfaceProperties properties = ifx.GetIPProperties();
                    foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                    {
                        IPAddress IpAddress = unicast.Address;
                        IPAddress IpMask = unicast.IPv4Mask;
                        UInt32 IpAddressInt = BitConverter.ToUInt32(IpAddress.GetAddressBytes(), 0);
                        UInt32 IpMaskInt = BitConverter.ToUInt32(IpMask.GetAddressBytes(), 0);
                        UInt32 IpSubnet = IpMaskInt & IpAddressInt;

                        if (TestSubnet == IpSubnet)
                        {
                            return IpAddress;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Fills IpInfo and its Name for the unit at ConnectIp. If the IP query fails, a blank
        /// cIpInfo is used and DefaultInfoUsed is set. If the name query then fails, the name is
        /// taken from the selected row, or set to an empty string with DefaultInfoUsed set when no
        /// row is selected.
        /// </summary>
        private void GetIpInfoAndUnitName(string ConnectIp, ref bool Error, ref bool DefaultInfoUsed, ref cIpInfo IpInfo)
        {
            GetIpInfo(ConnectIp, ref Error, ref IpInfo);  // for this we need the ipinfo.  Otherwise no point
            if (Error)
            {
                IpInfo = new cIpInfo();
                DefaultInfoUsed = true;
            }
            // Error is passed on unchanged, so this test sees whatever value GetUnitName leaves in
            // it.
            IpInfo.Name = GetUnitName(ConnectIp, ref Error);
            if (Error)
            {
                Logging.WriteToLog(" -- Using name from initial connection.");
                if(0 < UnitsView.SelectedItems.Count)
                {
                    ListViewItem LvSelectedItem = UnitsView.SelectedItems[0];
                    IpInfo.Name = LvSelectedItem.SubItems[(int)ColAddresses.UnitName].Text;
                }
                else
                {
                    IpInfo.Name = "";
                    DefaultInfoUsed = true;
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm a subnet that no active local interface uses; it only ever sets
        /// UserCancel to true, so the caller has to start it at false.
        /// </summary>
        private void CheckNewIpConfigSubnet(ref bool UserCancel, UInt32 Subnet)
        {
            // check for using a unique subnet
            if (null == CheckSubnetForLocalMatch(Subnet))  // uh-oh - the subnet doesn't match this computer
            {
                if (DialogResult.Cancel == MessageBox.Show(this, "The subnet you have entered does not match any active subnet on this computer.  You may lose contact with the unit.  Press Cancel to abort the change.  Press OK to continue with the change.", "Unique Subnet", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    UserCancel = true;  // user decided to abort
                }
            }
        }

        /// <summary>
        /// Sends the name in a fixed buffer of UNIT_NAME_NUM_BYTES. Any reply whose first byte is
        /// not ACK sets Error. A missing reply or an exception is logged and also sets Error. Error
        /// is never cleared, so if it is already true on entry, the success log line is skipped.
        /// </summary>
        private void SendNewUnitName(ref bool Error, string Name)
        {
            // send the new name if there is one
            byte[] rxBytes = null;
            byte[] txBytes = null;
            try
            {
                txBytes = new byte[Constants.UNIT_NAME_NUM_BYTES];
                cUtils.CopyStringIntoByteArray(txBytes, Name, 0, Constants.UNIT_NAME_NUM_BYTES);
                rxBytes = UC.UnitSend(UnitCommands.teTcpCommands.TCP_SET_NAME, txBytes, Constants.UNIT_NAME_NUM_BYTES);
                if (rxBytes[0] != Convert.ToByte(UnitCommands.teTcpCommands.TCP_ACK))
                {
                    Error = true;
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(" -- Could not send name to unit.");
                Error = true;
                Logging.LogError(ex);
            }
            if (false == Error)
            {
                if (rxBytes == null)
                {
                    Logging.WriteToLog(" -- ERROR:  No response when updating unit name.");
                    Error = true;
                }
                else { Logging.WriteToLog(" -- Unit name updated."); }
            }
        }

        /// <summary>
        /// Sends the new IP settings in the byte order given by BytesLsoFirst, with the length
        /// taken from that array. Only a null reply counts as failure, since the reply's contents
        /// are not checked. Exceptions from UnitSend are not caught here, so they reach the caller.
        /// </summary>
        private void SendUnitNewIpConfig(ref bool Error, cIpInfo NewIpInfo)
        {
            byte[] rxBytes = null;
            byte[] txBytes = NewIpInfo.BytesLsoFirst;
            rxBytes = UC.UnitSend(UnitCommands.teTcpCommands.TCP_SET_IP, txBytes, (short)txBytes.Length);
            if (rxBytes == null)
            {
                Error = true;
                Logging.WriteToLog(" -- IP Update FAILED");
            }
            else
            {
                Logging.WriteToLog(" -- IP update OK.");
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The tab host; RemoveUnusedTabs takes the SDI, Presets and Options pages out of it on
        /// load.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSdi1;
        private System.Windows.Forms.TabPage tabSdi2;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.TabPage tabEthernet;
        private System.Windows.Forms.TabPage tabProgramming;
        private System.Windows.Forms.Panel panel1;
        private AMP1_8_M.SDISetup sdiSetup1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button SetupSend;
        private System.Windows.Forms.Button SetupGet;
        private System.Windows.Forms.Button SetupOpenFile;
        private System.Windows.Forms.Button SetupSaveFile;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// The log box that LogFile writes to; MainForm_Load also copies the current log into it.
        /// </summary>
        private System.Windows.Forms.TextBox UpdateLogText;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button UnitsUpdate;
        private System.Windows.Forms.Button btnUnitsConfigIP;
        private System.Windows.Forms.Button UnitsRefresh;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnProgrammingShowVersions;
        private System.Windows.Forms.Button ProgrammingCheckUpdates;
        private SDISetup sdiSetup2;
        /// <summary>
        /// The discovered units; the selected row's sub-items, indexed by ColAddresses, supply the
        /// IP, MAC and name used by most handlers.
        /// </summary>
        private System.Windows.Forms.ListView UnitsView;
        private System.Windows.Forms.ColumnHeader columnIPAddress;
        private System.Windows.Forms.ColumnHeader columnHostName;
        private System.Windows.Forms.ColumnHeader columnMACAddress;
        private System.Windows.Forms.Button UnitsLocateByIP;
        private System.Windows.Forms.SaveFileDialog SetupSaveDialog;
        private System.Windows.Forms.OpenFileDialog SetupOpenDialog;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblSelectedTitle;
        private AMP1_8_M.Controls.LevelMeters levelMeters;
        private System.Windows.Forms.Label lblSelectedConfig;
        private System.Windows.Forms.Label lblSelectedConfigFile;
        private OptionsV2 Options;
        private System.Windows.Forms.GroupBox groupBox6;
        /// <summary>
        /// When checked, the update handler programs all four images; otherwise
        /// rdoFileUpdateNeeded's mode programs only the images whose file is newer than the unit's
        /// version.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoUpdateAll;
        private System.Windows.Forms.RadioButton rdoFileUpdateNeeded;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnReadme;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Button btnOpenLog;
        private System.Windows.Forms.TabPage tabUSB;
        private System.Windows.Forms.Panel pnlUSB;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button btnPCSetupOpen;
        private System.Windows.Forms.Button btnPCSetupSave;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button btnUSB_Eject;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The USB drive picker that UpdateUSBDrives fills during load.
        /// </summary>
        private System.Windows.Forms.ComboBox selDiskDrive;
        private System.Windows.Forms.Button btnSaveToFlashDrive;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnReadFlashDrive;
        private System.Windows.Forms.ListView USB_FileView;
        private System.Windows.Forms.ColumnHeader Number;
        private System.Windows.Forms.ColumnHeader FileName;
        private System.Windows.Forms.Panel pnlProgramming;
        private System.Windows.Forms.Button btnBulkProgramming;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Panel indProgBLPIC;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Panel indReadBLPIC;
        private System.Windows.Forms.Button btnReadBLPICFlash;
        private System.Windows.Forms.Button btnProgramPicApp;
        private System.Windows.Forms.Panel indProgMain;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel indProgGRPX;
        private System.Windows.Forms.Panel indReadMain;
        private System.Windows.Forms.Panel indReadGRPX;
        private System.Windows.Forms.Label lblRunTime;
        private System.Windows.Forms.Button btnReadMainFPGA;
        private System.Windows.Forms.Button btnReadGrpxFPGA;
        private System.Windows.Forms.Button btnProgramMainFpga;
        private System.Windows.Forms.Button btnProgramGRPX;
        private System.Windows.Forms.ColumnHeader columnHeaderUnitType;
        private System.Windows.Forms.ColumnHeader columnIpMask;
        private System.Windows.Forms.Button testbutton;
        private System.Windows.Forms.Label unitName;
        private System.Windows.Forms.Panel indProgPicBlInstaller;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel indReadPicBlInstaller;
        private System.Windows.Forms.Button btnReadPicBlInstaller;
        private System.Windows.Forms.Button btnProgramPicBlInstaller;
        private System.Windows.Forms.GroupBox ProgrammingFilesGb;
        private System.Windows.Forms.Button btnCreateFlashDriveUpdate;
        private System.Windows.Forms.Button btnCheckForUpdatesUsb;
        private System.Windows.Forms.Button btnDisconnectFromRemoteUnit;
        private System.Windows.Forms.TabPage tabPresets;
        /// <summary>
        /// The presets control; MainForm_Load gives it UserSettings, both SDI tabs and the log, and
        /// btnSetupGet_Click reloads it after a successful read.
        /// </summary>
        private AMP1_8_M.Controls.PresetPage PresetPage;
        private System.Windows.Forms.Button btnSetupFactory;
    }
}
