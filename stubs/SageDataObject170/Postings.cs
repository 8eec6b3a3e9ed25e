// Stand-in for Sage Data Objects v17: TransactionPost (purchase invoices to a supplier) and
// InvoicePost (sales invoices and credit notes to a customer), kept in memory.
// Sage 50 and its SDK can't be had here; see README.md.
using System;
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

    // What both postings share: the company, a header, and lines of type T.
    public class Posting<T> where T : FieldData, new()
    {
        internal readonly WorkSpace workspace;
        internal readonly Company company;

        internal Posting(WorkSpace workspace, Company company)
        {
            this.workspace = workspace;
            this.company = company;
            Header = new FieldData();
            Items = new ItemList<T>();
        }

        public FieldData Header { get; private set; }

        public ItemList<T> Items { get; private set; }

        // The lines' NET_AMOUNT + TAX_AMOUNT.
        protected double Gross()
        {
            return Items.Sum(i => Convert.ToDouble(i.Read("NET_AMOUNT")) + Convert.ToDouble(i.Read("TAX_AMOUNT")));
        }
    }

    public class TransactionPost : Posting<SplitData>
    {
        internal TransactionPost(WorkSpace workspace, Company company) : base(workspace, company)
        {
        }

        public bool Update()
        {
            workspace.Post(company.Suppliers, "supplier", Header.Read("ACCOUNT_REF"), Gross());
            return true;
        }
    }

    public class InvoicePost : Posting<InvoiceItem>
    {
        internal InvoicePost(WorkSpace workspace, Company company) : base(workspace, company)
        {
        }

        public InvoiceType Type { get; set; }

        public int GetNextNumber()
        {
            return company.LastInvoiceNumber + 1;
        }

        public bool Update()
        {
            double gross = Gross();
            workspace.Post(company.Customers, "customer", Header.Read("ACCOUNT_REF"), Type == InvoiceType.INVOICE_SCN ? -gross : gross);
            company.LastInvoiceNumber = Math.Max(company.LastInvoiceNumber, Convert.ToInt32(Header.Read("INVOICE_NUMBER")));
            return true;
        }
    }
}
