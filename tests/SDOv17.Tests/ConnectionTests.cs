using System.IO;
using SageDataObject170;
using Xunit;

namespace SDOv17.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void RegisteredTestsThenConnectsAndDisconnects()
        {
            SDOEngine.Registered = true;
            SDO sdo = new SDO();
            string company = Helpers.NewCompany();

            Assert.True(Helpers.Quiet(() => sdo.TestConnection(company, "MANAGER", "", "u")));
            Assert.True(Helpers.Quiet(() => sdo.Connect(company, "MANAGER", "", "u")));
            Assert.True(Helpers.Quiet(() => sdo.TestConnection(company, "MANAGER", "", "u")));
            sdo.GetCustomer();
            sdo.Disconnect();
            Assert.ThrowsAny<System.Exception>(() => sdo.GetCustomer());
        }

        [Fact]
        public void MissingCompanyFolderShowsErrorAndFails()
        {
            SDOEngine.Registered = true;
            SDO sdo = new SDO();
            string missing = Path.Combine(Helpers.NewCompany(), "missing");
            bool connected = true;

            Assert.Equal("SDOv17", Helpers.CloseDialog(() => connected = sdo.Connect(missing, "MANAGER", "", "u")));
            Assert.False(connected);
        }

        [Fact]
        public void UnregisteredConnectIsRefused()
        {
            // The switch is static and outlives each test, so it is cleared here explicitly; tests
            // run one at a time, so no other test can change it meanwhile.
            SDOEngine.Registered = false;
            SDO sdo = new SDO();
            string company = Helpers.NewCompany();
            bool connected = true;

            Assert.Equal("SDOv17", Helpers.CloseDialog(() => connected = sdo.Connect(company, "MANAGER", "", "u")));
            Assert.False(connected);
        }
    }
}
