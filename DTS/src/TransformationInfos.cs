/*
 * Wraps a COM collection of TransformationInfo objects so managed code can index it, count it and
 * walk it with foreach. Item is the default member, and GetEnumerator adapts the native enumerator
 * into an IEnumerator. The UseCache setting and the Refresh call are forwarded unchanged to the
 * native collection.
 */
using System.Collections;

namespace DTS
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("10030201-EB1C-11CF-AE6E-00AA004A34D5")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    [System.Reflection.DefaultMember("Item")]
    public interface TransformationInfos : IDTSStdObject, IEnumerable
    {
        [System.Runtime.InteropServices.DispId(2)]
        IDTSStdObject Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

        /// <summary>
        /// DispId 0 marks Item as the dispatch default member, which matches the DefaultMember
        /// attribute. The index is passed as a VARIANT, so a number or a string can be sent; the
        /// native collection decides which kinds it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TransformationInfo Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In]object Index);

        /// <summary>
        /// DispId -4 is the standard new-enumerator identifier, and FRestricted hides the method
        /// from scripting browsers. The custom marshaler turns the native enumerator into an
        /// IEnumerator, which is what lets foreach iterate the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(5)]
        int Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(5)]get; }
        [System.Runtime.InteropServices.DispId(10)]
        bool UseCache { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10)][param: System.Runtime.InteropServices.In]set; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        void Refresh();
    }
}
