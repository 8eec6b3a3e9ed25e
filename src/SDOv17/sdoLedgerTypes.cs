/*
 * Exposes two ledger kinds, numbered 1 and 2, to COM clients.
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    public enum sdoLedgerTypes
    {
        sdoLedgerInvoice = 1,
        sdoLedgerCredit = 2
    }
}
