/*
 * Wraps a SqlDataReader so records can be filled by column name. Each getter finds the ordinal
 * with GetOrdinal and tests IsDBNull before calling the typed getter, which would throw on NULL.
 * Read must have returned true before any getter is called, and a misspelt column name throws from
 * GetOrdinal.
 */
using System;
using System.Data.SqlClient;

namespace zalraZo
{
    /// <summary>
    /// Reads an SqlDataReader's columns by name. A NULL column gives the records' default:
    /// 0, "", false or DateTime.MinValue.
    /// </summary>
    public class eDataReader
    {
        private SqlDataReader reader;

        public eDataReader(SqlDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public int GetInt32(string name)
        {
            int i = reader.GetOrdinal(name);
            // GetInt32 does no conversion, so the column must be an SQL int; a bigint or smallint
            // column throws InvalidCastException.
            return reader.IsDBNull(i) ? 0 : reader.GetInt32(i);
        }

        public string GetString(string name)
        {
            int i = reader.GetOrdinal(name);
            return reader.IsDBNull(i) ? "" : reader.GetString(i);
        }

        public DateTime GetDateTime(string name)
        {
            int i = reader.GetOrdinal(name);
            return reader.IsDBNull(i) ? DateTime.MinValue : reader.GetDateTime(i);
        }

        public decimal GetDecimal(string name)
        {
            int i = reader.GetOrdinal(name);
            return reader.IsDBNull(i) ? 0 : reader.GetDecimal(i);
        }

        public bool GetBoolean(string name)
        {
            int i = reader.GetOrdinal(name);
            return reader.IsDBNull(i) ? false : reader.GetBoolean(i);
        }
    }
}
