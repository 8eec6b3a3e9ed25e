/*
 * Dual COM interface for a list of invoice lines, where Add creates and returns a new InvoiceItem
 * and Remove and Item take an integer index.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SDOv17
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("5E735B50-AA0B-43d4-A953-3FDF266C72E2")]
    public interface IInvoiceItemCollection
    {
        // Methods to add/remove/return InvoiceItem items from the collection

        [DispId(1)]
        InvoiceItem Add();

        [DispId(2)]
        void Remove(int index);

        /// <summary>
        /// Item is a method rather than an indexer, so COM clients pass the position as an
        /// argument.
        /// </summary>
        [DispId(3)]
        InvoiceItem Item(int index);
    }
}
