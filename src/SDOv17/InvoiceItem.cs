/*
 * Holds the values of one invoice line as independent read/write properties for COM clients, each
 * returning exactly what was last set. Nothing computes TAX_AMOUNT from NET_AMOUNT and TAX_RATE,
 * or NET_AMOUNT from UNIT_PRICE. A caller that changes one value must update the related ones
 * itself.
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    /// <summary>
    /// This class uses the same COM exposure as InvoiceHeader: it is creatable by ProgId, and its
    /// members are reachable from COM only through IInvoiceItem.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("SDOv17.InvoiceItem")]
    public class InvoiceItem : IInvoiceItem
    {
        /// <summary>
        /// Text and POST_TEXT are separate strings, and any string left unset reads back as null.
        /// </summary>
        private string strText;
        private string strPOST_TEXT;
        private int intSERVICE_ITEM_LINES;
        private double dbNET_AMOUNT;
        /// <summary>
        /// FULL_NET_AMOUNT is stored apart from NET_AMOUNT, and nothing here derives one from the
        /// other.
        /// </summary>
        private double dbFULL_NET_AMOUNT;
        private double dbTAX_AMOUNT;
        private string strNOMINAL_CODE;
        private short shTAX_CODE;
        private double dbTAX_RATE;
        private short shDEPT_NUMBER;
        private string strDESCRIPTION;
        private double dbUNIT_PRICE;

        /// <summary>
        /// COM activation needs this public parameterless constructor. All fields start at their
        /// defaults: null strings and zero numbers.
        /// </summary>
        public InvoiceItem() { }

        public string Text
        {
            get { return strText; }
            set { strText = value; }
        }

        public string POST_TEXT
        {
            get { return strPOST_TEXT; }
            set { strPOST_TEXT = value; }
        }

        public int SERVICE_ITEM_LINES
        {
            get { return intSERVICE_ITEM_LINES; }
            set { intSERVICE_ITEM_LINES = value; }
        }

        public double NET_AMOUNT
        {
            get { return dbNET_AMOUNT; }
            set { dbNET_AMOUNT = value; }
        }

        public double FULL_NET_AMOUNT
        {
            get { return dbFULL_NET_AMOUNT; }
            set { dbFULL_NET_AMOUNT = value; }
        }

        public double TAX_AMOUNT
        {
            get { return dbTAX_AMOUNT; }
            set { dbTAX_AMOUNT = value; }
        }

        public string NOMINAL_CODE
        {
            get { return strNOMINAL_CODE; }
            set { strNOMINAL_CODE = value; }
        }

        public short TAX_CODE
        {
            get { return shTAX_CODE; }
            set { shTAX_CODE = value; }
        }

        public double TAX_RATE
        {
            get { return dbTAX_RATE; }
            set { dbTAX_RATE = value; }
        }

        public short DEPT_NUMBER
        {
            get { return shDEPT_NUMBER; }
            set { shDEPT_NUMBER = value; }
        }

        public string DESCRIPTION
        {
            get { return strDESCRIPTION; }
            set { strDESCRIPTION = value; }
        }

        public double UNIT_PRICE
        {
            get { return dbUNIT_PRICE; }
            set { dbUNIT_PRICE = value; }
        }
    }
}
