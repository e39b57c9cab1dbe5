/*
 * Declares a COM collection of TaskLogRecord interfaces that callers can walk in two ways: with
 * foreach through the marshaled enumerator, or cursor-style by reading EOF and calling Next.
 */
namespace DTS {
    using Microsoft.Win32;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    
    
    [ComImport()]
    [Guid("10030901-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(4288)]
    public interface TaskLogRecords : IDTSStdObject, IEnumerable {

        /// <summary>
        /// Dispatch id -4 is the standard COM enumeration slot, and the custom marshaler wraps the
        /// returned COM enumerator as a .NET IEnumerator.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        [DispId(10)]
        bool EOF { [DispId(10)] get; }

        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TaskLogRecord Next();
    }
}
