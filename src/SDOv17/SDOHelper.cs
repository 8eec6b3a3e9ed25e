/*
 * Reaches members of record objects by name through reflection, so callers need no compile-time
 * type; Read and Write share one lookup that gets the Fields property, calls Item with the field
 * name and then gets or sets Value on the result.
 */
using System.Reflection;

namespace SDOv17
{
    public static partial class SDOHelper
    {
        public static object Add(object oObject)
        {
            // Invokes a parameterless Add on the object and returns whatever it returns.
            return oObject.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oObject, null);
        }

        public static object Read(object oObject, string strField)
        {
            object oField = Field(oObject, strField);
            return oField.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, oField, null);
        }

        public static void Write(object oObject, string strField, object oValue)
        {
            object oField = Field(oObject, strField);
            oField.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, oField, new object[] { oValue });
        }

        private static object Field(object oObject, string strField)
        {
            object oFields = oObject.GetType().InvokeMember("Fields", BindingFlags.GetProperty, null, oObject, null);
            return oFields.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, oFields, new object[] { strField });
        }
    }

}
