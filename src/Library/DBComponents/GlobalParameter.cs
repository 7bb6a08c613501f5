using System;

namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// Settings of the running program: the current branch and the date given to empty date fields.
    /// </summary>
    public static class GlobalParameter
    {
        public static string BranchID = "";
        public static DateTime DefaultDate = Default_Value.DateValue;
    }
}
