/*
 * Dual COM interface for a cursor over supplier records. The Move calls change the current record,
 * and IsBOF and IsEOF report whether the position is past either end. Find looks up an account
 * reference, optionally by partial match. AddNew, Edit, Remove, Update and CancelUpdate return
 * bools, and named fields are read and written through GetField and SetField.
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [GuidAttribute("4FFF105D-7C35-49ed-AF4A-0CB979E430EE")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISupplierData
    {
        // Navigation functions

        [DispId(1)]
        bool MoveFirst();

        [DispId(2)]
        bool MoveNext();

        [DispId(3)]
        bool MovePrev();

        [DispId(4)]
        bool MoveLast();

        /// <summary>
        /// Unlike the bool-returning navigation calls, Move takes a record number and reports
        /// nothing.
        /// </summary>
        [DispId(5)]
        void Move(int recno);

        [DispId(6)]
        bool IsBOF();

        [DispId(7)]
        bool IsEOF();

        // Searching and update/edit

        [DispId(8)]
        bool Find(string accRef, bool partial);

        [DispId(9)]
        bool AddNew();

        [DispId(10)]
        bool Edit();

        [DispId(11)]
        bool Remove();

        [DispId(12)]
        bool Update();

        [DispId(13)]
        bool CancelUpdate();

        [DispId(14)]
        bool CanRemove();

        // Recordset status
        [DispId(15)]
        int Count();

        // Get and set fields in the supplier record

        [DispId(16)]
        object GetField(string strField);

        [DispId(17)]
        void SetField(string strField, object value);

        /// <summary>
        /// This is a text-only form of SetField, which accepts any object value.
        /// </summary>
        [DispId(18)]
        void SetFieldAsString(string strField, string value);
    }
}
