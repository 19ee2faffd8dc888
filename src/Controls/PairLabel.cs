/*
 * Holds a two-line channel label as two text boxes, each capped at 7 characters. Every
 * programmatic set, text change and focus loss runs IV.PairLabelValidate on the affected box and
 * stores the result in that line's flag. isTextValid combines the two flags. Both flags start
 * false, so the control reports invalid until each line has been set or edited at least once.
 */
using System;
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    /// <summary>
    /// Displayed channel label data consists of two text lines. This custom control contains
    /// the data and manages how the control and character limits how users provide input.
    /// </summary>
    public partial class PairLabel : UserControl
    {
        /// <summary>
        /// InputValidation object to validate the control.
        /// </summary>
        InputValidation IV = new InputValidation();

        /// <summary>
        /// Control validation flag for line 1.
        /// </summary>
        bool _isText1Valid;

        /// <summary>
        /// Control validation flag for line 2.
        /// </summary>
        bool _isText2Valid;

        /// <summary>
        /// Initializer
        /// </summary>
        public PairLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Interface for Line 1 text.
        /// </summary>
        public string InputText1
        {
            get
            {
                return txtInput1Label.Text;
            }
            set
            {
                txtInput1Label.Text = value;
                // Validating here keeps the flag current even when the new text equals the old
                // one, because in that case TextChanged does not fire.
                _isText1Valid = IV.PairLabelValidate(txtInput1Label);
            }
        }

        /// <summary>
        /// Interface for Line 2 text.
        /// </summary>
        public string InputText2
        {
            get
            {
                return txtInput2Label.Text;
            }
            set
            {
                txtInput2Label.Text = value;
                _isText2Valid = IV.PairLabelValidate(txtInput2Label);
            }
        }

        /// <summary>
        /// Interface for control validity.
        /// </summary>
        public bool isTextValid
        {
            get
            {
                // The control is valid only when both lines passed their last validation.
                return _isText1Valid & _isText2Valid;
            }
        }

        private void PairLabel_Load(object sender, EventArgs e)
        {
            // Create the ToolTip for both text boxes.
            components = new System.ComponentModel.Container();
            // The tooltip is owned by the components container, so the designer's Dispose releases
            // it with the control.
            ToolTip toolTip1 = new ToolTip(components);
            toolTip1.SetToolTip(this.txtInput1Label, "Channel name: 7 characters max. \r\n in each of 2 lines.");
            toolTip1.SetToolTip(this.txtInput2Label, "Channel name: 7 characters max. \r\n in each of 2 lines.");
        }

        /// <summary>
        /// Checks Text1 data entry.
        /// </summary>
        private void txtInput1Label_Leave(object sender, EventArgs e)
        {
            // The sender cast holds because this handler is wired only to txtInput1Label.
            _isText1Valid = IV.PairLabelValidate((TextBox)sender);
        }

        /// <summary>
        /// Checks Text2 data entry.
        /// </summary>
        private void txtInput2Label_Leave(object sender, EventArgs e)
        {
            // Wired only to txtInput2Label, so the cast holds.
            _isText2Valid = IV.PairLabelValidate((TextBox)sender);
        }

        /// <summary>
        /// Checks Text1 data entry.
        /// </summary>
        private void txtInput1Label_TextChanged(object sender, EventArgs e)
        {
            // Re-validates on every keystroke, so isTextValid can be read at any time without
            // waiting for focus to leave the box.
            _isText1Valid = IV.PairLabelValidate((TextBox)sender);
        }

        /// <summary>
        /// Checks Text2 data entry.
        /// </summary>
        private void txtInput2Label_TextChanged(object sender, EventArgs e)
        {
            _isText2Valid = IV.PairLabelValidate((TextBox)sender);
        }

        /// <summary>
        /// Selects the textbox contents for easy overwriting.
        /// </summary>
        private void txtInputLabel_Enter(object sender, EventArgs e)
        {
            TextBox TheTextBox = (TextBox)sender;
            // Selecting all lets a new entry replace the whole old label.
            TheTextBox.SelectAll();
        }

        /// <summary>
        /// Selects the textbox contents for easy overwriting.
        /// </summary>
        private void txtInputLabel_MouseClick(object sender, MouseEventArgs e)
        {
            TextBox TheTextBox = (TextBox)sender;
            // A mouse click places the caret after Enter has run, so the selection is repeated
            // here to keep whole-text overwrite working when the user clicks into the box.
            TheTextBox.SelectAll();
        }
    }
}
