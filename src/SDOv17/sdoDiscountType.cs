/*
 * COM-visible discount kinds: none (0), a value discount (1), and quantity discounts A to E (2 to
 * 6).
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    public enum sdoDiscountType
    {
        sdoNoDiscount = 0,
        sdoValueDiscount,
        sdoQtyDiscountA,
        sdoQtyDiscountB,
        sdoQtyDiscountC,
        sdoQtyDiscountD,
        sdoQtyDiscountE
    }
}
