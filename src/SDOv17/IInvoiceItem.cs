/*
 * Declares the dual COM interface for one invoice line, with twelve read/write properties for
 * text, amounts, tax, nominal code, department and unit price. Each property has a fixed dispatch
 * ID, so late-bound COM callers find it by number.
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("6009D8CE-7953-42c8-932E-E041ADFD412B")]
    public interface IInvoiceItem
    {
        // Matching properties of the InvoiceItem class

        [DispId(1)]
        string Text { get; set; }

        [DispId(2)]
        string POST_TEXT {get; set;}

        [DispId(3)]
        int SERVICE_ITEM_LINES {get; set;}

        [DispId(4)]
        double NET_AMOUNT{get; set;}

        [DispId(5)]
        double FULL_NET_AMOUNT{get; set;}

        [DispId(6)]
        double TAX_AMOUNT{get; set;}

        [DispId(7)]
        string NOMINAL_CODE{get; set;}

        /// <summary>
        /// TAX_CODE and DEPT_NUMBER are 16-bit shorts, so values outside -32768 to 32767 cannot be
        /// passed.
        /// </summary>
        [DispId(8)]
        short TAX_CODE{get; set;}

        [DispId(9)]
        double TAX_RATE{get; set;}

        [DispId(10)]
        short DEPT_NUMBER{get; set;}

        [DispId(11)]
        string DESCRIPTION {get; set;}

        [DispId(12)]
        double UNIT_PRICE{get; set;}
    }
}
