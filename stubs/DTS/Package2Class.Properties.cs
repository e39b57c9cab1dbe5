// Stand-in part of the DTS package coclass: the Steps, Tasks and FailOnError members that
// SQLObjSyncProcess uses and DTS/src/Package2Class.Methods.cs does not declare. Like the rest of the
// class they are extern and reach only a registered DTS server, which cannot be had here.

using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace DTS
{
    public partial class Package2Class
    {
        /// <summary>
        /// Steps is the default member named by the class's DefaultMember attribute, so it takes
        /// DispId 0.
        /// </summary>
        [DispId(0)]
        public virtual extern Steps Steps { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
        public virtual extern Tasks Tasks { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// When set, a failed step makes Execute throw.
        /// </summary>
        public virtual extern bool FailOnError { get; set; }
    }
}
