using System;

namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// Values given to empty fields. The date stays inside the SQL Server datetime range, so a
    /// default date can be written back.
    /// </summary>
    public static class Default_Value
    {
        public static DateTime DateValue = new DateTime(1900, 1, 1);
    }
}
