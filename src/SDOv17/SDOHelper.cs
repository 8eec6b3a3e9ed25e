using System.Reflection;

namespace SDOv17
{
    public static partial class SDOHelper
    {
        public static object Add(object oObject)
        {
            return oObject.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oObject, null);
        }
    }

}
