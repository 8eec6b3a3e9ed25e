/*
 * COM-visible invoice line kinds: stock (0), service (1), and quantity service (2).
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    public enum sdoInvoiceItemsType
    {
        sdoItemStock = 0,
        sdoItemService = 1,
        sdoItemQtyService = 2
    }

}
