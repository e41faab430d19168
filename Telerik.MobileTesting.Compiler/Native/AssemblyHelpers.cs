/*
 * Finds the on-disk path of an assembly in the global assembly cache through the native fusion
 * cache over COM interop, or returns an empty string on failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Telerik.MobileTesting.Compiler.Native
{
    internal struct ASSEMBLY_INFO
    {
        public int CbAssemblyInfo;
        public int AssemblyFlags;
        public long AssemblySizeInKB;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CurrentAssemblyPath;
        public int CchBuf; // size of path buf.
    }
 
    /// <summary>
    /// COM interop binds methods by declaration order, so the placeholder members before and after
    /// QueryAssemblyInfo keep it in its vtable slot.
    /// </summary>
    [ComImport, Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAssemblyCache
    {
        int Dummy1();
        /// <summary>
        /// PreserveSig hands back the raw HRESULT instead of throwing, and callers treat only zero
        /// as success.
        /// </summary>
        [PreserveSig]
        IntPtr QueryAssemblyInfo(int flags, [MarshalAs(UnmanagedType.LPWStr)]string assemblyName, ref ASSEMBLY_INFO assemblyInfo);
        int Dummy2();
        int Dummy3();
        int Dummy4();
    }
 
    internal static class NativeMethods
    {
        [DllImport("fusion.dll")]
        internal static extern IntPtr CreateAssemblyCache(out IAssemblyCache ppAsmCache, int reserved);
    }
 
    internal class AssemblyHelpers
    {
        [PermissionSet(SecurityAction.LinkDemand, Unrestricted=true)]
        public static string QueryAssemblyInfo(string assemblyName)
        {
            ASSEMBLY_INFO assemblyInfo = new ASSEMBLY_INFO();
            // The path buffer is preallocated to 512 characters, and CchBuf tells the native side
            // that capacity.
            assemblyInfo.CchBuf = 512;
            assemblyInfo.CurrentAssemblyPath = new string('\0', assemblyInfo.CchBuf);
            IAssemblyCache assemblyCache = null;
            IntPtr hr = NativeMethods.CreateAssemblyCache(out assemblyCache, 0);
            if (hr == IntPtr.Zero)
            {
                hr = assemblyCache.QueryAssemblyInfo(0x1, assemblyName, ref assemblyInfo);
                // The cache object is released before the query result is checked, so it is freed
                // whether the lookup succeeds or fails.
                Marshal.ReleaseComObject(assemblyCache);
                if (hr != IntPtr.Zero)
                    return string.Empty;
            }
            else
                return string.Empty;
            return assemblyInfo.CurrentAssemblyPath;
        }
    }
}
