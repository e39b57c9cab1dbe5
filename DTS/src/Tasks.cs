/*
 * Declares a COM collection of Task interfaces that reports its Parent and Count, returns members
 * through Item, supports foreach, and is changed with Add, Remove, Insert and New. Each call goes
 * straight to the COM object behind the interface. As with any imported COM interface, members
 * bind to function-table slots in declaration order, so they must not be reordered.
 */
namespace DTS {
    using Microsoft.Win32;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    
    
    [ComImport()]
    [Guid("10020905-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(4288)]
    [DefaultMember("Item")]
    public interface Tasks : IDTSStdObject, IEnumerable {

        [DispId(2)]
        IDTSStdObject Parent { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Task Item([In()] 
            [MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        [DispId(5)]
        int Count { [DispId(5)] get; }

        [DispId(100)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] Task Object);
        
        /// <summary>
        /// Index here, like Position in Insert and Index in Item, crosses as a VARIANT, so the
        /// caller picks its type and the interface does not restrict it.
        /// </summary>
        [DispId(101)]
        void Remove([In()] 
            [MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(102)]
        void Insert([In()] 
            [MarshalAs(UnmanagedType.Struct)] object Position, 
            [In()] [MarshalAs(UnmanagedType.Interface)] Task Object);
        
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Task New([In()] 
            [MarshalAs(UnmanagedType.BStr)] string bstrID);
    }
}
