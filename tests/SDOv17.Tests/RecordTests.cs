using Xunit;

namespace SDOv17.Tests
{
    public class RecordTests
    {
        [Fact]
        public void CustomersAreAddedBrowsedFoundEditedAndRemoved()
        {
            CustomerData customers = Helpers.Connected().GetCustomer();
            Helpers.AddAccount(customers, "ABC001", "Alpha Ltd");
            Helpers.AddAccount(customers, "BCD002", "Beta Ltd");

            Assert.Equal(2, customers.Count());
            Assert.True(customers.MoveFirst());
            Assert.Equal("ABC001", customers.GetField("ACCOUNT_REF"));
            Assert.True(customers.MoveNext());
            Assert.Equal("BCD002", customers.GetField("ACCOUNT_REF"));
            // Moving past the last of two records leaves the cursor one beyond the end, so
            // MoveNext gives false and IsEOF gives true; MovePrev then steps back onto BCD002.
            Assert.False(customers.MoveNext());
            Assert.True(customers.IsEOF());
            Assert.True(customers.MovePrev());
            Assert.Equal("BCD002", customers.GetField("ACCOUNT_REF"));
            // Move takes a one-based record number, so 1 is the first account added.
            customers.Move(1);
            Assert.Equal("ABC001", customers.GetField("ACCOUNT_REF"));
            // From the first record, MovePrev lands before the start, so it gives false and IsBOF
            // gives true.
            Assert.False(customers.MovePrev());
            Assert.True(customers.IsBOF());
            Assert.True(customers.MoveLast());
            Assert.Equal("BCD002", customers.GetField("ACCOUNT_REF"));

            Assert.True(customers.Find("ABC001", false));
            Assert.Equal("Alpha Ltd", customers.GetField("NAME"));
            Assert.True(customers.Edit());
            customers.SetField("NAME", "Alpha plc");
            Assert.True(customers.Update());
            // The second edit is cancelled, so "Dropped" is never written and the next find still
            // reads the value saved by the first Update.
            Assert.True(customers.Edit());
            customers.SetFieldAsString("NAME", "Dropped");
            Assert.True(customers.CancelUpdate());
            Assert.True(customers.Find("ABC001", false));
            Assert.Equal("Alpha plc", customers.GetField("NAME"));

            Assert.True(customers.CanRemove());
            Assert.True(customers.Remove());
            Assert.Equal(1, customers.Count());
            Assert.False(customers.Find("ABC001", false));
        }

        [Fact]
        public void SuppliersAreALedgerOfTheirOwn()
        {
            SDO sdo = Helpers.Connected();
            SupplierData suppliers = sdo.GetSupplier();
            Helpers.AddAccount(suppliers, "SUP001", "Supplies Ltd");

            Assert.True(suppliers.Find("SUP001", false));
            Assert.Equal("Supplies Ltd", suppliers.GetField("NAME"));
            Assert.Equal(1, suppliers.Count());
            // Customers and suppliers are separate lists of one company, so a supplier reference
            // is not found among customers.
            Assert.False(sdo.GetCustomer().Find("SUP001", false));
            Assert.Equal(0, sdo.GetCustomer().Count());
        }

        [Fact]
        public void FindMatchesExactlyOrByPrefixAndMissesUnknownReferences()
        {
            CustomerData customers = Helpers.Connected().GetCustomer();
            Helpers.AddAccount(customers, "ABC001", "Alpha Ltd");
            Helpers.AddAccount(customers, "ABD002", "Abbey Ltd");

            // No account is exactly "ABD", so the exact search misses. The prefix "ABD" matches
            // only ABD002, and "AB" matches both accounts but lands on the first in ledger order,
            // ABC001.
            Assert.False(customers.Find("ABD", false));
            Assert.True(customers.Find("ABD", true));
            Assert.Equal("ABD002", customers.GetField("ACCOUNT_REF"));
            Assert.True(customers.Find("AB", true));
            Assert.Equal("ABC001", customers.GetField("ACCOUNT_REF"));

            Assert.False(customers.Find("XYZ999", false));
            Assert.False(customers.Find("XYZ", true));
            // A failed find leaves the cursor where the last successful find put it, so NAME still
            // reads from ABC001.
            Assert.Equal("Alpha Ltd", customers.GetField("NAME"));
        }

        [Fact]
        public void InvoiceLinesAreAddedReadAndRemoved()
        {
            InvoiceItemCollection lines = Helpers.Connected().GetInvoiceItemCollection();
            lines.Add().DESCRIPTION = "Widgets";
            lines.Add().DESCRIPTION = "Gadgets";

            // Item is zero-based, so index 1 is the second line added.
            Assert.Equal("Gadgets", lines.Item(1).DESCRIPTION);
            // With two lines, index 2 is out of range: a dialog with an empty caption opens and
            // nothing is removed.
            Assert.Equal("", Helpers.CloseDialog(() => lines.Remove(2)));
            Assert.Equal(2, lines.Count);
            // Removing index 0 opens no dialog and drops "Widgets", so "Gadgets" moves to index 0.
            Assert.Null(Helpers.CloseDialog(() => lines.Remove(0)));
            Assert.Single(lines);
            Assert.Equal("Gadgets", lines.Item(0).DESCRIPTION);
        }
    }
}
