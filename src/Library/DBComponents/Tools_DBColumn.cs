using System;

namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// Reads a column value as T.
    /// </summary>
    public static class Tools_DBColumn<T>
    {
        /// <summary>
        /// Returns DefaultValue when the column is null, DBNull or empty, else the value as T.
        /// </summary>
        public static T FormatValue(object Value, T DefaultValue)
        {
            if (Value == null || Value == DBNull.Value || Value.ToString() == "")
                return DefaultValue;
            return (T)Convert.ChangeType(Value, typeof(T));
        }

        public static T GetValue(object Value, T DefaultValue)
        {
            return FormatValue(Value, DefaultValue);
        }
    }
}
