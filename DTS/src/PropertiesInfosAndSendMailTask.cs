/*
 * Declares .NET bindings for a set of COM interfaces and one COM class in the DTS namespace, so
 * managed code can call objects the native library implements. The collections (Properties,
 * ScriptingLanguageInfos, SavedPackageInfos) each expose a count, indexed lookup through a VARIANT
 * index, and an enumerator. Property and ScriptingLanguageInfo items point back to a parent and
 * hand out their own Properties collection. PropertiesProviderClass is the only class: creating it
 * makes the runtime create the COM class named by its Guid, and GetPropertiesForObject returns a
 * Properties collection for an IDispatch object. No managed code runs here; every member is
 * forwarded to the COM object.
 */
namespace DTS {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using System.Collections;
    using System.Reflection;

    /// <summary>
    /// The runtime matches this interface to the native one by its Guid, not by its name, so the
    /// Guid must match exactly. Members are bound in declaration order, so reordering, adding or
    /// removing members changes which native slot each call reaches.
    /// </summary>
    [Guid("10020001-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    [DefaultMember("Item")]
    public interface Properties : IDTSStdObject, IEnumerable {

        [DispId(2)]
        IDTSStdObject Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Item is the default member (see DefaultMember), so late-bound callers can index the
        /// collection directly. The index is marshaled as a VARIANT, so the boxed value is
        /// converted and passed as is. The COM object decides which kinds of index it accepts and
        /// what happens when none matches.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Property Item(
            [MarshalAs(UnmanagedType.Struct)] [In()] object Index);

        /// <summary>
        /// Hides IEnumerable.GetEnumerator with the COM-declared enumerator. The
        /// EnumeratorToEnumVariantMarshaler custom marshaler wraps the native enumerator so foreach
        /// over the collection works. The marshaler is located by its full assembly-qualified name,
        /// so that string must resolve at run time.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Count has only a getter, and the interface declares no add or remove members, so the
        /// collection cannot be changed through this interface.
        /// </summary>
        [DispId(5)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }

    /// <summary>
    /// Stores named values, each a VARIANT keyed by a BSTR name. Read and Write are its only
    /// members, and nothing here lists which names exist, so a caller has to know them in advance.
    /// </summary>
    [Guid("10021005-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    public interface PropertyBag : IDTSStdObject {

        /// <summary>
        /// Returns the stored VARIANT as a boxed object, which the caller casts to the type it
        /// expects.
        /// </summary>
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Read(
            [MarshalAs(UnmanagedType.BStr)] [In()] string bstrPropertyName);

        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Write(
            [MarshalAs(UnmanagedType.BStr)] [In()] string bstrPropertyName, 
            [MarshalAs(UnmanagedType.Struct)] [In()] object Value);
    }

    /// <summary>
    /// A single named value. Value is the default member, so late-bound code that reads the object
    /// itself gets Value. Get and Set are read-only bool flags, and nothing in this declaration
    /// ties them to the Value accessors.
    /// </summary>
    [Guid("10020002-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    [DefaultMember("Value")]
    public interface Property : IDTSStdObject {

        [DispId(2)]
        IDTSStdObject Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0)]
        object Value {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;

            // The setter also takes a VARIANT, so the runtime type of the boxed value decides what
            // the COM object receives. For example, an int goes across as a 32-bit integer VARIANT
            // and a string as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Each Property hands out its own Properties collection, so properties can nest. Walking
        /// all of them means following Properties from every item.
        /// </summary>
        [DispId(7)]
        Properties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(11)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Type comes back as a plain int. Its values are defined on the COM side and are not
        /// mapped to an enum here.
        /// </summary>
        [DispId(12)]
        int Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        [DispId(13)]
        bool Get {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }

        [DispId(14)]
        bool Set {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }
    }

    /// <summary>
    /// new PropertiesProviderClass() makes the runtime create the COM class registered under this
    /// Guid, and creation throws a COMException if that class is not registered.
    /// ClassInterfaceType.None means no extra class interface is generated, so callers reach the
    /// object through the two interfaces it lists.
    /// </summary>
    [Guid("10020201-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(2)]
    public class PropertiesProviderClass : _PropertiesProvider, PropertiesProvider {

        /// <summary>
        /// extern together with InternalCall means there is no managed body, and the call is routed
        /// to the COM object. pObject is marshaled as IDispatch, so the argument must be a
        /// COM-visible object that supports it.
        /// </summary>
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Properties GetPropertiesForObject(
            [MarshalAs(UnmanagedType.IDispatch)] [In()] object pObject);
    }

    /// <summary>
    /// Has the same collection shape as Properties (Parent, default Item, enumerator, Count), plus
    /// UseCache and Refresh.
    /// </summary>
    [Guid("10030301-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    [DefaultMember("Item")]
    public interface ScriptingLanguageInfos : IDTSStdObject, IEnumerable {

        [DispId(2)]
        IDTSStdObject Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ScriptingLanguageInfo Item(
            [MarshalAs(UnmanagedType.Struct)] [In()] object Index);

        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(5)]
        int Count {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// UseCache is the only writable member of this collection. It is a plain bool flag whose
        /// effect happens on the COM side.
        /// </summary>
        [DispId(10)]
        bool UseCache {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Refresh takes no arguments and returns nothing, so its outcome can only be observed by
        /// reading the collection again.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }

    /// <summary>
    /// Describes one entry of ScriptingLanguageInfos. All of its data members are read-only BSTR
    /// strings, alongside the Parent and Properties links.
    /// </summary>
    [Guid("10030310-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    public interface ScriptingLanguageInfo : IDTSStdObject {

        [DispId(2)]
        IDTSStdObject Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        Properties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        string Name {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(11)]
        string Description {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(12)]
        string ClassID {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(13)]
        string ImplementationFileName {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(14)]
        string ImplementationFileVersionString {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// A read-only record for one saved package version, as returned by SavedPackageInfos. Unlike
    /// the other item types here, it has no Parent member.
    /// </summary>
    [Guid("10020F06-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    public interface SavedPackageInfo : IDTSStdObject {

        [DispId(10)]
        string PackageName {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(11)]
        string Description {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(12)]
        string PackageID {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(13)]
        string VersionID {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DateTime properties use the runtime's default date marshaling, so the COM date value
        /// arrives already converted to System.DateTime.
        /// </summary>
        [DispId(14)]
        System.DateTime PackageCreationDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }

        [DispId(15)]
        System.DateTime VersionSaveDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        bool IsVersionEncrypted {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// A collection of SavedPackageInfo items with a default Item, an enumerator and a Count.
    /// Unlike the other collections in this file, it declares no Parent member.
    /// </summary>
    [Guid("10020F05-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    [DefaultMember("Item")]
    public interface SavedPackageInfos : IDTSStdObject, IEnumerable {

        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        SavedPackageInfo Item(
            [MarshalAs(UnmanagedType.Struct)] [In()] object Index);

        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(5)]
        int Count {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Holds mail settings and actions. Every string property crosses as a BSTR and is read/write.
    /// Name and Description belong to the object itself, while Profile, Password, ToLine, CCLine,
    /// Subject, MessageText and FileAttachments carry the message settings.
    /// </summary>
    [Guid("1002090F-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    [TypeLibType(4288)]
    public interface SendMailTask : IDTSStdObject {

        [DispId(7)]
        Properties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        [DispId(10)]
        string Description {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Execute receives the package, its events object and its log as IDispatch references and
        /// reports back through pTaskResult. In and Out on the ref parameter mean the caller's
        /// value is passed in, and the value the COM object leaves there is copied back when the
        /// call returns.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Execute(
            [MarshalAs(UnmanagedType.IDispatch)] [In()] object pPackage, 
            [MarshalAs(UnmanagedType.IDispatch)] [In()] object pPackageEvents, 
            [MarshalAs(UnmanagedType.IDispatch)] [In()] object pPackageLog, 
            [Out()] [In()] ref DTSTaskExecResult pTaskResult);

        /// <summary>
        /// InitializeMAPI and UnInitializeMAPI, like Logon and Logoff, are declared as pairs.
        /// Nothing in this interface enforces calling them in any order, and the COM object decides
        /// what happens if they are mismatched.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeMAPI();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnInitializeMAPI();

        /// <summary>
        /// Logon returns a BSTR string whose content is defined by the COM object.
        /// </summary>
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string Logon();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Logoff();

        /// <summary>
        /// ResolveName takes one Address string and returns a string, both passed as BSTRs.
        /// </summary>
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string ResolveName([MarshalAs(UnmanagedType.BStr)] [In()] string Address);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        string GetDefaultProfileName();

        /// <summary>
        /// The parent window handle is passed as an int, and the result comes back as a BSTR
        /// string.
        /// </summary>
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string ShowAddressBook([In()] int hwndParent);

        [DispId(15)]
        string Profile {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        [DispId(16)]
        string Password {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        [DispId(17)]
        string ToLine {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        [DispId(18)]
        string CCLine {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        [DispId(19)]
        string Subject {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        [DispId(20)]
        string MessageText {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        /// <summary>
        /// FileAttachments is a single string rather than a list, so multiple entries must be
        /// packed into it in whatever format the COM object expects.
        /// </summary>
        [DispId(21)]
        string FileAttachments {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        /// <summary>
        /// IsNTService and SaveMailInSentItemsFolder are plain read/write bool properties, and
        /// their effect on sending lives in the COM object.
        /// </summary>
        [DispId(22)]
        bool IsNTService {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(23)]
        bool SaveMailInSentItemsFolder {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
