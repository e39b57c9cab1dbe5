/*
 * Describes the COM dual interface for a single transformation. It exposes the transform server
 * object with its properties and parameter, the source and destination column collections, and
 * settings that control how large binary values are buffered or held in memory.
 */
namespace DTS
{
    using System;
    using System.Runtime.InteropServices;

    

    [ComImport, Guid("10020D06-EB1C-11CF-AE6E-00AA004A34D5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface Transformation : DTS.IDTSStdObject
    {
        #region IDTSStdObject Interface

        [DispId(2)]
        DTS.IDTSStdObject Parent { get; }

        [DispId(7)]
        DTS.Properties Properties { get; }

        [DispId(9)]
        string Name { get; set; }

        #endregion

        #region Transformation Interface

        /// <summary>
        /// Returned as an IDispatch pointer, so callers get a late-bound object and reach its
        /// members through dynamic or reflection.
        /// </summary>
        [DispId(10)]
        object TransformServer { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(11)]
        DTS.Properties TransformServerProperties { get; }

        /// <summary>
        /// Marshalled as a VARIANT in both directions, so any value a VARIANT can hold can be set,
        /// and reading it returns a boxed object.
        /// </summary>
        [DispId(12)]
        object TransformServerParameter { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(13)]
        int TransformFlags { get; set; }

        [DispId(14)]
        DTS.Columns SourceColumns { get; }

        [DispId(15)]
        DTS.Columns DestinationColumns { get; }

        [DispId(16)]
        DTS.DTSForceMode ForceSourceBlobsBuffered { get; set; }

        [DispId(17)]
        bool ForceBlobsInMemory { get; set; }

        [DispId(18)]
        int InMemoryBlobSize { get; set; }

        [DispId(19)]
        string TransformServerID { [return: MarshalAs(UnmanagedType.BStr)] get; }

        #endregion
    }
}
