// Stand-in for Sage Data Objects v17: SalesRecord (customers) and PurchaseRecord (suppliers),
// a cursor over one ledger of a company. Sage 50 and its SDK can't be had here; see README.md.
using System;
using System.Collections.Generic;

namespace SageDataObject170
{
    public class Record : FieldData
    {
        private readonly List<Dictionary<string, object>> ledger;
        private int position;
        private bool adding;
        private bool editing;

        internal Record(List<Dictionary<string, object>> ledger)
        {
            this.ledger = ledger;
        }

        public int Count
        {
            get { return ledger.Count; }
        }

        // Writes stay pending; a read falls back on the record under the cursor, or on nothing after AddNew.
        internal override object Read(string name)
        {
            object value;
            if (values.TryGetValue(name, out value) || adding || !OnRecord())
            {
                return value;
            }
            ledger[position].TryGetValue(name, out value);
            return value;
        }

        public bool IsBOF()
        {
            return ledger.Count == 0 || position < 0;
        }

        public bool IsEOF()
        {
            return ledger.Count == 0 || position >= ledger.Count;
        }

        public bool MoveFirst()
        {
            return Land(0);
        }

        public bool MoveLast()
        {
            return Land(ledger.Count - 1);
        }

        public bool MoveNext()
        {
            return Land(Math.Min(position + 1, ledger.Count));
        }

        public bool MovePrev()
        {
            return Land(Math.Max(position - 1, -1));
        }

        public bool Move(int recno)
        {
            return recno >= 1 && recno <= ledger.Count && Land(recno - 1);
        }

        public bool Find(bool partial)
        {
            string key = Convert.ToString(Read("ACCOUNT_REF"));
            values.Remove("ACCOUNT_REF");
            int found = partial
                ? ledger.FindIndex(r => Convert.ToString(r["ACCOUNT_REF"]).StartsWith(key, StringComparison.Ordinal))
                : ledger.IndexOf(Company.FindAccount(ledger, key));
            return found >= 0 && Land(found);
        }

        public bool AddNew()
        {
            CancelUpdate();
            adding = true;
            return true;
        }

        public bool Edit()
        {
            CancelUpdate();
            editing = OnRecord();
            return editing;
        }

        public bool Update()
        {
            if (adding)
            {
                object accountRef;
                values.TryGetValue("ACCOUNT_REF", out accountRef);
                if (string.IsNullOrEmpty(Convert.ToString(accountRef)) || Company.FindAccount(ledger, accountRef) != null)
                {
                    return false;
                }
                ledger.Add(new Dictionary<string, object>(values));
                return Land(ledger.Count - 1);
            }
            if (editing && OnRecord())
            {
                foreach (KeyValuePair<string, object> pair in values)
                {
                    ledger[position][pair.Key] = pair.Value;
                }
                return Land(position);
            }
            return false;
        }

        public bool CancelUpdate()
        {
            values.Clear();
            adding = false;
            editing = false;
            return true;
        }

        public bool CanRemove()
        {
            object balance;
            return OnRecord() && (!ledger[position].TryGetValue("BALANCE", out balance) || Convert.ToDouble(balance) == 0);
        }

        public bool Remove()
        {
            if (!CanRemove())
            {
                return false;
            }
            ledger.RemoveAt(position);
            Land(position);
            return true;
        }

        private bool OnRecord()
        {
            return position >= 0 && position < ledger.Count;
        }

        // Moves the cursor, dropping pending changes; true when it lands on a record.
        private bool Land(int index)
        {
            CancelUpdate();
            position = index;
            return OnRecord();
        }
    }

    public class SalesRecord : Record
    {
        internal SalesRecord(List<Dictionary<string, object>> customers) : base(customers)
        {
        }
    }

    public class PurchaseRecord : Record
    {
        internal PurchaseRecord(List<Dictionary<string, object>> suppliers) : base(suppliers)
        {
        }
    }
}
