/*
 * Keeps an ordered list of InvoiceItem objects for COM clients on top of CollectionBase.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SDOv17
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("SDOv17.InvoiceItemCollection")]
    public class InvoiceItemCollection : CollectionBase , IInvoiceItemCollection
    {
        public InvoiceItemCollection()
        {
        }

        public InvoiceItem Add()
        {
            // Items are created here and handed back, so callers fill in the returned instance.
            InvoiceItem invItem = new InvoiceItem();
            List.Add(invItem);
            return invItem;
        }

        public void Remove(int index)
        {
            // Valid indexes run from 0 to Count-1; with three items, Remove(3) shows a message and
            // leaves the list unchanged.
            if (index > List.Count - 1 || index < 0)
            {
                MessageBox.Show("Index out of bounds");
            }
            else
            {
                List.RemoveAt(index);
            }
        }

        public InvoiceItem Item(int index)
        {
            return (InvoiceItem) List[index];
        }


    }
}
