using System;
using System.Runtime.InteropServices;

namespace AMP1_8_M
{
    /// <summary>
    /// SDI input related settings as stored in the unit.
    /// </summary>
    public struct tsSdiInputRelatedData
    {
        /// <summary>
        /// The nested block is laid out inline ahead of TrimLevel when the struct is marshalled.
        /// </summary>
        public tsMainScreenData MainScreenData;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.NumChannels)]
        public sbyte[] TrimLevel;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Reserved;

        /// <summary>
        /// Compares the used fields; the reserved bytes are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Compares TrimLevel first and checks the nested main-screen block only if the trims
            // match. Reserved is ignored, as in the nested struct.
            bool Same = true;
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            tsSdiInputRelatedData Other = (tsSdiInputRelatedData)obj;
            Same &= cUtils.ArraysAreEqual<sbyte>(TrimLevel, Other.TrimLevel);
            if (Same)
            {
                Same = MainScreenData.Equals(Other.MainScreenData);
            }
            return Same;
        }

        /// <summary>
        /// Copies the used fields from another instance.
        /// </summary>
        public void DeepCopy(ref tsSdiInputRelatedData Other)
        {
            // Copies the nested block and then the trims; Reserved is not touched.
            MainScreenData.DeepCopy(ref Other.MainScreenData);
            cUtils.CopyArray<sbyte>(out TrimLevel, Other.TrimLevel);
        }

        public override int GetHashCode()
        {
            // Delegates to the nested block's hash, so equal instances always hash alike.
            return MainScreenData.GetHashCode();
        }
    }
}
