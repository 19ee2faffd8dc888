using System.Windows.Forms;
using System.Drawing;


namespace AMP1_8_M
{
	namespace Controls
	{
		/// <summary>
		/// Checks TextBox text against a set of forbidden characters. Failing boxes are coloured
		/// LightPink and passing ones White.
		/// </summary>
		public class InputValidation
		{
			/// <summary>
			/// Validates all of the characters in a string deleared a TextBox as valid also to be
			/// that of a valid NetBIOS name.
			/// </summary>
			/// <param name="tb">The string to be validated is the .text population of a TextBox</param>
			/// <returns></returns>
			public bool UnitNameValidate(TextBox tb)
			{
				return txtChangeValidate(tb, invalidNetBIOS);
			}

			/// <summary>
			/// Validates the string in a TextBox is also a valid filename.
			/// </summary>
			/// <param name="tb"></param>
			/// <returns></returns>
			public bool FileNameValidate(TextBox tb)
			{
				bool fReturn = txtChangeValidate(tb, this.invalidFileName);
				// An empty name passes the character check, so it is rejected here on its own.
				if (0 == tb.Text.Length)
				{
					fReturn = false;
					tb.BackColor = Color.LightPink;
				}
				return fReturn;
			}

			public bool PairLabelValidate(TextBox tb)
			{
				return txtChangeValidate(tb, invalidGraphicsFPGA);
			}

			private bool txtChangeValidate(TextBox tb, char[] invalids)
			{
				// Stops at the first forbidden character found. Order has no effect on the result.
				for (int i = 0; i < invalids.Length; i++)
				{
					if (tb.Text.IndexOf(invalids[i]) > -1)
					{
						// The colour is the only feedback given to the user. The caller decides
						// what to do with the returned false.
						tb.BackColor = Color.LightPink;						// Change back color of textbox
						return false;										// To notify user, and commit exit
					}
				}
				tb.BackColor = Color.White;									//  If all passes, return back to normal
				return true;	
			}

			/// <summary>
			/// Invalid characters in a NetBIOS unit name.
			/// </summary>
			private char[] invalidNetBIOS = new char[] { (char)0x21, (char)0x5C, (char)0x2F, 
														 (char)0x3A, (char)0x2A, (char)0x3F,
														 (char)0x22, (char)0x3B, (char)0x7C, 
														 (char)0x2B, (char)0x3C, (char)0x3E };

			/// <summary>
			/// Invalid characters in the Graphics FPGA pair label.
			/// </summary>
			private char[] invalidGraphicsFPGA = new char[] { (char)0x7E, (char)0x21, (char)0x40, 
															  (char)0x23, (char)0x24, (char)0x25,
															  (char)0x5E, (char)0x2B, (char)0x60, 
															  (char)0x7B, (char)0x7D, (char)0x7C,
															  (char)0x3A, (char)0x3B, (char)0x22, 
															  (char)0x27, (char)0x2C, (char)0x3D, 
															  (char)0x3F, (char)0x2A };

			/// <summary>
			/// Invalid characters in a filename.
			/// </summary>
			private char[] invalidFileName = new char[] { (char)0x7E, (char)0x21, (char)0x5C, 
														  (char)0x2F, (char)0x3A, (char)0x2A,
														  (char)0x3F, (char)0x22, (char)0x3B, 
														  (char)0x7C, (char)0x2B, (char)0x3C,
														  (char)0x3E, (char)0x40, (char)0x23, 
														  (char)0x24, (char)0x25, (char)0x5E, (char)0x60,
														  (char)0x7B, (char)0x7D, (char)0x27, (char)0x2C, (char)0x3D };
		}
	}
}
