/*
 * Declares a COM interface, extending IDTSStdObject, that takes any object passed as IDispatch and
 * returns a Properties collection for it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DTS
{
    [ComImport]
    [TypeLibType(4288)]
    [Guid("10020206-EB1C-11CF-AE6E-00AA004A34D5")]
    public interface _PropertiesProvider : IDTSStdObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Properties GetPropertiesForObject([In][MarshalAs(UnmanagedType.IDispatch)] object pObject);
    }
}
