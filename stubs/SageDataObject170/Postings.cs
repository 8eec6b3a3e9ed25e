// Stand-in for Sage Data Objects v17: TransactionPost (purchase invoices to a supplier) and
// InvoicePost (sales invoices and credit notes to a customer), kept in memory.
// Sage 50 and its SDK can't be had here; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SageDataObject170
{
    public enum InvoiceType
    {
        INVOICE_SDN = 1,
        INVOICE_SCN = 2
    }

    public class SplitData : FieldData
    {
    }

    public class InvoiceItem : FieldData
    {
        public string Text { get; set; }
    }

    public class TransactionPost
    {
        private readonly WorkSpace workspace;
        private readonly Company company;

        internal TransactionPost(WorkSpace workspace, Company company)
        {
            this.workspace = workspace;
            this.company = company;
            Header = new FieldData();
            Items = new ItemList<SplitData>();
        }

        public FieldData Header { get; private set; }

        public ItemList<SplitData> Items { get; private set; }

        public bool Update()
        {
            workspace.Post(company.Suppliers, "supplier", Header.Read("ACCOUNT_REF"), Gross(Items));
            return true;
        }

        internal static double Gross(IEnumerable<FieldData> items)
        {
            return items.Sum(i => Convert.ToDouble(i.Read("NET_AMOUNT")) + Convert.ToDouble(i.Read("TAX_AMOUNT")));
        }
    }

    public class InvoicePost
    {
        private readonly WorkSpace workspace;
        private readonly Company company;

        internal InvoicePost(WorkSpace workspace, Company company)
        {
            this.workspace = workspace;
            this.company = company;
            Header = new FieldData();
            Items = new ItemList<InvoiceItem>();
        }

        public InvoiceType Type { get; set; }

        public FieldData Header { get; private set; }

        public ItemList<InvoiceItem> Items { get; private set; }

        public int GetNextNumber()
        {
            return company.LastInvoiceNumber + 1;
        }

        public bool Update()
        {
            double gross = TransactionPost.Gross(Items);
            workspace.Post(company.Customers, "customer", Header.Read("ACCOUNT_REF"), Type == InvoiceType.INVOICE_SCN ? -gross : gross);
            company.LastInvoiceNumber = Math.Max(company.LastInvoiceNumber, Convert.ToInt32(Header.Read("INVOICE_NUMBER")));
            return true;
        }
    }
}
