using System;
using System.Data;

namespace AMP1_8_M.Class
{
    /// <summary>
    /// Typed data set behind the level meters page. MeterDefault, ColorTable and MeterBallistict
    /// are filled from the embedded resource AMP1_8_M.Data.MeterData.xml; Segment is filled by
    /// the page itself through AddSegmentRow.
    /// </summary>
    public class LevelMeters : DataSet
    {
        public LevelMeters()
        {
            DataSetName = "LevelMeters";
            MeterDefault = new MeterDefaultDataTable();
            Segment = new SegmentDataTable();
            ColorTable = new ColorTableDataTable();
            MeterBallistict = new MeterBallistictDataTable();
            Tables.Add(MeterDefault);
            Tables.Add(Segment);
            Tables.Add(ColorTable);
            Tables.Add(MeterBallistict);
        }

        public MeterDefaultDataTable MeterDefault { get; private set; }
        public SegmentDataTable Segment { get; private set; }
        public ColorTableDataTable ColorTable { get; private set; }
        public MeterBallistictDataTable MeterBallistict { get; private set; }

        /// <summary>
        /// A table whose rows are of type TRow, with the count and indexer of a typed table.
        /// </summary>
        public abstract class TypedTable<TRow> : DataTable where TRow : DataRow
        {
            protected TypedTable(string name) : base(name)
            {
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }
        }

        /// <summary>
        /// The defaults and limits of one meter scale, keyed by the scale's name as the scale list
        /// shows it. Levels are segment values (dBFS for AES, dBr for the other scales); references
        /// are in dBFS and are 0 or below.
        /// </summary>
        public class MeterDefaultDataTable : TypedTable<MeterDefaultRow>
        {
            public MeterDefaultDataTable() : base("MeterDefault")
            {
                DataColumn Scale = Columns.Add("Scale", typeof(string));
                Columns.Add("Float", typeof(string));
                Columns.Add("Bar", typeof(string));
                Columns.Add("TopSeg", typeof(int));
                Columns.Add("BotSeg", typeof(int));
                Columns.Add("TopMidSeg", typeof(int));
                Columns.Add("BotMidSeg", typeof(int));
                Columns.Add("Reference", typeof(int));
                Columns.Add("RefMax", typeof(int));
                Columns.Add("RefMin", typeof(int));
                Columns.Add("TopColSeg", typeof(int));
                Columns.Add("MidColSeg", typeof(int));
                Columns.Add("BotColSeg", typeof(int));
                PrimaryKey = new[] { Scale };
            }

            public MeterDefaultRow FindByScale(string Scale)
            {
                return (MeterDefaultRow)Rows.Find(Scale);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MeterDefaultRow(builder);
            }
        }

        public class MeterDefaultRow : DataRow
        {
            internal MeterDefaultRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>Default float ballistic, as its text in MeterBallistict.</summary>
            public string Float { get { return (string)this["Float"]; } }
            /// <summary>Default bar ballistic, as its text in MeterBallistict.</summary>
            public string Bar { get { return (string)this["Bar"]; } }
            /// <summary>Default top/middle colour boundary.</summary>
            public int TopSeg { get { return (int)this["TopSeg"]; } }
            /// <summary>Default middle/bottom colour boundary.</summary>
            public int BotSeg { get { return (int)this["BotSeg"]; } }
            /// <summary>Highest value either boundary may take: the top of the scale.</summary>
            public int TopMidSeg { get { return (int)this["TopMidSeg"]; } }
            /// <summary>Lowest value either boundary may take: the bottom of the scale.</summary>
            public int BotMidSeg { get { return (int)this["BotMidSeg"]; } }
            /// <summary>Default reference: the dBFS level of the scale's 0 mark.</summary>
            public int Reference { get { return (int)this["Reference"]; } }
            public int RefMax { get { return (int)this["RefMax"]; } }
            public int RefMin { get { return (int)this["RefMin"]; } }
            /// <summary>Default colour indexes (ColorTable) of the top, middle and bottom parts.</summary>
            public int TopColSeg { get { return (int)this["TopColSeg"]; } }
            public int MidColSeg { get { return (int)this["MidColSeg"]; } }
            public int BotColSeg { get { return (int)this["BotColSeg"]; } }
        }

        /// <summary>
        /// One meter segment per level, keyed by its value, with the texts shown for it.
        /// </summary>
        public class SegmentDataTable : TypedTable<SegmentRow>
        {
            public SegmentDataTable() : base("Segment")
            {
                Columns.Add("index", typeof(int));
                DataColumn value = Columns.Add("value", typeof(int));
                Columns.Add("dBFS", typeof(string));
                Columns.Add("dBr", typeof(string));
                Columns.Add("Reference", typeof(string));
                PrimaryKey = new[] { value };
            }

            /// <summary>
            /// Adds the segment at list position index for level value; for -18 the texts are
            /// "-18 dBFS", "-18 dBr" and "0 dBr = -18 dBFS".
            /// </summary>
            public SegmentRow AddSegmentRow(int index, int value)
            {
                string Level = value.ToString("+#;-#;0");
                SegmentRow row = (SegmentRow)NewRow();
                row["index"] = index;
                row["value"] = value;
                row["dBFS"] = Level + " dBFS";
                row["dBr"] = Level + " dBr";
                row["Reference"] = "0 dBr = " + Level + " dBFS";
                Rows.Add(row);
                return row;
            }

            public SegmentRow FindByvalue(int value)
            {
                return (SegmentRow)Rows.Find(value);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SegmentRow(builder);
            }
        }

        public class SegmentRow : DataRow
        {
            internal SegmentRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int index { get { return (int)this["index"]; } }
            public int value { get { return (int)this["value"]; } }
            public string dBFS { get { return (string)this["dBFS"]; } }
            public string dBr { get { return (string)this["dBr"]; } }
            public string Reference { get { return (string)this["Reference"]; } }
        }

        /// <summary>
        /// The meter colours the unit offers, keyed by colour index, as HTML colours.
        /// </summary>
        public class ColorTableDataTable : TypedTable<ColorTableRow>
        {
            public ColorTableDataTable() : base("ColorTable")
            {
                DataColumn index = Columns.Add("index", typeof(int));
                Columns.Add("HTML", typeof(string));
                PrimaryKey = new[] { index };
            }

            public ColorTableRow FindByindex(int index)
            {
                return (ColorTableRow)Rows.Find(index);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ColorTableRow(builder);
            }
        }

        public class ColorTableRow : DataRow
        {
            internal ColorTableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int index { get { return (int)this["index"]; } }
            public string HTML { get { return (string)this["HTML"]; } }
        }

        /// <summary>
        /// The ballistics in teMeterBallistics order, so a row's position is its value.
        /// </summary>
        public class MeterBallistictDataTable : TypedTable<MeterBallistictRow>
        {
            public MeterBallistictDataTable() : base("MeterBallistict")
            {
                Columns.Add("Text", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MeterBallistictRow(builder);
            }
        }

        public class MeterBallistictRow : DataRow
        {
            internal MeterBallistictRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Text { get { return (string)this["Text"]; } }
        }
    }
}
