using System;
using System.Text;
using System.Windows.Forms;

namespace AMP1_8_M
{
    /// <summary>
    /// Small helpers shared by the settings structures and the forms.
    /// </summary>
    public static class cUtils
    {
        /// <summary>
        /// True when both arrays are null, or have the same length and equal elements.
        /// </summary>
        public static bool ArraysAreEqual<T>(T[] First, T[] Second)
        {
            if (First == null || Second == null)
            {
                return First == Second;
            }
            if (First.Length != Second.Length)
            {
                return false;
            }
            for (int i = 0; i < First.Length; i++)
            {
                if (!First[i].Equals(Second[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Makes Target a new array holding the elements of Source (null stays null).
        /// </summary>
        public static void CopyArray<T>(out T[] Target, T[] Source)
        {
            Target = (Source == null) ? null : (T[])Source.Clone();
        }

        /// <summary>
        /// Returns a char array of exactly NumChars characters: the start of Text, then NUL
        /// characters, so that the last character always ends the C string.
        /// </summary>
        public static char[] CopyStringToCString(string Text, int NumChars)
        {
            char[] RetVal = new char[NumChars];
            int Count = Math.Min((Text ?? "").Length, NumChars - 1);
            for (int i = 0; i < Count; i++)
            {
                RetVal[i] = Text[i];
            }
            return RetVal;
        }

        /// <summary>
        /// Writes the ASCII bytes of Text into Target from StartIndex on, at most MaxChars of them.
        /// The bytes after the text are left as they are.
        /// </summary>
        public static void CopyStringIntoByteArray(byte[] Target, string Text, int StartIndex, int MaxChars)
        {
            byte[] TextBytes = Encoding.ASCII.GetBytes(Text ?? "");
            int Count = Math.Min(Math.Min(TextBytes.Length, MaxChars), Target.Length - StartIndex);
            Array.Copy(TextBytes, 0, Target, StartIndex, Count);
        }

        public static void ShowSdiInvalidDataMessage()
        {
            MessageBox.Show("One or more SDI input names are not valid.  Please correct them before continuing.",
                "Invalid SDI Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Asks whether settings from an older version, which hold the unit settings only, are to be loaded.
        /// </summary>
        public static DialogResult ShowOldSettingsMessage()
        {
            return MessageBox.Show("These settings were saved by an older version and hold the unit settings only; the presets are not changed.  Press OK to load them, or Cancel to leave the current settings.",
                "Old Settings Format", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
