/*
 * Edits one tsMeterInfo record of level-meter settings through a WinForms panel: the meter scale,
 * the float and bar ballistics, the dB reference, the two colour boundaries and the colours of the
 * three meter bands. The constructor fills a typed dataset from an embedded XML resource, and
 * LoadControlValues builds 89 segment rows and all selection lists. LoadDefaultScale then applies
 * the AES defaults. The change handlers write their results straight into the record, and several
 * of them move another control's selection, so the skip and isUpdate flags turn validation off
 * while code, not the user, moves a selection. LoadLevelMeters pushes a stored record back into
 * the controls.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AMP1_8_M.Class;

#endregion

namespace AMP1_8_M.Controls
{
    public class LevelMeters : UserControl
    {
        #region Private Constants

        private const byte RED_INDX = 23;
        private const byte YELLOW_INDX = 19;
        private const byte GREEN_INDX = 13;

        #endregion

        #region Private Variables

        /// <summary>
        /// The settings record that the handlers and setters write into; it is exposed through data
        /// and replaced by LoadLevelMeters.
        /// </summary>
        private tsMeterInfo _tsMeterInfo;
        /// <summary>
        /// Set only while UpdateTopMidLimit or UpdateBottomMidLimit moves a boundary list, so that
        /// list's handler stores the value without ordering or range checks.
        /// </summary>
        private bool isUpdateTopmostMidLimit;
        private bool isUpdateBottomMidLimit;
        /// <summary>
        /// While true, the float and bar handlers store their own index but don't adjust the other
        /// list.
        /// </summary>
        private bool skipFloatBarValidation;
        /// <summary>
        /// While true, a scale change doesn't reload that scale's defaults, so code that selects a
        /// scale doesn't recurse into LoadDefaultScale.
        /// </summary>
        private bool skipScaleValidation;
        /// <summary>
        /// Set when a boundary handler moves its own list to correct it, so the re-entered handler
        /// call stores the corrected value without checking again, then clears the flag.
        /// </summary>
        private bool isTopMidCorrected;
        private bool isBottomMidCorrected;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private ComboBox selMeterScale;
        private ComboBox selMeterFloat;
        private ComboBox selMeterBar;
        private Label label1;
        private Label label2;
        private Label label3;
        private GroupBox groupBox1;
        private Button btnDefault;
        private Panel pnlMeterTop;
        private Panel pnlMeterBottom;
        private Panel pnlMeterMiddle;
        private DomainUpDown udMeterTop;
        private DomainUpDown udMeterMiddle;
        private DomainUpDown udMeterBottom;
        private DomainUpDown upMeterReference;
        private Label label4;
        private Label label5;
        private AMP1_8_M.Class.LevelMeters dsLM;
        protected DomainUpDown udTopMidLimit;
        protected DomainUpDown udBotMidLimit;

        #endregion

        #region Constructors

        public LevelMeters()
        {
            InitializeComponent();

            // Each band list starts with the designer colour of its panel, so the two agree before
            // any handler repaints them.
            udMeterBottom.BackColor = pnlMeterBottom.BackColor;
            udMeterMiddle.BackColor = pnlMeterMiddle.BackColor;
            udMeterTop.BackColor = pnlMeterTop.BackColor;

            // Replaces the designer-created dataset with one read from the MeterData.xml resource;
            // the defaults, ballistic and colour tables come from it.
            dsLM = new AMP1_8_M.Class.LevelMeters();
            Assembly assem = Assembly.GetExecutingAssembly();
            System.IO.Stream stream = assem.GetManifestResourceStream("AMP1_8_M.Data.MeterData.xml");
            dsLM.ReadXml(stream);
            stream.Dispose();

            // LoadControlValues must run first, because LoadDefaultScale looks up segment rows and
            // selects list items that only it adds.
            LoadControlValues();
            LoadDefaultScale("AES");
        }

        #endregion

        #region Calculated Properties

        /// <summary>
        /// Upper bound for both colour boundaries, read from the defaults row of the scale shown in
        /// selMeterScale, and 0 when the defaults table is empty. Each read repeats the lookup.
        /// </summary>
        private int Max_TopMidLimit
        {
            get
            {
                if (dsLM.MeterDefault.Count > 0)
                {
                    AMP1_8_M.Class.LevelMeters.MeterDefaultRow meterDefault = dsLM.MeterDefault
                                                                   .FindByScale((string)
                                                                                selMeterScale.Items[
                                                                                    selMeterScale.SelectedIndex]);
                    return meterDefault.TopMidSeg;
                }
                return 0;
            }
        }

        /// <summary>
        /// Lower bound for both boundaries, from the same row; the fallback -72 is the lowest
        /// segment value.
        /// </summary>
        private int Min_BotMidLimit
        {
            get
            {
                if (dsLM.MeterDefault.Count > 0)
                {
                    AMP1_8_M.Class.LevelMeters.MeterDefaultRow meterDefault = dsLM.MeterDefault
                                                                   .FindByScale((string)
                                                                                selMeterScale.Items[
                                                                                    selMeterScale.SelectedIndex]);
                    return meterDefault.BotMidSeg;
                }
                return -72;
            }
        }

        /// <summary>
        /// Highest allowed reference from the selected scale's defaults row, and 0 without
        /// defaults.
        /// </summary>
        private int Max_Reference
        {
            get
            {
                if (dsLM.MeterDefault.Count > 0)
                {
                    AMP1_8_M.Class.LevelMeters.MeterDefaultRow meterDefault = dsLM.MeterDefault
                                                                   .FindByScale((string)
                                                                                selMeterScale.Items[
                                                                                    selMeterScale.SelectedIndex]);
                    return meterDefault.RefMax;
                }
                return 0;
            }
        }

        /// <summary>
        /// Lowest allowed reference, and -58 without defaults.
        /// </summary>
        private int Min_Reference
        {
            get
            {
                if (dsLM.MeterDefault.Count > 0)
                {
                    AMP1_8_M.Class.LevelMeters.MeterDefaultRow meterDefault = dsLM.MeterDefault
                                                                   .FindByScale((string)
                                                                                selMeterScale.Items[
                                                                                    selMeterScale.SelectedIndex]);
                    return meterDefault.RefMin;
                }
                return -58;
            }
        }

        #endregion

        #region Custom Properties

        /// <summary>
        /// Assigning here doesn't refresh the controls; LoadLevelMeters does.
        /// </summary>
        public tsMeterInfo data
        {
            get { return _tsMeterInfo; }
            set { _tsMeterInfo = value; }
        }


        /// <summary>
        /// The setter clamps into [Min_Reference, Max_Reference] before storing an sbyte. With the
        /// fallbacks 0 and -58, setting 5 stores 0 and setting -70 stores -58. Only the record
        /// changes, not the list.
        /// </summary>
        public int Reference
        {
            get { return Convert.ToInt32(_tsMeterInfo.Reference); }
            set
            {
                if ((value > Max_Reference))
                    value = Max_Reference;
                if (value < Min_Reference)
                    value = Min_Reference;
                _tsMeterInfo.Reference = Convert.ToSByte(value);
            }
        }

        public byte Float
        {
            get { return _tsMeterInfo.FloatBallistic; }
        }

        public byte Bar
        {
            get { return _tsMeterInfo.BarBallistic; }
        }

        /// <summary>
        /// Both boundary setters clamp to the same pair, Max_TopMidLimit and Min_BotMidLimit; only
        /// the list handlers keep top above bottom. Only the record changes, and UpdateTopMidLimit
        /// moves the list.
        /// </summary>
        public int TopMidLimit
        {
            get { return Convert.ToInt32(_tsMeterInfo.TopMidLimit); }
            set
            {
                if (value > Max_TopMidLimit) value = Max_TopMidLimit;
                if (value < Min_BotMidLimit) value = Min_BotMidLimit;
                _tsMeterInfo.TopMidLimit = Convert.ToSByte(value);
            }
        }

        public int BottomMidLimit
        {
            get { return Convert.ToInt32(_tsMeterInfo.BotMidLimit); }
            set
            {
                if (value > Max_TopMidLimit) value = Max_TopMidLimit;
                if (value < Min_BotMidLimit) value = Min_BotMidLimit;
                _tsMeterInfo.BotMidLimit = Convert.ToSByte(value);
            }
        }

        /// <summary>
        /// The list holds "26" down to "0", so an item's index and its value add up to 26: value 23
        /// sits at index 3. The getter parses the shown text. The setter clamps to 0..26, and
        /// moving the list fires udMeterTop_SelectedItemChanged, which repaints the band.
        /// </summary>
        public int MeterTopmost
        {
            get
            {
                String itemString = (string)udMeterTop.Items[udMeterTop.SelectedIndex];
                return Convert.ToInt32(itemString);
            }
            set
            {
                if (value > 26) value = 26;
                if (value < 0) value = 0;
                udMeterTop.SelectedIndex = 26 - value;
                _tsMeterInfo.TopColorIndx = Convert.ToByte(value);
            }
        }

        /// <summary>
        /// Same scheme as MeterTopmost for the middle band.
        /// </summary>
        public int MeterMiddle
        {
            get
            {
                String itemString = (string)udMeterMiddle.Items[udMeterMiddle.SelectedIndex];
                return Convert.ToInt32(itemString);
            }
            set
            {
                if (value > 26) value = 26;
                if (value < 0) value = 0;
                udMeterMiddle.SelectedIndex = 26 - value;
                _tsMeterInfo.MidColorIndx = Convert.ToByte(value);
            }
        }

        /// <summary>
        /// Same scheme as MeterTopmost for the bottom band.
        /// </summary>
        public int MeterBottom
        {
            get
            {
                String itemString = (string)udMeterBottom.Items[udMeterBottom.SelectedIndex];
                return Convert.ToInt32(itemString);
            }
            set
            {
                if (value > 26) value = 26;
                if (value < 0) value = 0;
                udMeterBottom.SelectedIndex = 26 - value;
                _tsMeterInfo.BottomColorIndx = Convert.ToByte(value);
            }
        }

        /// <summary>
        /// Stores the record and then copies its fields into the controls; use this rather than
        /// data when the controls must show the new values.
        /// </summary>
        public void LoadLevelMeters(tsMeterInfo data)
        {
            _tsMeterInfo = data;
            LoadControlData();
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// AES fixes the reference at 0, so the list is disabled and greyed for AES and editable
        /// for every other scale.
        /// </summary>
        private void UpdateReferenceEnable(String scale)
        {

            if (scale == "AES")
            {
                upMeterReference.Enabled = false;
                upMeterReference.BackColor = SystemColors.Control;
            }
            else
            {
                upMeterReference.Enabled = true;
                upMeterReference.BackColor = SystemColors.Window;
            }
        }
        private void LoadControlData()
        {
            // Raising both flags stops the stored scale from reloading its defaults and stops each
            // stored ballistic from rewriting the other, though the float and bar handlers still
            // store their own index.
            skipFloatBarValidation = true;
            skipScaleValidation = true;

            selMeterScale.SelectedIndex = Convert.ToInt32(_tsMeterInfo.Scale);
            selMeterFloat.SelectedIndex = Convert.ToInt32(_tsMeterInfo.FloatBallistic);
            selMeterBar.SelectedIndex = Convert.ToInt32(_tsMeterInfo.BarBallistic);
            // Passing through the clamping setters pulls a stored boundary outside the current
            // scale's range back inside it before the lists are moved.
            TopMidLimit = _tsMeterInfo.TopMidLimit;
            BottomMidLimit = _tsMeterInfo.BotMidLimit;

            UpdateTopMidLimit();
            UpdateBottomMidLimit();

            // The boundary lists take the labels of the loaded scale, as LoadDefaultScale gives
            // them. The lists already stand at the loaded values, so their handlers keep them.
            bool aes = "AES" == (String)selMeterScale.Items[selMeterScale.SelectedIndex];
            for (int i = 0; i < dsLM.Segment.Count; i++)
            {
                udTopMidLimit.Items[i] = aes ? dsLM.Segment[i].dBFS : dsLM.Segment[i].dBr;
                udBotMidLimit.Items[i] = udTopMidLimit.Items[i];
            }

            // Reference index k stands for -k dB, so the stored value's magnitude is the index.
            // The reference handler then clamps it to the scale's range.
            upMeterReference.SelectedIndex = Math.Abs(_tsMeterInfo.Reference);
            // The colour lists run from 26 down, hence 26 minus the stored colour index.
            udMeterTop.SelectedIndex = 26 - _tsMeterInfo.TopColorIndx;
            udMeterMiddle.SelectedIndex = 26 - _tsMeterInfo.MidColorIndx;
            udMeterBottom.SelectedIndex = 26 - _tsMeterInfo.BottomColorIndx;

            // Validation comes back on only after every control stands at its stored value.
            skipFloatBarValidation = false;
            skipScaleValidation = false;

            UpdateReferenceEnable((string) selMeterScale.Items[selMeterScale.SelectedIndex]);

            if ("AES" == (String)selMeterScale.Items[selMeterScale.SelectedIndex])
            {
                upMeterReference.Enabled = false;
                upMeterReference.BackColor = SystemColors.Control;

                // Repaints the control at once so the new enabled state and colour show.
                upMeterReference.Update();
            }
            else
            {
                upMeterReference.Enabled = true;
                upMeterReference.BackColor = SystemColors.Window;

               upMeterReference.Update();
            }
        }

        /// <summary>
        /// Moves udTopMidLimit to the row for TopMidLimit with the isUpdate flag set, so its
        /// handler skips the checks and just stores the row's value. The row index is 16 minus the
        /// value, so -20 gives index 36.
        /// </summary>
        private void UpdateTopMidLimit()
        {
            isUpdateTopmostMidLimit = true;
            AMP1_8_M.Class.LevelMeters.SegmentRow segment = dsLM.Segment.FindByvalue(TopMidLimit);



            lock (udTopMidLimit)
                udTopMidLimit.SelectedIndex = segment.index;

            isUpdateTopmostMidLimit = false;
        }

        /// <summary>
        /// The bottom-boundary counterpart of UpdateTopMidLimit, with its own flag.
        /// </summary>
        private void UpdateBottomMidLimit()
        {
            isUpdateBottomMidLimit = true;
            AMP1_8_M.Class.LevelMeters.SegmentRow segment = dsLM.Segment.FindByvalue(BottomMidLimit);

            lock (udBotMidLimit)
                udBotMidLimit.SelectedIndex = segment.index;

            isUpdateBottomMidLimit = false;
        }


        /// <summary>
        /// Applies the defaults row of the named scale to every control and to the record, with
        /// validation off so the scale, float and bar handlers don't override code-driven
        /// selections. The scale is matched by item text, so the name must equal a combo entry.
        /// </summary>
        private void LoadDefaultScale(String scale)
        {
            skipFloatBarValidation = true;
            skipScaleValidation = true;

            AMP1_8_M.Class.LevelMeters.MeterDefaultRow md = dsLM.MeterDefault.FindByScale(scale);

            for (int i = 0; i < selMeterScale.Items.Count; i++)
            {
                if ((String)selMeterScale.Items[i] == scale)
                {
                    skipScaleValidation = true;
                    selMeterScale.SelectedIndex = i;
                    _tsMeterInfo.Scale = Convert.ToByte(i);
                }
            }

            // Both ballistic lists are filled from the same table, so one count serves both.
            // BarBallistic isn't written here because the bar handler stores it whenever the bar
            // index changes.
            for (int i = 0; i < selMeterFloat.Items.Count; i++)
            {
                if ((string)selMeterFloat.Items[i] == md.Float)
                {
                    selMeterFloat.SelectedIndex = i;
                    _tsMeterInfo.FloatBallistic = Convert.ToByte(i);
                }

                if ((string)selMeterBar.Items[i] == md.Bar)
                {
                    selMeterBar.SelectedIndex = Convert.ToByte(i);
                }
            }

            // The boundary lists are relabelled in place, dBFS for AES and dBr for the other
            // scales. Items follow segment order, so index = 16 - value still holds.

            for (int i = 0; i < dsLM.Segment.Count; i++)
            {
                AMP1_8_M.Class.LevelMeters.SegmentRow segmentRow = dsLM.Segment[i];
                if (scale == "AES")
                {
                    udTopMidLimit.Items[i] = segmentRow.dBFS;
                    udBotMidLimit.Items[i] = segmentRow.dBFS;
                }
                else
                {
                    udTopMidLimit.Items[i] = segmentRow.dBr;
                    udBotMidLimit.Items[i] = segmentRow.dBr;
                }
            }

            // Repaints both lists so their new labels show at once.
            udTopMidLimit.Update();
            udBotMidLimit.Update();

            // The starting boundaries are the row's TopSeg and BotSeg, clamped by the setters
            // against TopMidSeg and BotMidSeg of the same row.
            TopMidLimit = md.TopSeg;
            BottomMidLimit = md.BotSeg;

            UpdateTopMidLimit();
            UpdateBottomMidLimit();

            // AES pins the reference to 0. Other scales select |md.Reference| as the list index
            // and store its negation after the reference handler has clamped it: a default of -18
            // selects index 18 and stores -18.
            if (scale == "AES")
            {
                upMeterReference.SelectedIndex = 0;
                _tsMeterInfo.Reference = 0;
                upMeterReference.Enabled = false;
                upMeterReference.BackColor = SystemColors.Control;
                upMeterReference.Update();
            }
            else
            {
                upMeterReference.Enabled = true;
                upMeterReference.BackColor = SystemColors.Window;
                upMeterReference.SelectedIndex = Math.Abs(md.Reference);
                upMeterReference.Update();
                _tsMeterInfo.Reference = Convert.ToSByte(upMeterReference.SelectedIndex * -1);
            }

            // The colour setters move the lists, and the list handlers repaint the panels and
            // store the indices.
            MeterTopmost = md.TopColSeg;
            MeterMiddle = md.MidColSeg;
            MeterBottom = md.BotColSeg;

            Update();

            skipFloatBarValidation = false;
            skipScaleValidation = false;
        }

        /// <summary>
        /// Builds one segment row per dB step from +16 down to -72, which gives 89 rows with index
        /// 0 to 88, so index = 16 - value. Each row's dBFS label goes into both boundary lists.
        /// Rows at 0 and below also feed the reference list, giving 73 entries where index k means
        /// -k dB. It runs once from the constructor, before any lookup by value.
        /// </summary>
        private void LoadControlValues()
        {
            skipFloatBarValidation = true;
            skipScaleValidation = true;

            Int32 indx = 0;
            for (int i = 16; i > -73; i--)
            {
                AMP1_8_M.Class.LevelMeters.SegmentRow segmentRow = dsLM.Segment.AddSegmentRow(indx, i);
                udTopMidLimit.Items.Add(segmentRow.dBFS);
                udBotMidLimit.Items.Add(segmentRow.dBFS);

                if (i <= 0)
                    upMeterReference.Items.Add(segmentRow.Reference);

                indx++;
            }

            AMP1_8_M.Class.LevelMeters.SegmentRow segment = dsLM.Segment.FindByvalue(-30);
            // The bottom list is selected first. The top handler pulls the top index down to the
            // bottom's when the top is larger, and with no bottom selection (index -1) that check
            // would fire. So -30 (index 46) comes before -20 (index 36).
            udBotMidLimit.SelectedIndex = segment.index;

            segment = null;
            segment = dsLM.Segment.FindByvalue(-20);
            udTopMidLimit.SelectedIndex = segment.index;
            segment = null;

            for (int i = 26; i > -1; i--)
            {
                udMeterTop.Items.Add(Convert.ToString(i));
                udMeterMiddle.Items.Add(Convert.ToString(i));
                udMeterBottom.Items.Add(Convert.ToString(i));
            }

            // Indices 2, 8 and 14 show 24, 18 and 12.
            udMeterTop.SelectedIndex = 2;
            udMeterMiddle.SelectedIndex = 8;
            udMeterBottom.SelectedIndex = 14;

            // Both ballistic lists get the same entries in table order, so an index means the same
            // ballistic in either list, and the float and bar rules compare those indices.
            for (int i = 0; i < dsLM.MeterBallistict.Rows.Count; i++)
            {
                selMeterBar.Items.Add(dsLM.MeterBallistict[i].Text);
                selMeterFloat.Items.Add(dsLM.MeterBallistict[i].Text);
            }

            Update();

            skipFloatBarValidation = false;
            skipScaleValidation = false;
        }



        #endregion

        #region Data Manipulation

        /// <summary>
        /// A user's scale change loads that scale's defaults. LoadDefaultScale itself selects the
        /// scale with the flag set, so it doesn't come back here.
        /// </summary>
        private void selMeterScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!skipScaleValidation)
            {
                LoadDefaultScale((String)selMeterScale.Items[selMeterScale.SelectedIndex]);
                _tsMeterInfo.Scale = Convert.ToByte(selMeterScale.SelectedIndex);
            }

        }

        /// <summary>
        /// Parses the shown number, finds the colour row with that index, paints the list and its
        /// panel in the row's HTML colour and stores the index. The panels nest and dock to the
        /// bottom, so together they preview the three bands.
        /// </summary>
        private void udMeterTop_SelectedItemChanged(object sender, EventArgs e)
        {
            DomainUpDown ud = (DomainUpDown)sender;
            AMP1_8_M.Class.LevelMeters.ColorTableRow ct = dsLM.ColorTable.FindByindex(Convert.ToInt32(ud.Items[ud.SelectedIndex]));
            ud.BackColor = ColorTranslator.FromHtml(ct.HTML);
            pnlMeterTop.BackColor = ud.BackColor;

            _tsMeterInfo.TopColorIndx = Convert.ToByte(ct.index);
        }

        private void udMeterMiddle_SelectedItemChanged(object sender, EventArgs e)
        {
            DomainUpDown ud = (DomainUpDown)sender;
            AMP1_8_M.Class.LevelMeters.ColorTableRow ct = dsLM.ColorTable.FindByindex(Convert.ToInt32(ud.Items[ud.SelectedIndex]));
            ud.BackColor = ColorTranslator.FromHtml(ct.HTML);
            pnlMeterMiddle.BackColor = ud.BackColor;

            _tsMeterInfo.MidColorIndx = Convert.ToByte(ct.index);
        }

        private void udMeterBottom_SelectedItemChanged(object sender, EventArgs e)
        {
            DomainUpDown ud = (DomainUpDown)sender;
            AMP1_8_M.Class.LevelMeters.ColorTableRow ct = dsLM.ColorTable.FindByindex(Convert.ToInt32(ud.Items[ud.SelectedIndex]));
            ud.BackColor = ColorTranslator.FromHtml(ct.HTML);
            pnlMeterBottom.BackColor = ud.BackColor;

            _tsMeterInfo.BottomColorIndx = Convert.ToByte(ct.index);
        }

        /// <summary>
        /// The index grows as the value falls, so a top index above the bottom index means the top
        /// boundary lies below the bottom one. In that case the top snaps to the bottom's index.
        /// </summary>
        private void udTopMidLimit_SelectedItemChanged(object sender, EventArgs e)
        {
            AMP1_8_M.Class.LevelMeters.SegmentRow segment = dsLM.Segment[udTopMidLimit.SelectedIndex];

            // Don't allow for the top mid limit to exceed the 
            // bottom mid limit.
            if (!isUpdateTopmostMidLimit)
            {
                if (!isTopMidCorrected)
                {
                    if (udTopMidLimit.SelectedIndex > udBotMidLimit.SelectedIndex)
                    {
                        isTopMidCorrected = true;
                        udTopMidLimit.SelectedIndex = udBotMidLimit.SelectedIndex;
                        return;
                    }
                    else
                    {
                        // Caps the top at the scale maximum: with Max_TopMidLimit 0, picking +3
                        // (index 13) snaps to index 16. Each correction moves the list and
                        // re-enters this handler, which then stores the corrected value.
                        AMP1_8_M.Class.LevelMeters.SegmentRow sr = dsLM.Segment.FindByvalue(Max_TopMidLimit);

                        if (sr.value < segment.value)
                        {
                            isTopMidCorrected = true;
                            udTopMidLimit.SelectedIndex = sr.index;
                            return;
                        }
                    }
                }

            }

            // Reached on a plain change, on a move made by UpdateTopMidLimit, and on the
            // re-entered call after a correction.
            _tsMeterInfo.TopMidLimit = Convert.ToSByte(segment.value);

            if (isTopMidCorrected)
                isTopMidCorrected = false;
        }

        /// <summary>
        /// A bottom index below the top index means the bottom boundary lies above the top one, so
        /// it snaps to the top's index.
        /// </summary>
        private void udBotMidLimit_SelectedItemChanged(object sender, EventArgs e)
        {
            AMP1_8_M.Class.LevelMeters.SegmentRow segment = dsLM.Segment[udBotMidLimit.SelectedIndex];

            // Don't allow for the top mid limit to exceed the 
            // bottom mid limit.
            if (!isUpdateBottomMidLimit)
            {
                if (!isBottomMidCorrected)
                {
                    if (udBotMidLimit.SelectedIndex < udTopMidLimit.SelectedIndex)
                    {
                        isBottomMidCorrected = true;
                        udBotMidLimit.SelectedIndex = udTopMidLimit.SelectedIndex;
                        return;
                    }
                    else
                    {
                        // Raises the bottom to the scale minimum: with Min_BotMidLimit -40,
                        // picking -45 (index 61) snaps to index 56.
                        AMP1_8_M.Class.LevelMeters.SegmentRow sr = dsLM.Segment.FindByvalue(Min_BotMidLimit);

                        if (sr.value > segment.value)
                        {
                            isBottomMidCorrected = true;
                            udBotMidLimit.SelectedIndex = sr.index;
                            return;
                        }
                    }
                }
            }

            _tsMeterInfo.BotMidLimit = Convert.ToSByte(segment.value);

            if (isBottomMidCorrected)
                isBottomMidCorrected = false;
        }

        /// <summary>
        /// Always stores the float index, then adjusts the bar for indices 0 to 3. The rules run in
        /// order, so a change feeds the later tests. Float 0 with bar 0 moves the bar to 3. Float 3
        /// leaves the bar at 0. Float 1 or 2 moves the bar to 0 unless it is 3. Raising the flag
        /// keeps the bar handler from answering back.
        /// </summary>
        private void selMeterFloat_SelectedIndexChanged(object sender, EventArgs e)
        {
            _tsMeterInfo.FloatBallistic = Convert.ToByte(((ComboBox)sender).SelectedIndex);

            if (!skipFloatBarValidation)
            {
                skipFloatBarValidation = true;

                _tsMeterInfo.BarBallistic = Convert.ToByte(selMeterBar.SelectedIndex);

                if (_tsMeterInfo.BarBallistic == 0 &&
                    _tsMeterInfo.FloatBallistic == 0)
                {
                    _tsMeterInfo.BarBallistic = 3;
                    selMeterBar.SelectedIndex = 3;
                }

                if (_tsMeterInfo.BarBallistic == 3 &&
                    _tsMeterInfo.FloatBallistic == 3)
                {
                    _tsMeterInfo.BarBallistic = 0;
                    selMeterBar.SelectedIndex = 0;
                }

                if (_tsMeterInfo.FloatBallistic == 3 &&
                    (_tsMeterInfo.BarBallistic < 3))
                {
                    _tsMeterInfo.BarBallistic = 0;
                    selMeterBar.SelectedIndex = 0;
                }

                if (_tsMeterInfo.FloatBallistic == 2 &&
                    (_tsMeterInfo.BarBallistic < 3))
                {
                    _tsMeterInfo.BarBallistic = 0;
                    selMeterBar.SelectedIndex = 0;
                }

                if (_tsMeterInfo.FloatBallistic == 1 &&
                    (_tsMeterInfo.BarBallistic < 3))
                {
                    _tsMeterInfo.BarBallistic = 0;
                    selMeterBar.SelectedIndex = 0;
                }

                if (_tsMeterInfo.FloatBallistic > 0 &&
                    (_tsMeterInfo.FloatBallistic == _tsMeterInfo.BarBallistic))
                {
                    _tsMeterInfo.BarBallistic = 0;
                    selMeterBar.SelectedIndex = 0;
                }

                skipFloatBarValidation = false;
            }
        }

        /// <summary>
        /// Always stores the bar index, then adjusts the float. Bar 0 with float 0 moves the float
        /// to 1, bar 3 with float 3 moves it to 0, and bar 1 or 2 moves it to 0. Other pairs stay.
        /// </summary>
        private void selMeterBar_SelectedIndexChanged(object sender, EventArgs e)
        {
            _tsMeterInfo.BarBallistic = Convert.ToByte(((ComboBox)sender).SelectedIndex);

            if (!skipFloatBarValidation)
            {
                skipFloatBarValidation = true;

                _tsMeterInfo.FloatBallistic = Convert.ToByte(selMeterFloat.SelectedIndex);

                if (_tsMeterInfo.BarBallistic == 0 &&
                    _tsMeterInfo.FloatBallistic == 0)
                {
                    _tsMeterInfo.FloatBallistic = 1;
                    selMeterFloat.SelectedIndex = 1;
                }
                if (_tsMeterInfo.BarBallistic == 3 &&
                    _tsMeterInfo.FloatBallistic == 3)
                {
                    _tsMeterInfo.FloatBallistic = 0;
                    selMeterFloat.SelectedIndex = 0;
                }

                if (_tsMeterInfo.BarBallistic > 0 &&
                    (_tsMeterInfo.BarBallistic < 3))
                {
                    _tsMeterInfo.FloatBallistic = 0;
                    selMeterFloat.SelectedIndex = 0;
                }

                skipFloatBarValidation = false;
            }
        }

        /// <summary>
        /// Clamps the index into [|Max_Reference|, |Min_Reference|] and stores its negation: with
        /// the fallbacks 0 and -58, index 60 becomes 58 and stores -58. A clamp re-enters this
        /// handler, which then stores the clamped value.
        /// </summary>
        private void upMeterReference_SelectedItemChanged(object sender, EventArgs e)
        {
            AMP1_8_M.Class.LevelMeters.SegmentRow segment =
                dsLM.Segment.FindByvalue(upMeterReference.SelectedIndex * -1);

            if ((upMeterReference.SelectedIndex < Math.Abs(Max_Reference)))
                upMeterReference.SelectedIndex = Math.Abs(Max_Reference);

            if (upMeterReference.SelectedIndex > Math.Abs(Min_Reference))
                upMeterReference.SelectedIndex = Math.Abs(Min_Reference);

            _tsMeterInfo.Reference = Convert.ToSByte(upMeterReference.SelectedIndex * -1);
        }

        /// <summary>
        /// Reapplies the defaults of the scale now shown.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            LoadDefaultScale((String)selMeterScale.Items[selMeterScale.SelectedIndex]);
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Attaches tooltips to the editable controls when the control loads.
        /// </summary>
        public void levelMeters_Load(object sender, EventArgs e)
        {
            // Make all tooltip entries.
            ToolTip tt = new ToolTip();
            tt.SetToolTip(btnDefault, "Return all meter settings \r\n to their default value for \r\n the selected scale.");
            tt.SetToolTip(selMeterScale, "Select the metering scale.");
            tt.SetToolTip(selMeterFloat, "Select the ballistic standard \r\n for the meter floating segment.");
            tt.SetToolTip(selMeterBar, "Select the ballistic \r\n standard for the meter bar.");
            tt.SetToolTip(upMeterReference, "Select the relationship between \r\n the meter scale 0 dBr mark and the \r\n input level in dBFS.");
            tt.SetToolTip(udTopMidLimit, "Select the boundary between \r\n the middle meter color and the \r\n top meter color.");
            tt.SetToolTip(udBotMidLimit, "Select the boundary between \r\n the middle meter color and the \r\n bottom meter color.");
            tt.SetToolTip(udMeterTop, "Select the color for the \r\n top portion of the meter.");
            tt.SetToolTip(udMeterMiddle, "Select the color for the \r\n middle portion of the meter.");
            tt.SetToolTip(udMeterBottom, "Select the color for the \r\n bottom portion of the meter.");
        }

        #endregion
        /**
         * Clean up any resources being used.
         */
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /**
         * Required method for Designer support - do not modify 
         * the contents of this method with the code editor.
         */
        private void InitializeComponent()
        {
            this.selMeterScale = new System.Windows.Forms.ComboBox();
            this.selMeterFloat = new System.Windows.Forms.ComboBox();
            this.selMeterBar = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.udTopMidLimit = new System.Windows.Forms.DomainUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.upMeterReference = new System.Windows.Forms.DomainUpDown();
            this.udMeterBottom = new System.Windows.Forms.DomainUpDown();
            this.udMeterMiddle = new System.Windows.Forms.DomainUpDown();
            this.udBotMidLimit = new System.Windows.Forms.DomainUpDown();
            this.udMeterTop = new System.Windows.Forms.DomainUpDown();
            this.pnlMeterTop = new System.Windows.Forms.Panel();
            this.pnlMeterMiddle = new System.Windows.Forms.Panel();
            this.pnlMeterBottom = new System.Windows.Forms.Panel();
            this.btnDefault = new System.Windows.Forms.Button();
            this.dsLM = new AMP1_8_M.Class.LevelMeters();
            this.groupBox1.SuspendLayout();
            this.pnlMeterTop.SuspendLayout();
            this.pnlMeterMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsLM)).BeginInit();
            this.SuspendLayout();
            // 
            // selMeterScale
            // 
            this.selMeterScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.selMeterScale.Items.AddRange(new object[] {
            "AES",
            "DIN",
            "BBC",
            "EBU",
            "STD VU",
            "EXTD VU",
            "NORDIC"});
            this.selMeterScale.Location = new System.Drawing.Point(148, 29);
            this.selMeterScale.Name = "selMeterScale";
            this.selMeterScale.Size = new System.Drawing.Size(89, 21);
            this.selMeterScale.TabIndex = 1;
            this.selMeterScale.Text = "AES";
            this.selMeterScale.SelectedIndexChanged += new System.EventHandler(this.selMeterScale_SelectedIndexChanged);
            // 
            // selMeterFloat
            // 
            this.selMeterFloat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.selMeterFloat.FormattingEnabled = true;
            this.selMeterFloat.Location = new System.Drawing.Point(148, 55);
            this.selMeterFloat.Name = "selMeterFloat";
            this.selMeterFloat.Size = new System.Drawing.Size(89, 21);
            this.selMeterFloat.TabIndex = 2;
            this.selMeterFloat.SelectedIndexChanged += new System.EventHandler(this.selMeterFloat_SelectedIndexChanged);
            // 
            // selMeterBar
            // 
            this.selMeterBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.selMeterBar.FormattingEnabled = true;
            this.selMeterBar.Location = new System.Drawing.Point(148, 81);
            this.selMeterBar.Name = "selMeterBar";
            this.selMeterBar.Size = new System.Drawing.Size(89, 21);
            this.selMeterBar.TabIndex = 3;
            this.selMeterBar.SelectedIndexChanged += new System.EventHandler(this.selMeterBar_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(98, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 99;
            this.label1.Text = "Scale";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(102, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Float";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(109, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Bar";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.udTopMidLimit);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.upMeterReference);
            this.groupBox1.Controls.Add(this.udMeterBottom);
            this.groupBox1.Controls.Add(this.udMeterMiddle);
            this.groupBox1.Controls.Add(this.udBotMidLimit);
            this.groupBox1.Controls.Add(this.udMeterTop);
            this.groupBox1.Controls.Add(this.pnlMeterTop);
            this.groupBox1.Controls.Add(this.btnDefault);
            this.groupBox1.Controls.Add(this.selMeterFloat);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.selMeterScale);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.selMeterBar);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(1, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(262, 276);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Level Meters";
            this.Load += new System.EventHandler(this.levelMeters_Load);
            // 
            // udTopMidLimit
            // 
            this.udTopMidLimit.BackColor = System.Drawing.Color.White;
            this.udTopMidLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udTopMidLimit.Location = new System.Drawing.Point(14, 178);
            this.udTopMidLimit.Name = "udTopMidLimit";
            this.udTopMidLimit.ReadOnly = true;
            this.udTopMidLimit.Size = new System.Drawing.Size(75, 20);
            this.udTopMidLimit.TabIndex = 5;
            this.udTopMidLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udTopMidLimit.SelectedItemChanged += new System.EventHandler(this.udTopMidLimit_SelectedItemChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.Location = new System.Drawing.Point(47, 114);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Reference";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(20, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 31);
            this.label4.TabIndex = 14;
            this.label4.Text = "Meter Segments";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // upMeterReference
            // 
            this.upMeterReference.BackColor = System.Drawing.SystemColors.Control;
            this.upMeterReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.upMeterReference.Location = new System.Drawing.Point(109, 111);
            this.upMeterReference.Name = "upMeterReference";
            this.upMeterReference.ReadOnly = true;
            this.upMeterReference.Size = new System.Drawing.Size(128, 20);
            this.upMeterReference.TabIndex = 4;
            this.upMeterReference.Text = "0 dBFS = 0 dBFS";
            this.upMeterReference.SelectedItemChanged += new System.EventHandler(this.upMeterReference_SelectedItemChanged);
            // 
            // udMeterBottom
            // 
            this.udMeterBottom.BackColor = System.Drawing.Color.Green;
            this.udMeterBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udMeterBottom.Location = new System.Drawing.Point(143, 238);
            this.udMeterBottom.Name = "udMeterBottom";
            this.udMeterBottom.ReadOnly = true;
            this.udMeterBottom.Size = new System.Drawing.Size(93, 20);
            this.udMeterBottom.TabIndex = 9;
            this.udMeterBottom.Text = "13";
            this.udMeterBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udMeterBottom.SelectedItemChanged += new System.EventHandler(this.udMeterBottom_SelectedItemChanged);
            // 
            // udMeterMiddle
            // 
            this.udMeterMiddle.BackColor = System.Drawing.Color.Yellow;
            this.udMeterMiddle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udMeterMiddle.Location = new System.Drawing.Point(143, 198);
            this.udMeterMiddle.Name = "udMeterMiddle";
            this.udMeterMiddle.ReadOnly = true;
            this.udMeterMiddle.Size = new System.Drawing.Size(93, 20);
            this.udMeterMiddle.TabIndex = 8;
            this.udMeterMiddle.Text = "19";
            this.udMeterMiddle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udMeterMiddle.SelectedItemChanged += new System.EventHandler(this.udMeterMiddle_SelectedItemChanged);
            // 
            // udBotMidLimit
            // 
            this.udBotMidLimit.BackColor = System.Drawing.Color.White;
            this.udBotMidLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udBotMidLimit.Location = new System.Drawing.Point(13, 222);
            this.udBotMidLimit.Name = "udBotMidLimit";
            this.udBotMidLimit.ReadOnly = true;
            this.udBotMidLimit.Size = new System.Drawing.Size(75, 20);
            this.udBotMidLimit.TabIndex = 6;
            this.udBotMidLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udBotMidLimit.SelectedItemChanged += new System.EventHandler(this.udBotMidLimit_SelectedItemChanged);
            // 
            // udMeterTop
            // 
            this.udMeterTop.BackColor = System.Drawing.Color.Red;
            this.udMeterTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udMeterTop.Location = new System.Drawing.Point(143, 158);
            this.udMeterTop.Name = "udMeterTop";
            this.udMeterTop.ReadOnly = true;
            this.udMeterTop.Size = new System.Drawing.Size(93, 20);
            this.udMeterTop.TabIndex = 7;
            this.udMeterTop.Text = "23";
            this.udMeterTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udMeterTop.SelectedItemChanged += new System.EventHandler(this.udMeterTop_SelectedItemChanged);
            // 
            // pnlMeterTop
            // 
            this.pnlMeterTop.BackColor = System.Drawing.Color.Red;
            this.pnlMeterTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMeterTop.Controls.Add(this.pnlMeterMiddle);
            this.pnlMeterTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pnlMeterTop.Location = new System.Drawing.Point(102, 149);
            this.pnlMeterTop.Name = "pnlMeterTop";
            this.pnlMeterTop.Size = new System.Drawing.Size(25, 118);
            this.pnlMeterTop.TabIndex = 7;
            // 
            // pnlMeterMiddle
            // 
            this.pnlMeterMiddle.BackColor = System.Drawing.Color.Yellow;
            this.pnlMeterMiddle.Controls.Add(this.pnlMeterBottom);
            this.pnlMeterMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMeterMiddle.Location = new System.Drawing.Point(0, 32);
            this.pnlMeterMiddle.Name = "pnlMeterMiddle";
            this.pnlMeterMiddle.Size = new System.Drawing.Size(23, 84);
            this.pnlMeterMiddle.TabIndex = 1;
            // 
            // pnlMeterBottom
            // 
            this.pnlMeterBottom.BackColor = System.Drawing.Color.Green;
            this.pnlMeterBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMeterBottom.Location = new System.Drawing.Point(0, 42);
            this.pnlMeterBottom.Name = "pnlMeterBottom";
            this.pnlMeterBottom.Size = new System.Drawing.Size(23, 42);
            this.pnlMeterBottom.TabIndex = 0;
            // 
            // btnDefault
            // 
            this.btnDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDefault.ForeColor = System.Drawing.Color.Black;
            this.btnDefault.Location = new System.Drawing.Point(17, 33);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(69, 50);
            this.btnDefault.TabIndex = 0;
            this.btnDefault.Text = "Meter Scale Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // dsLM
            // 
            this.dsLM.DataSetName = "LevelMeters";
            this.dsLM.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // LevelMeters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LevelMeters";
            this.Size = new System.Drawing.Size(266, 281);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlMeterTop.ResumeLayout(false);
            this.pnlMeterMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsLM)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
