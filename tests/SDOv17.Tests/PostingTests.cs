using System;
using System.Reflection;
using Xunit;

namespace SDOv17.Tests
{
    public class PostingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temp company
        /// folder, and Company.Open, keyed by full path, gives it empty ledgers.
        /// </summary>
        private readonly SDO sdo = Helpers.Connected();

        // A header from GetInvoiceHeader() with every text field set.
        private InvoiceHeader Header(string accountRef)
        {
            InvoiceHeader hdr = sdo.GetInvoiceHeader();
            // Every string property is blanked so that none is left null; the test on empty notes
            // then nulls just NOTES_1 and ORDER_NUMBER, so those two are the only difference
            // between its two attempts.
            foreach (PropertyInfo property in typeof(InvoiceHeader).GetProperties())
            {
                if (property.PropertyType == typeof(string))
                {
                    property.SetValue(hdr, "");
                }
            }
            hdr.ACCOUNT_REF = accountRef;
            hdr.INVOICE_DATE = new DateTime(2026, 12, 1);
            return hdr;
        }

        private void AddLine(double net, double tax)
        {
            InvoiceItem line = sdo.GetInvoiceItemCollection().Add();
            line.Text = line.POST_TEXT = line.DESCRIPTION = "Consulting";
            line.NOMINAL_CODE = "4000";
            line.NET_AMOUNT = net;
            line.TAX_AMOUNT = tax;
        }

        private static double Balance(dynamic ledger, string accountRef)
        {
            // Asserting the find makes a missing account fail the test rather than read BALANCE
            // from wherever the cursor last was.
            Assert.True(ledger.Find(accountRef, false));
            return Convert.ToDouble(ledger.GetField("BALANCE"));
        }

        [Fact]
        public void PurchaseInvoiceRaisesSupplierBalance()
        {
            Helpers.AddAccount(sdo.GetSupplier(), "SUP001", "Supplies Ltd");

            // Net 100 plus tax 20 gives the 120 expected on the supplier's balance.
            Assert.True(Helpers.Quiet(() => sdo.PostPurchaseInvoice("SUP001", new DateTime(2026, 12, 1), "Paper", "P100", 100.0, 20.0, "5000", 1, 0)));
            Assert.Equal(120.0, Balance(sdo.GetSupplier(), "SUP001"));
        }

        [Fact]
        public void SalesInvoiceOfTwoLinesRaisesCustomerBalance()
        {
            Helpers.AddAccount(sdo.GetCustomer(), "ABC001", "Alpha Ltd");
            Header("ABC001");
            AddLine(100.0, 20.0);
            AddLine(50.0, 10.0);

            Assert.True(Helpers.Quiet(() => sdo.PostSalesInvoice()));
            // The two lines give (100 + 20) + (50 + 10) = 180.
            Assert.Equal(180.0, Balance(sdo.GetCustomer(), "ABC001"));
            Assert.Empty(sdo.GetInvoiceItemCollection());
        }

        [Fact]
        public void CreditNoteLowersCustomerBalance()
        {
            Helpers.AddAccount(sdo.GetCustomer(), "ABC001", "Alpha Ltd");
            Header("ABC001").INVOICE_TYPE_CODE = 2;
            AddLine(100.0, 20.0);
            Assert.True(Helpers.Quiet(() => sdo.PostSalesInvoice(sdoLedgerTypes.sdoLedgerInvoice)));
            Header("ABC001").INVOICE_TYPE_CODE = 3;
            AddLine(50.0, 10.0);

            Assert.True(Helpers.Quiet(() => sdo.PostSalesInvoice(sdoLedgerTypes.sdoLedgerCredit)));
            Assert.Equal(60.0, Balance(sdo.GetCustomer(), "ABC001"));
        }

        [Fact]
        public void UnknownAccountFailsWithDialog()
        {
            bool posted = true;
            Assert.Equal("SDOv17", Helpers.CloseDialog(() => posted = sdo.PostPurchaseInvoice("NOBODY", DateTime.Today, "Paper", "P100", 1.0, 0.0, "5000", 1, 0)));
            Assert.False(posted);

            Header("NOBODY");
            AddLine(1.0, 0.0);
            Assert.Equal("SDOv17", Helpers.CloseDialog(() => posted = sdo.PostSalesInvoice()));
            Assert.False(posted);

            Header("NOBODY");
            AddLine(1.0, 0.0);
            Assert.Equal("SDOv17", Helpers.CloseDialog(() => posted = sdo.PostSalesInvoice(sdoLedgerTypes.sdoLedgerInvoice)));
            Assert.False(posted);
        }

        [Fact]
        public void OnlyTheTypedPostingAcceptsEmptyNotesAndOrderNumbers()
        {
            Helpers.AddAccount(sdo.GetCustomer(), "ABC001", "Alpha Ltd");
            bool posted = true;
            InvoiceHeader hdr = Header("ABC001");
            hdr.NOTES_1 = hdr.ORDER_NUMBER = null;
            AddLine(100.0, 20.0);
            // The untyped posting must refuse the null fields. The final balance of 120 rather
            // than 240 also shows that this failed attempt added nothing.
            Assert.Equal("SDOv17", Helpers.CloseDialog(() => posted = sdo.PostSalesInvoice()));
            Assert.False(posted);

            hdr = Header("ABC001");
            hdr.NOTES_1 = hdr.ORDER_NUMBER = null;
            AddLine(100.0, 20.0);
            Assert.True(Helpers.Quiet(() => sdo.PostSalesInvoice(sdoLedgerTypes.sdoLedgerInvoice)));
            Assert.Equal(120.0, Balance(sdo.GetCustomer(), "ABC001"));
        }

        [Fact]
        public void AccountRefIsCutToEightCharacters()
        {
            Helpers.AddAccount(sdo.GetCustomer(), "ABCDEFGH", "Alpha Ltd");
            Header("ABCDEFGHIJ");
            AddLine(100.0, 20.0);
            Assert.True(Helpers.Quiet(() => sdo.PostSalesInvoice()));
            Header("ABCDEFGHIJ");
            AddLine(50.0, 10.0);
            Assert.True(Helpers.Quiet(() => sdo.PostSalesInvoice(sdoLedgerTypes.sdoLedgerInvoice)));

            Assert.Equal(180.0, Balance(sdo.GetCustomer(), "ABCDEFGH"));
        }
    }
}
