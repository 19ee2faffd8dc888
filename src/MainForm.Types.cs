/*
 * Declares MainForm's nested delegate signatures for the USB drive list and units view operations,
 * the shared indicator colors, the unit mode enum, and the column indices of the units view.
 */
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using AMP1_8_M.Controls;
using Microsoft.Win32;

namespace AMP1_8_M
{
    public partial class MainForm : Form
    {
        private delegate void AddUSB_DriveItemDelegate(object item);

        private delegate void ClearUSB_DriveItemsDelegate();

        private delegate void DefaultUSB_DriveItemDelegate();

        /// <summary>
        /// Bright red used for an active indicator; IndicatorOff is the dark brown counterpart.
        /// </summary>
        public static Color IndicatorOn = Color.FromArgb(255, 30, 30);

        public static Color IndicatorOff = Color.FromArgb(153, 51, 0);

        private delegate void SetSelectedUnitDelegate(string mac);

        private delegate string USB_DriveSelectedValueDelegate();

        private delegate void UnitsViewRefreshDelegate();

        /// <summary>
        /// Backed by a byte, with values 0 to 3 in declaration order, so reordering or inserting
        /// members changes their numeric values.
        /// </summary>
        public enum teUnitMode : byte
        {
            UNIT_MODE_BOOTLOAD,
            UNIT_MODE_OPERATE,
            UNIT_MODE_INSTALL_BOOTLOADER,
            UNIT_MODE_ERROR
        };

        /// <summary>
        /// Column indices of UnitsView.
        /// </summary>
        private enum ColAddresses
        {
            /// <summary>
            /// These values must match the column positions of UnitsView, so moving a column means
            /// updating this enum.
            /// </summary>
            IP = 0,
            UnitName = 1,
            MAC = 2
        };
    }
}
