/*
 * Checks that the system and reference database connections open, and that opening the system
 * connection fails when a listed table is missing or the named setting doesn't exist.
 */
using SolvoRio.Library.DBComponents;
using SolvoRio.Library_Resources;
using SolvoRio.VELNENIA.CD3_Class;
using Xunit;

namespace Backend.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void SystemDatabaseConnects()
        {
            DBMethods DBAccess = new DBMethods();
            Assert.True(CD3_OpenConnection.CD3Table_Connect(ref DBAccess));
            // A true result isn't enough on its own: the connection held by DBAccess must also be
            // left open.
            Assert.Equal(System.Data.ConnectionState.Open, DBAccess.MSSQLConnection.State);
        }

        [Fact]
        public void ReferenceDatabaseConnects()
        {
            DBMethods DBAccess = new DBMethods();
            Assert.True(CD3_OpenConnection.RefTable_Connect(ref DBAccess));
        }

        [Fact]
        public void ATableThatIsNotThereFailsTheConnection()
        {
            DBMethods DBAccess = new DBMethods();
            // One missing name in the table list fails the call even though K3JOB exists.
            Assert.False(Open_Connection.OpenSystem_DBConnection("SystemDB", ref DBAccess, new[] { "K3JOB", "NOTATABLE" }));
            // An unknown setting name fails the call even with a valid table.
            Assert.False(Open_Connection.OpenSystem_DBConnection("NoSuchSetting", ref DBAccess, new[] { "K3JOB" }));
        }
    }
}
