/*
 * Shows sixteen channel output selections and eight editable pair names, and converts them to and
 * from the packed byte arrays held in a tsMainScreenData. loadChannelBar stores the data object,
 * unpacks two bits per channel from SpeakerIconAssigns into the DualInput controls, and reads each
 * pair's two names from PairName. SpeakerOutput and PairNames go the other way, packing the
 * current control values into a 4-byte array and a 128-byte array. The channel and label
 * properties pass straight through to the designer controls, so every read and write goes directly
 * to the UI. getPairName reads the stored data object, so data must be set before it is called,
 * and loadChannelBar sets it first.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace AMP1_8_M
{
    public partial class SDI16ChannelBar : UserControl
    {
        public SDI16ChannelBar()
        {
            // Creates the child controls. Every property below dereferences them, so none of them
            // may be used before this call.
            InitializeComponent();
        }

        /*
         * Properties
         */
        #region Properties

        public byte Channel1Output
        {
            // Channels map two to each DualInput, in order: A holds channels 1 and 2, B holds 3
            // and 4, and so on through H with 15 and 16. The odd channel is ChannelOneOutput and
            // the even one is ChannelTwoOutput. loadChannelBar writes the 0 to 3 codes produced by
            // TwoBitsToSpeakAssignment.
            get
            {
                return DualInputA.ChannelOneOutput;
            }
            set
            {
                DualInputA.ChannelOneOutput = value;
            }
        }

        public byte Channel2Output
        {
            get
            {
                return DualInputA.ChannelTwoOutput;
            }
            set
            {
                DualInputA.ChannelTwoOutput = value;
            }
        }

        public byte Channel3Output
        {
            get
            {
                return DualInputB.ChannelOneOutput;
            }
            set
            {
                DualInputB.ChannelOneOutput = value;
            }
        }

        public byte Channel4Output
        {
            get
            {
                return DualInputB.ChannelTwoOutput;
            }
            set
            {
                DualInputB.ChannelTwoOutput = value;
            }
        }

        public byte Channel5Output
        {
            get
            {
                return DualInputC.ChannelOneOutput;
            }
            set
            {
                DualInputC.ChannelOneOutput = value;
            }
        }

        public byte Channel6Output
        {
            get
            {
                return DualInputC.ChannelTwoOutput;
            }
            set
            {
                DualInputC.ChannelTwoOutput = value;
            }
        }

        public byte Channel7Output
        {
            get
            {
                return DualInputD.ChannelOneOutput;
            }
            set
            {
                DualInputD.ChannelOneOutput = value;
            }
        }

        public byte Channel8Output
        {
            get
            {
                return DualInputD.ChannelTwoOutput;
            }
            set
            {
                DualInputD.ChannelTwoOutput = value;
            }
        }

        public byte Channel9Output
        {
            get
            {
                return DualInputE.ChannelOneOutput;
            }
            set
            {
                DualInputE.ChannelOneOutput = value;
            }
        }

        public byte Channel10Output
        {
            get
            {
                return DualInputE.ChannelTwoOutput;
            }
            set
            {
                DualInputE.ChannelTwoOutput = value;
            }
        }

        public byte Channel11Output
        {
            get
            {
                return DualInputF.ChannelOneOutput;
            }
            set
            {
                DualInputF.ChannelOneOutput = value;
            }
        }

        public byte Channel12Output
        {
            get
            {
                return DualInputF.ChannelTwoOutput;
            }
            set
            {
                DualInputF.ChannelTwoOutput = value;
            }
        }

        public byte Channel13Output
        {
            get
            {
                return DualInputG.ChannelOneOutput;
            }
            set
            {
                DualInputG.ChannelOneOutput = value;
            }
        }

        public byte Channel14Output
        {
            get
            {
                return DualInputG.ChannelTwoOutput;
            }
            set
            {
                DualInputG.ChannelTwoOutput = value;
            }
        }

        public byte Channel15Output
        {
            get
            {
                return DualInputH.ChannelOneOutput;
            }
            set
            {
                DualInputH.ChannelOneOutput = value;
            }
        }

        public byte Channel16Output
        {
            get
            {
                return DualInputH.ChannelTwoOutput;
            }
            set
            {
                DualInputH.ChannelTwoOutput = value;
            }
        }

        public string Channel1_2LabelTop
        {
            // pairLabelK holds the name for channels 2K-1 and 2K. Top is InputText1 and Bottom is
            // InputText2, matching the first and second 8-byte halves of that pair's 16-byte block
            // in PairName.
            get
            {
                return pairLabel1.InputText1;
            }
            set
            {
                pairLabel1.InputText1 = value;
            }
        }

        public string Channel1_2LabelBottom
        {
            get
            {
                return pairLabel1.InputText2;
            }
            set
            {
                pairLabel1.InputText2 = value;
            }
        }

        public string Channel3_4LabelTop
        {
            get
            {
                return pairLabel2.InputText1;
            }
            set
            {
                pairLabel2.InputText1 = value;
            }
        }

        public string Channel3_4LabelBottom
        {
            get
            {
                return pairLabel2.InputText2;
            }
            set
            {
                pairLabel2.InputText2 = value;
            }
        }

        public string Channel5_6LabelTop
        {
            get
            {
                return pairLabel3.InputText1;
            }
            set
            {
                pairLabel3.InputText1 = value;
            }
        }

        public string Channel5_6LabelBottom
        {
            get
            {
                return pairLabel3.InputText2;
            }
            set
            {
                pairLabel3.InputText2 = value;
            }
        }

        public string Channel7_8LabelTop
        {
            get
            {
                return pairLabel4.InputText1;
            }
            set
            {
                pairLabel4.InputText1 = value;
            }
        }

        public string Channel7_8LabelBottom
        {
            get
            {
                return pairLabel4.InputText2;
            }
            set
            {
                pairLabel4.InputText2 = value;
            }
        }

        public string Channel9_10LabelTop
        {
            get
            {
                return pairLabel5.InputText1;
            }
            set
            {
                pairLabel5.InputText1 = value;
            }
        }

        public string Channel9_10LabelBottom
        {
            get
            {
                return pairLabel5.InputText2;
            }
            set
            {
                pairLabel5.InputText2 = value;
            }
        }

        public string Channel11_12LabelTop
        {
            get
            {
                return pairLabel6.InputText1;
            }
            set
            {
                pairLabel6.InputText1 = value;
            }
        }

        public string Channel11_12LabelBottom
        {
            get
            {
                return pairLabel6.InputText2;
            }
            set
            {
                pairLabel6.InputText2 = value;
            }
        }

        public string Channel13_14LabelTop
        {
            get
            {
                return pairLabel7.InputText1;
            }
            set
            {
                pairLabel7.InputText1 = value;
            }
        }

        public string Channel13_14LabelBottom
        {
            get
            {
                return pairLabel7.InputText2;
            }
            set
            {
                pairLabel7.InputText2 = value;
            }
        }

        public string Channel15_16LabelTop
        {
            get
            {
                // Only the pair 8 getters trim, so the designer default " 8 " reads back as "8".
                // As a result, PairNames writes trimmed text for pair 8 but untrimmed text for the
                // other pairs.
                return pairLabel8.InputText1.Trim();
            }
            set
            {
                pairLabel8.InputText1 = value;
            }
        }

        public string Channel15_16LabelBottom
        {
            get
            {
                return pairLabel8.InputText2.Trim();
            }
            set
            {
                pairLabel8.InputText2 = value;
            }
        }

        public bool hasValidLabels
        {
            get
            {
                // The non-short-circuit & evaluates isTextValid on all eight labels, even after
                // one of them returns false.
                return pairLabel1.isTextValid & pairLabel2.isTextValid & pairLabel3.isTextValid & pairLabel4.isTextValid & pairLabel5.isTextValid & pairLabel6.isTextValid & pairLabel7.isTextValid & pairLabel8.isTextValid;
            }
        }
        /// <summary>
        /// Set by loadChannelBar and read by getPairName, which takes its PairName bytes from here.
        /// </summary>
        public tsMainScreenData data;
        #endregion

        public void loadChannelBar(tsMainScreenData MainScreenData)
        {
            // Must be assigned before the getPairName calls below, because getPairName reads data
            // rather than the parameter.
            data = MainScreenData;
            string[] pair;
            // When built from bytes, bit 0 is the least significant bit of the first byte. Channel
            // n therefore reads bits 2n-2 (low) and 2n-1 (high), which is the same layout fromBits
            // writes. Indexing up to bit 31 needs at least 32 bits; a shorter BitArray throws
            // ArgumentOutOfRangeException.
            BitArray bits = new BitArray(MainScreenData.SpeakerIconAssigns);

            
            // Example: a first byte of 0x39 (binary 00111001) gives bits 0,1 = 1,0 for channel 1 =
            // 1; bits 2,3 = 0,1 for channel 2 = 2; bits 4,5 = 1,1 for channel 3 = 3; and bits 6,7
            // = 0,0 for channel 4 = 0.
            Channel1Output = TwoBitsToSpeakAssignment(bits[0],bits[1]);
            Channel2Output = TwoBitsToSpeakAssignment(bits[2],bits[3]);
            // Either entry can be null when that half of the block holds only zero bytes, and it
            // is passed to the label unchanged.
            pair = getPairName(1);
            Channel1_2LabelTop = pair[0];
            Channel1_2LabelBottom = pair[1];

            Channel3Output = TwoBitsToSpeakAssignment(bits[4],bits[5]);
            Channel4Output = TwoBitsToSpeakAssignment(bits[6],bits[7]);
            pair = getPairName(2);
            Channel3_4LabelTop = pair[0];
            Channel3_4LabelBottom = pair[1];

            Channel5Output = TwoBitsToSpeakAssignment(bits[8],bits[9]);
            Channel6Output = TwoBitsToSpeakAssignment(bits[10],bits[11]);
            pair = getPairName(3);
            Channel5_6LabelTop = pair[0];
            Channel5_6LabelBottom = pair[1];

            Channel7Output = TwoBitsToSpeakAssignment(bits[12],bits[13]);
            Channel8Output = TwoBitsToSpeakAssignment(bits[14],bits[15]);
            pair = getPairName(4);
            Channel7_8LabelTop = pair[0];
            Channel7_8LabelBottom = pair[1];

            Channel9Output = TwoBitsToSpeakAssignment(bits[16],bits[17]);
            Channel10Output = TwoBitsToSpeakAssignment(bits[18],bits[19]);
            pair = getPairName(5);
            Channel9_10LabelTop = pair[0];
            Channel9_10LabelBottom = pair[1];

            Channel11Output = TwoBitsToSpeakAssignment(bits[20],bits[21]);
            Channel12Output = TwoBitsToSpeakAssignment(bits[22],bits[23]);
            pair = getPairName(6);
            Channel11_12LabelTop = pair[0];
            Channel11_12LabelBottom = pair[1];

            Channel13Output = TwoBitsToSpeakAssignment(bits[24],bits[25]);
            Channel14Output = TwoBitsToSpeakAssignment(bits[26],bits[27]);
            pair = getPairName(7);
            Channel13_14LabelTop = pair[0];
            Channel13_14LabelBottom = pair[1];

            Channel15Output = TwoBitsToSpeakAssignment(bits[28],bits[29]);
            Channel16Output = TwoBitsToSpeakAssignment(bits[30],bits[31]);
            pair = getPairName(8);
            Channel15_16LabelTop = pair[0];
            Channel15_16LabelBottom = pair[1];
        }

        public byte[] SpeakerOutput()
        {
            byte[] speakerAssigns;

            // Each byte packs four channels at two bits apiece, with the lowest-numbered channel
            // in the lowest bits. This makes the array the inverse of the unpacking in
            // loadChannelBar.
            speakerAssigns = new byte[4];

            speakerAssigns[0] = fromBits(Channel1Output, Channel2Output, Channel3Output, Channel4Output);
            speakerAssigns[1] = fromBits(Channel5Output, Channel6Output, Channel7Output, Channel8Output);
            speakerAssigns[2] = fromBits(Channel9Output, Channel10Output, Channel11Output, Channel12Output);
            speakerAssigns[3] = fromBits(Channel13Output, Channel14Output, Channel15Output, Channel16Output);

            return speakerAssigns;
        }

        public byte fromBits(byte sp1, byte sp2, byte sp3, byte sp4)
        {
            // Example: channels 1, 2, 3, 0 give 1 | 8 | 48 | 0 = 57 (0x39), which unpacks back to
            // the same values. A value above 3 spills into the next channel's bits, and a total
            // above 255 (sp4 = 4 alone gives 256) makes Convert.ToByte throw OverflowException.
            return Convert.ToByte(sp1 | (sp2 << 2) | (sp3 << 4) | (sp4 << 6));
        }

        public byte[] PairNames()
        {
            byte[] pairs;
            // 128 bytes = 8 pairs × 16 bytes. The new array starts all zero, and setPairName
            // relies on this for top-half positions it does not write.
            pairs = new byte[128];
            pairs = setPairName(pairs, 1, Channel1_2LabelTop, Channel1_2LabelBottom);
            pairs = setPairName(pairs, 2, Channel3_4LabelTop, Channel3_4LabelBottom);
            pairs = setPairName(pairs, 3, Channel5_6LabelTop, Channel5_6LabelBottom);
            pairs = setPairName(pairs, 4, Channel7_8LabelTop, Channel7_8LabelBottom);
            pairs = setPairName(pairs, 5, Channel9_10LabelTop, Channel9_10LabelBottom);
            pairs = setPairName(pairs, 6, Channel11_12LabelTop, Channel11_12LabelBottom);
            pairs = setPairName(pairs, 7, Channel13_14LabelTop, Channel13_14LabelBottom);
            pairs = setPairName(pairs, 8, Channel15_16LabelTop, Channel15_16LabelBottom);
            return pairs;
        }
        private byte[] setPairName(byte[] pairs , int pairNum, string textTop, string textBottom)
        {
            int p = 0;
            // For pairNum 1 the formula would also give 0, and any pairNum below 1 lands on offset
            // 0 as well. Pair 8 starts at 112, so its block ends at byte 127.
            if (pairNum > 1)
            {
                p=16*(pairNum-1);
            }
            char[] chTop = null;
            char[] chBottom = null;

            if (textTop != null)
            {
                chTop = textTop.ToCharArray();
            }
            if (textBottom != null)
            {
                chBottom = textBottom.ToCharArray();
            }
            // Each half holds at most 8 characters, so longer text is cut off. A shorter bottom
            // half is zero-filled, but top positions past the text keep whatever the array already
            // held.
            for (int j = 0; j < 8; j++)
            {
                if (chTop != null && chTop.Length > j)
                {
                    // Convert.ToByte on a char whose code is above 255 throws OverflowException,
                    // so such characters cannot be stored.
                    pairs[p+j] = Convert.ToByte(chTop[j]);
                }
                if (chBottom != null && chBottom.Length > j)
                {
                    pairs[p + 8 + j] = Convert.ToByte(chBottom[j]);
                }
                else
                {
                    pairs[p + 8 + j] = 0;
                }
            }
            return pairs;
        }

        public string[] getPairName(int pair)
        {
            // Entries start null. Appending to a null string with += treats it as empty, so the
            // first character produces a one-character string, and a half with no non-zero bytes
            // stays null.
            string[] names = new string[2];
            // Requires data to be set, and PairName must hold at least 16 × pair bytes or the
            // indexing below throws.
            byte[] pairs = data.PairName;
            int p = 0;
            if (pair > 1)
            {
                p = 16 * (pair - 1);
            }

            for (int j = 0; j < 16; j++)
            {
                // Zero bytes are skipped rather than treated as a terminator, so non-zero bytes
                // after a zero are still appended.
                if (pairs[p+j] > 0)
                {
                    // Offsets 0 to 7 of the block form the top name and 8 to 15 the bottom name,
                    // mirroring setPairName. For example, pair 3 reads bytes 32 to 39 and 40 to
                    // 47.
                    if (j < 8)
                    {
                        names[0] += (Convert.ToChar(pairs[p+j]).ToString());
                    }
                    else
                    {
                        names[1] += (Convert.ToChar(pairs[p+j]).ToString());
                    }
                }
            }
            return names;
        }

        #region Speaker Routing

        /// <summary>
        /// a is the low bit and b the high bit, so the result equals a + 2·b. For example,
        /// false/true gives 2, matching how fromBits places the value at shift 0 within each 2-bit
        /// field.
        /// </summary>
        public byte TwoBitsToSpeakAssignment(bool a, bool b)
        {
            if ((a == true) && (b== false))
            {
                return 1;
            }
            else if((a == false)  && (b == true))
            {
                return 2;
            }
            else if ((a == true) && (b == true))
            {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// The inverse of TwoBitsToSpeakAssignment. Any value other than 1, 2 or 3 yields two false
        /// bits, the same as 0.
        /// </summary>
        public bool[] SpeakAssignmentToTwoBits(byte value)
        {
            bool[] b;
            b = new bool[2];

            switch (value)
            {
                case 1:
                    b[0] = true;
                    b[1] = false;
                    break;

                case 2:
                    b[0] = false;
                    b[1] = true;
                    break;

                case 3:
                    b[0] = true;
                    b[1] = true;
                    break;
                default:
                    b[0] = false;
                    b[1] = false;
                    break;

            }
            return b;
        }

        #endregion
    }
}
