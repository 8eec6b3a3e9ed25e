/*
 * Wraps one SalesRecord obtained from a caller-supplied workspace and exposes its cursor movement,
 * search, editing and named-field access to COM clients. A host must call SetWorkspace first;
 * until then every other method returns false, 0 or null, or does nothing. Field reads and writes
 * pass through SDOHelper, which finds fields by name at run time.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SageDataObject170;

namespace SDOv17
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only the members of ICustomerData, reached
    /// under the ProgId below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("SDOv17.CustomerData")]
    public class CustomerData : ICustomerData
    {
        private WorkSpace workspace = null;
        private SDOEngine engine = null;
        private SalesRecord salesRecord = null;

        public CustomerData()
        {
            workspace = null;
            engine = null;
            salesRecord = null;
        }

        public void SetWorkspace(SageDataObject170.WorkSpace ws, SageDataObject170.SDOEngine sdo)
        {
            workspace = ws;
            engine = sdo;
            // Calling this again replaces the record with a fresh one from the new workspace; the
            // cast throws InvalidCastException if CreateObject returns some other type.
            salesRecord = (SalesRecord) ws.CreateObject("SalesRecord");
        }

        public bool IsBOF()
        {
            if (salesRecord == null) return false;
            return salesRecord.IsBOF();
        }

        public bool IsEOF()
        {
            // Reports false, not true, while no record is set, so a loop that waits only for end
            // of data will not stop before SetWorkspace.
            if (salesRecord == null) return false;
            return salesRecord.IsEOF();
        }

        public void Move(int recno)
        {
            if (salesRecord == null) return;
            salesRecord.Move(recno);
        }

        public bool MoveFirst()
        {
            if (salesRecord == null) return false;
            return salesRecord.MoveFirst();
        }

        public bool MovePrev()
        {
            if (salesRecord == null) return false;
            return salesRecord.MovePrev();
        }

        public bool MoveNext()
        {
            if (salesRecord == null) return false;
            return salesRecord.MoveNext();
        }

        public bool MoveLast()
        {
            if (salesRecord == null) return false;
            return salesRecord.MoveLast();
        }

        public bool Find(string accRef, bool partial)
        {
            if (salesRecord == null) return false; 
            try
            {
                // Find takes only the partial flag, so the account reference is placed in the
                // ACCOUNT_REF field before the call; any exception from either step is shown in a
                // message box and reported as false.
                SDOHelper.Write(salesRecord, "ACCOUNT_REF" , accRef);
                return salesRecord.Find(partial);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

        }

        public bool AddNew()
        {
            if (salesRecord == null) return false;
            return salesRecord.AddNew();
        }

        public bool Edit()
        {
            if (salesRecord == null) return false;
            return salesRecord.Edit();
        }

        public bool Remove()
        {
            if (salesRecord == null) return false;
            return salesRecord.Remove();
        }

        public bool Update()
        {
            if (salesRecord == null) return false;
            return salesRecord.Update();
        }

        public bool CancelUpdate()
        {
            if (salesRecord == null) return false;
            return salesRecord.CancelUpdate();
        }

        public bool CanRemove()
        {
            if (salesRecord == null) return false;
            return salesRecord.CanRemove();
        }

        public int Count()
        {
            if (salesRecord == null) return 0;
            return salesRecord.Count;
        }

        public object GetField(string strField)
        {
            if (salesRecord == null) return null;
            // Unlike Find, exceptions from the field lookup are not caught here and reach the
            // caller.
            return SDOHelper.Read(salesRecord, strField);
        }

        public void SetField(string strField, object value)
        {
            if (salesRecord == null) return;
            SDOHelper.Write(salesRecord, strField, value);

        }

        public void SetFieldAsString(string strField, string value)
        {
            if (salesRecord == null) return;
            SDOHelper.Write(salesRecord, strField, value);

        }


    }
}
