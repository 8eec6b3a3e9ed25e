/*
 * Dual COM entry point for the API. TestConnection and Connect take the same path, username,
 * password and unique arguments, and Disconnect takes none. The other members return supplier,
 * customer, invoice header and invoice item objects or post invoices, and each posting call
 * reports its outcome as a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("B7A42CDB-5923-49a4-9F57-AF0FA4BB99DF")]
    public interface ISDO
    {
        // The API interface

        [DispId(1)]
        bool TestConnection(string path, string username, 
            string password, string unique);

        [DispId(2)]
        bool Connect(string path, string username, 
            string password, string unique);

        [DispId(3)]
        void Disconnect();

        [DispId(4)]
        SupplierData GetSupplier();

        [DispId(5)]
        CustomerData GetCustomer();

        [DispId(6)]
        InvoiceItemCollection GetInvoiceItemCollection();

        [DispId(7)]
        InvoiceHeader GetInvoiceHeader();

        /// <summary>
        /// PostPurchaseInvoice receives every posting value as a parameter, while the
        /// PostSalesInvoice forms take none beyond an optional ledger type.
        /// </summary>
        [DispId(8)]
        bool PostPurchaseInvoice(string accountRef, DateTime dueDate,
                            string details, string invNo, 
                            double netAmt, double taxAmt, string nomCode,
                            int taxCode, int deptCode);

        [DispId(9)]
        bool PostSalesInvoice();

        /// <summary>
        /// This overload has its own dispatch ID, 10, so late-bound callers can choose it
        /// separately from the form with no arguments, which has ID 9.
        /// </summary>
        [DispId(10)]
        bool PostSalesInvoice(sdoLedgerTypes LedgerType);
    }
}
