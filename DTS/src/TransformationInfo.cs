/*
 * Exposes a read-only COM description of a transformation entry: every member has only a getter,
 * so managed code can inspect these objects but cannot change them. The TransformationInfos
 * collection returns them from its Item method and its enumerator, and each string arrives as a
 * BSTR.
 */
namespace DTS
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("10030210-EB1C-11CF-AE6E-00AA004A34D5")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    public interface TransformationInfo : IDTSStdObject
    {
        /// <summary>
        /// Parent and Properties keep DispIds 2 and 7 here as they do in the other interfaces.
        /// Dispatch identifiers are scoped to a single interface, so the repeated numbers do not
        /// collide.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        IDTSStdObject Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        [System.Runtime.InteropServices.DispId(7)]
        Properties Properties { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(7)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        [System.Runtime.InteropServices.DispId(9)]
        string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(9)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        /// <summary>
        /// The jump from DispId 9 to 11 comes from the native type library and must be kept as it
        /// is, or late-bound callers would reach the wrong member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(11)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        /// <summary>
        /// ClassID is a BSTR string rather than a Guid, so any conversion to a Guid is left to the
        /// caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        string ClassID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(12)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        [System.Runtime.InteropServices.DispId(13)]
        string ImplementationFileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(13)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        [System.Runtime.InteropServices.DispId(14)]
        string ImplementationFileVersionString { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(14)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
    }
}
