/*
 * Mirrors the main-screen settings block as the unit stores it, using fixed-size arrays so the
 * struct can be marshalled. Equals and DeepCopy handle only PhaseLedsDisplayed, SpeakerIconAssigns
 * and PairName. Two blocks that differ only in Reserved therefore compare equal, and DeepCopy
 * leaves the target's Reserved as it was. GetHashCode uses only the LED byte, which equal
 * instances always share.
 */
using System.Runtime.InteropServices;

namespace AMP1_8_M
{
    /// <summary>
    /// Main screen settings as stored in the unit.
    /// </summary>
    public struct tsMainScreenData
    {
        public byte PhaseLedsDisplayed;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SpeakerIconAssigns;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] PairName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
        public byte[] Reserved;

        /// <summary>
        /// Compares the used fields; the reserved bytes are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool Same = true;
            // A null argument or a boxed value of another type is never equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            tsMainScreenData Other = (tsMainScreenData)obj;
            // Every field is compared even after a mismatch, and the results are combined with &=.
            Same &= PhaseLedsDisplayed == Other.PhaseLedsDisplayed;
            Same &= cUtils.ArraysAreEqual<byte>(SpeakerIconAssigns, Other.SpeakerIconAssigns);
            Same &= cUtils.ArraysAreEqual<byte>(PairName, Other.PairName);
            return Same;
        }

        /// <summary>
        /// Copies the used fields from another instance.
        /// </summary>
        public void DeepCopy(ref tsMainScreenData Other)
        {
            PhaseLedsDisplayed = Other.PhaseLedsDisplayed;
            cUtils.CopyArray<byte>(out SpeakerIconAssigns, Other.SpeakerIconAssigns);
            cUtils.CopyArray<byte>(out PairName, Other.PairName);
        }

        public override int GetHashCode()
        {
            return PhaseLedsDisplayed.GetHashCode();
        }
    }
}
