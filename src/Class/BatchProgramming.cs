/*
 * Typed DataSet for a bulk programming run. Its one table, Unit, holds a mac string as primary key
 * and an ip string, and callers read and write these through UnitRow.
 */
using System;
using System.Data;

namespace AMP1_8_M.Class
{
    /// <summary>
    /// Data set of the units in a bulk programming run: table Unit, keyed by MAC, with each unit's address.
    /// </summary>
    public class BatchProgramming : DataSet
    {
        public UnitDataTable Unit = new UnitDataTable();

        public BatchProgramming()
        {
            Tables.Add(Unit);
        }

        public class UnitDataTable : DataTable
        {
            public UnitDataTable() : base("Unit")
            {
                // Columns.Add returns the new column, so mac is both created and made the key
                // here; adding a second row with an equal mac throws.
                PrimaryKey = new DataColumn[] { Columns.Add("mac", typeof(string)) };
                Columns.Add("ip", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(UnitRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UnitRow(builder);
            }

            public UnitRow FindBymac(string mac)
            {
                // Returns null when no row has this mac.
                return (UnitRow)Rows.Find(mac);
            }
        }

        public class UnitRow : DataRow
        {
            internal UnitRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ip
            {
                get { return (string)this["ip"]; }
                set { this["ip"] = value; }
            }
        }
    }
}
