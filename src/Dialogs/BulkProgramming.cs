/*
 * Shows a grid of units with a Program checkbox per row, and exposes methods that an outside
 * caller uses to drive bulk programming. The caller polls Running, takes the next checked row from
 * GetNextUnitIndex, and marks cells with SetCellInProgress, SetCellResult and UpdateCellVersion.
 * The Start and Stop buttons only change bRunBulkProgramming and ProgrammingStoppedByUser. Running
 * pumps messages with DoEvents, so those clicks are handled while the caller loops. The MAC cell's
 * background colour records each unit's outcome, which CheckFailures reads back. isClosed lets the
 * caller notice that the form has closed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AMP1_8_M.Dialogs
{
    public partial class BulkProgramming : Form
    {
        /// <summary>
        /// Version set programming files in the AMP 1,8,M
        /// </summary>
        private cVersionSetProgrammingFiles VsPf;

        /// <summary>
        /// Set when the form is closed.
        /// </summary>
        public bool isClosed;

        /// <summary>
        /// Flags a programming permission that was changed by the user.
        /// </summary>
        public bool ProgrammingStoppedByUser;

        /// <summary>
        /// Flag bulk programming to run/stop.
        /// </summary>
        bool bRunBulkProgramming;

        /// <summary>
        /// Color to indicate when a programming operation is in progress
        /// </summary>
        Color cWorking = Color.LightSkyBlue;

        /// <summary>
        /// Color to indicate a successful programming operation.
        /// </summary>
        Color cProgrammed = Color.FromArgb(174, 255, 174);

        /// <summary>
        /// Color to indicate an error in a programming operation.
        /// </summary>
        Color cError = Color.LightPink;

        /// <summary>
        /// Initializer.
        /// </summary>
        /// <param name="NewVersionSetProgrammingFiles">Version set of the programming files</param>
        public BulkProgramming(cVersionSetProgrammingFiles NewVersionSetProgrammingFiles)
        {
            InitializeComponent();
            // The file versions are kept by reference, so later changes to the passed set affect
            // the comparisons and cell updates.
            VsPf = NewVersionSetProgrammingFiles;
        }

        /// <summary>
        /// Check to see if the cell in the unit list contains an out of date version.
        /// </summary>
        /// <param name="ThisCell">The cell being checked.</param>
        public bool VersionOutdated(DataGridViewCell ThisCell)
        {
            // Defaults to true, so a cell from any column other than Boot, PIC, Main or Graphics
            // (for example MAC or IP) is reported as outdated.
            bool Retval = true;
            int rowndx = ThisCell.RowIndex;
            int colndx = ThisCell.ColumnIndex;
            cVersion GivenVersion = new cVersion();

            // The cell value must be non-null because ToString is called on it.
            GivenVersion.VString = ThisCell.Value.ToString();

            if (dgvBulkItems.Columns["BootCol"].Index == colndx)
            {
                // Uses a strict less-than test: a unit VInt of 5 against a file VInt of 6 is
                // outdated, but 6 against 6 is not.
                Retval = GivenVersion.VInt < VsPf.PicBootloader.VInt;
            }
            if (dgvBulkItems.Columns["PicCol"].Index == colndx)
            {
                Retval = GivenVersion.VInt < VsPf.PicApp.VInt;
            }
            if (dgvBulkItems.Columns["MainCol"].Index == colndx)
            {
                Retval = GivenVersion.VInt < VsPf.MainFpga.VInt;
            }
            if (dgvBulkItems.Columns["GrpxCol"].Index == colndx)
            {
                Retval = GivenVersion.VInt < VsPf.Graphics.VInt;
            }
            return Retval;
        }

        /// <summary>
        /// Set the color of the cell to indicate that it is being programmed.
        /// </summary>
        /// <param name="ThisCell">The selected cell in the row.</param>
        public void SetCellInProgress(DataGridViewCell ThisCell)
        {
            ThisCell.Style.BackColor = cWorking;
        }

        /// <summary>
        /// Update the colors of the cells to indicate programming success or failure.
        /// </summary>
        /// <param name="ThisCell">The cell being updated.</param>
        /// <param name="Failure">True if the programming failed.</param>
        public void SetCellResult(DataGridViewCell ThisCell, bool Failure)
        {
            int colndx = ThisCell.ColumnIndex;

            //Color update
            if (Failure)
            {
                // CheckFailures reads only the MAC cell's colour. A unit counts as successful only
                // after its MAC cell is passed here with Failure false.
                ThisCell.Style.BackColor = cError;
            }
            else
            {
                ThisCell.Style.BackColor = cProgrammed;
            }
        }

        /// <summary>
        /// Updates the version value of the selected cell with the version numbers stored in memory.
        /// </summary>
        /// <param name="ThisCell">The selected cell in the row.</param>
        public void UpdateCellVersion(DataGridViewCell ThisCell)
        {
            int colndx = ThisCell.ColumnIndex;
            // Columns are matched by name. Copying the file version into the cell makes a later
            // VersionOutdated call on the same cell return false.
            if (dgvBulkItems.Columns["BootCol"].Index == colndx)
            {
                ThisCell.Value = VsPf.PicBootloader.VString;
            }
            if (dgvBulkItems.Columns["PicCol"].Index == colndx)
            {
                ThisCell.Value = VsPf.PicApp.VString;
            }
            if (dgvBulkItems.Columns["MainCol"].Index == colndx)
            {
                ThisCell.Value = VsPf.MainFpga.VString;
            }
            if (dgvBulkItems.Columns["GrpxCol"].Index == colndx)
            {
                ThisCell.Value = VsPf.Graphics.VString;
            }
        }

        /// <summary>
        /// Called to get the next unit to be programmed.
        /// </summary>
        public int GetNextUnitIndex(int LastUnitIndex)
        {
            bool UnitIdentified = false;
            int RowCount = dgvBulkItems.Rows.Count;
            int ndx;
            int ReturnUnitIndex = -1;

            // Scanning starts at LastUnitIndex itself, so the caller must pass the previous index
            // plus one to move on. With rows 1 and 3 checked out of 0 to 4: a start of 0 gives 1,
            // 2 gives 3, and 4 gives -1.
            for (ndx = LastUnitIndex; (UnitIdentified == false) && (ndx < RowCount); ndx++)
            {
                // EditedFormattedValue also counts a tick the user has made but not yet committed.
                if (Convert.ToBoolean(dgvBulkItems.Rows[ndx].Cells["PgmCol"].EditedFormattedValue))
                {
                    UnitIdentified = true;
                    ReturnUnitIndex = ndx;
                }
            }

            return ReturnUnitIndex;
        }

        /// <summary>
        /// Searches the list of units for errors.
        /// </summary>
        /// <returns>True if any programming unit had a failure.</returns>
        public bool CheckFailures()
        {
            int RowCount = dgvBulkItems.Rows.Count;
            int ndx;
            bool Failure = false;

            // The loop stops at the first failure. A row fails when it is checked and its MAC cell
            // is not cProgrammed. Rows unchecked by MakeUnitUnprogrammable therefore no longer
            // count.
            for (ndx = 0; (Failure == false) && (ndx < RowCount); ndx++)
            {
                if ( (Convert.ToBoolean(dgvBulkItems.Rows[ndx].Cells["PgmCol"].EditedFormattedValue ))
                    && (cProgrammed != dgvBulkItems.Rows[ndx].Cells["MacCol"].Style.BackColor) )
                {
                    Failure = true;
                }
            }

            return Failure;
        }

        /// <summary>
        /// Counts the number of units the use has selected for programming.
        /// </summary>
        private int GetUnitCount()
        {
            int retval_UnitCount = 0;
            int RowCount = dgvBulkItems.Rows.Count;
            for (int x = 0; x < RowCount; x++)
            {
                // Uses the same checked test as GetNextUnitIndex, so the count matches the rows
                // the programming loop will visit.
                if (Convert.ToBoolean(dgvBulkItems.Rows[x].Cells["PgmCol"].EditedFormattedValue))
                {
                    retval_UnitCount ++;
                }
            }
            return retval_UnitCount;
        }

        /// <summary>
        /// Counts the number of programming units that the user has selected. If zero,
        /// disable bulk programming buttons.
        /// </summary>
        public void UpdateBulkUnitCount()
        {
            int UnitCount = GetUnitCount();

            //there is nothing to do. Disable the stop and start buttons
            if (0 >= UnitCount)
            {
                Running = false;
                EnableBulkStopButton(false);
                EnableBulkStartButton(false);
            }
            //there are valid items in the list, allow start
            else
            {
                EnableBulkStartButton(true);
            }

        }

        /// <summary>
        /// Interface to external containers to indicate if the bulk programming should start or stop.
        /// </summary>
        public bool Running
        {
            get
            {
                // Every poll hides the stop message that BulkStopButton_Click showed. DoEvents
                // then processes any pending button click before the flag is read, which lets a
                // Stop click take effect mid-run.
                bpStopMessage.Visible = false;       //clear stopping message
                Application.DoEvents();             //respond to the user's button choice
                return bRunBulkProgramming;
            }
            set
            {
                bRunBulkProgramming = value;
                // Pumping messages here can run other event handlers before the setter returns.
                Application.DoEvents();             //respond to the user's button choice
            }
        }

        /// <summary>
        /// Manages bulk programming start button.
        /// </summary>
        public void EnableBulkStartButton(bool Enable)
        {
            BulkStartButton.Enabled = Enable;
            // Lime marks an enabled Start button and Gray a disabled one.
            if (Enable)
            {
                BulkStartButton.BackColor = Color.Lime;
            }
            else
            {
                BulkStartButton.BackColor = Color.Gray;
            }
        }

        /// <summary>
        /// Manages bull programming stop button.
        /// </summary>
        public void EnableBulkStopButton(bool Enable)
        {
            BulkStopButton.Enabled = Enable;
            if (Enable)
            {
                // Coral marks an enabled Stop button and Gray a disabled one.
                BulkStopButton.BackColor = Color.Coral;
            }
            else
            {
                BulkStopButton.BackColor = Color.Gray;
            }
        }
        private void BulkProgramming_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is not cancelled. The flag is only for a caller that may still be looping.
            isClosed = true;
        }

        //**********************************************************
        // Form Event Handlers
        //**********************************************************
        private void BulkStartButton_Click(object sender, EventArgs e)
        {
            // Start only raises the run flag and clears the user-stop flag; button states are left
            // unchanged.
            bRunBulkProgramming = true;
            ProgrammingStoppedByUser = false;
            Application.DoEvents();
        }

        private void BulkStopButton_Click(object sender, EventArgs e)
        {
            // Stop clears the run flag, shows the waiting message, disables both buttons and
            // records that the user stopped the run.
            bRunBulkProgramming = false;
            bpStopMessage.Visible = true;
            EnableBulkStopButton(false);
            EnableBulkStartButton(false);
            ProgrammingStoppedByUser = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Locks the program check box so the user cannot change it.
        /// </summary>
        /// <param name="CurrentUnitIndx">The index of the ongoing programming unit.</param>
        public void MakeProgramCheckboxReadOnly(int CurrentUnitIndx)
        {
            // The box stays checked, so the row is still seen by GetNextUnitIndex, GetUnitCount
            // and CheckFailures.
            dgvBulkItems.Rows[CurrentUnitIndx].Cells["PgmCol"].ReadOnly = true;
        }

        /// <summary>
        /// Locks the program check box to prevent programming for a unit.
        /// </summary>
        /// <param name="CurrentUnitIndx">The index of the ongoing programming unit.</param>
        public void MakeUnitUnprogrammable(int CurrentUnitIndx)
        {
            // Unchecking removes the row from GetNextUnitIndex, GetUnitCount and CheckFailures,
            // while the cError MAC colour still shows the failure.
            dgvBulkItems.Rows[CurrentUnitIndx].Cells["PgmCol"].Value = false;        //uncheck
            dgvBulkItems.Rows[CurrentUnitIndx].Cells["PgmCol"].ReadOnly = true;     //lock
            dgvBulkItems.Rows[CurrentUnitIndx].Cells["MacCol"].Style.BackColor = cError;    //color
        }
    }
}
