/*
 * Gives COM clients cursor movement, account search, editing and named-field access over a single
 * PurchaseRecord created from the workspace passed to SetWorkspace. That call has to come first:
 * the record field is null until then, and each other method returns false, 0 or null, or does
 * nothing, while it is. Field values are read and written by name through SDOHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SageDataObject170;

namespace SDOv17
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients use the object only through ISupplierData, created
    /// under the ProgId below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("SDOv17.SupplierData")]
    public class SupplierData : ISupplierData
    {
        private WorkSpace workspace = null;
        private SDOEngine engine = null;
        private PurchaseRecord purchaseRecord = null;
        
        public SupplierData()
        {
            workspace = null;
            engine = null;
            purchaseRecord = null;
        }

        public void SetWorkspace(SageDataObject170.WorkSpace ws, SageDataObject170.SDOEngine sdo)
        {
            workspace = ws;
            engine = sdo;
            // A second call swaps in a new record from the new workspace; the cast throws
            // InvalidCastException when CreateObject yields a different type.
            purchaseRecord = (PurchaseRecord)ws.CreateObject("PurchaseRecord");
        }

        public bool IsBOF()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.IsBOF();
        }

        public bool IsEOF()
        {
            // Gives false when no record is set, so end of data alone cannot signal the unset
            // state.
            if (purchaseRecord == null) return false;
            return purchaseRecord.IsEOF();
        }

        public void Move(int recno)
        {
            if (purchaseRecord == null) return;
            purchaseRecord.Move(recno);
        }

        public bool MoveFirst()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.MoveFirst();
        }

        public bool MovePrev()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.MovePrev();
        }

        public bool MoveNext()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.MoveNext();
        }

        public bool MoveLast()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.MoveLast();
        }

        public bool Find(string accRef, bool partial)
        {
            if (purchaseRecord == null) return false;
            try
            {
                // The search key goes into ACCOUNT_REF before Find because Find receives only the
                // partial flag; failures in either step pop up a message box and return false.
                SDOHelper.Write(purchaseRecord, "ACCOUNT_REF", accRef);
                return purchaseRecord.Find(partial);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

        }

        public bool AddNew()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.AddNew();
        }

        public bool Edit()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.Edit();
        }

        public bool Remove()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.Remove();
        }

        public bool Update()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.Update();
        }

        public bool CancelUpdate()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.CancelUpdate();
        }

        public bool CanRemove()
        {
            if (purchaseRecord == null) return false;
            return purchaseRecord.CanRemove();
        }

        public int Count()
        {
            if (purchaseRecord == null) return 0;
            // Zero here may mean either an empty set or no record yet.
            return purchaseRecord.Count;
        }

        public object GetField(string strField)
        {
            if (purchaseRecord == null) return null;
            // Errors from the named-field lookup are not caught and propagate to the caller.
            return SDOHelper.Read(purchaseRecord, strField);
        }

        public void SetField(string strField, object value)
        {
            if (purchaseRecord == null) return;
            SDOHelper.Write(purchaseRecord, strField, value);

        }

        public void SetFieldAsString(string strField, string value)
        {
            if (purchaseRecord == null) return;
            // Same path as SetField; the string is passed on as an object.
            SDOHelper.Write(purchaseRecord, strField, value);

        }

    }
}
