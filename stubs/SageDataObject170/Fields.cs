// Stand-in for Sage Data Objects v17: named fields, reached as Fields.Item(name).Value.
// Sage 50 and its SDK can't be had here; see README.md.
using System.Collections;
using System.Collections.Generic;

namespace SageDataObject170
{
    public class FieldData
    {
        protected Dictionary<string, object> values = new Dictionary<string, object>();

        public Fields Fields
        {
            get { return new Fields(this); }
        }

        internal virtual object Read(string name)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }

        internal virtual void Write(string name, object value)
        {
            values[name] = value;
        }
    }

    public class Fields
    {
        private readonly FieldData data;

        internal Fields(FieldData data)
        {
            this.data = data;
        }

        public Field Item(string name)
        {
            return new Field(data, name);
        }
    }

    public class Field
    {
        private readonly FieldData data;
        private readonly string name;

        internal Field(FieldData data, string name)
        {
            this.data = data;
            this.name = name;
        }

        public object Value
        {
            get { return data.Read(name); }
            set { data.Write(name, value); }
        }
    }

    public class ItemList<T> : IEnumerable<T> where T : new()
    {
        private readonly List<T> list = new List<T>();

        public T Add()
        {
            T item = new T();
            list.Add(item);
            return item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
