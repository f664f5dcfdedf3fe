/*
 * Holds certificates as a list of byte arrays and converts that list to and from a PKCS#7
 * certificate message through the native Openssl.Instance wrapper. Import decodes a message into a
 * native list, copies each entry into managed memory and reorders the result with
 * X509Utils.SortCertList. Export sorts the same list, adds each entry to a new native list and
 * encodes it. Managed buffers stay pinned only while native code reads them, native lists are
 * destroyed in finally blocks, and copied-out native buffers are freed right after copying.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Spark.Security.X509
{
    /// <summary>
    /// Implements operations on PKCS#7 containers with certificate data
    /// </summary>
    public class P7b
    {
        /// <summary>
        /// Gets the certificate list
        /// </summary>
        public List<byte[]> CertList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P7b()
        {
            // Starts empty so Import and Export can work on the list without a null check; the
            // setter is private, so only Import and Export replace it.
            CertList = new List<byte[]>();
        }

        /// <summary>
        /// Imports a certificate list from a certificate reference message
        /// </summary>
        /// <param name="buffer">Buffer containing a PKCS#7 refernce message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(byte[] buffer)
        {
            // Decodes the whole array, starting at offset zero.
            Import(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Imports a certificate list from a certificate reference message
        /// </summary>
        /// <param name="buffer">Buffer containing a PKCS#7 refernce message</param>
        /// <param name="index">Index into the buffer where the p7b message starts</param>
        /// <param name="count">Length of the p7b message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(byte[] buffer, int index, int count)
        {
            // Stays zero if decoding fails before a list is returned, which tells the finally
            // block there is nothing to destroy.
            IntPtr certList = IntPtr.Zero;
            // Old contents are dropped before decoding, so a failed import leaves the list empty
            // rather than holding stale certificates.
            CertList.Clear();
            // Pinning keeps the array from moving while native code reads it through a raw
            // address; index is added to that address so decoding starts inside the array.
            GCHandle bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                OpensslStatus status = Openssl.Instance.P7bDecode(bufferHandle.AddrOfPinnedObject() + index, count, out certList);
                if (status != OpensslStatus.Ok)
                {
                    throw new InvalidOperationException("Error decoding certificates in P7B file: " + status.ToString());
                }

                IntPtr certBuffer;
                int certLength;
                // Loops until the iterator returns anything other than Ok; each pass yields one
                // native copy of a certificate.
                while (Openssl.Instance.CrlListIteratorNext(certList, out certBuffer, out certLength) == OpensslStatus.Ok)
                {
                    byte[] tmp = new byte[certLength];
                    Marshal.Copy(certBuffer, tmp, 0, tmp.Length);
                    // Inserting at the front reverses the iteration order, so entries A, B, C
                    // become C, B, A before sorting.
                    CertList.Insert(0, tmp);
                    // The native copy is released once its bytes are in the managed array.
                    Openssl.Instance.MemoryFree(certBuffer);
                }

                // The sorted result replaces the list, so callers see the order chosen by
                // X509Utils.SortCertList rather than the decode order.
                CertList = X509Utils.SortCertList(CertList);
            }
            finally
            {
                if (certList != IntPtr.Zero)
                {
                    Openssl.Instance.CrlListDestroy(certList);
                }
                bufferHandle.Free();
            }
        }

        /// <summary>
        /// Exports the certificate list as a PKCS#7 encoded message
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Export()
        {
            // Sorting reassigns CertList, so exporting also changes the order a caller sees
            // afterwards.
            CertList = X509Utils.SortCertList(CertList);
            IntPtr certList = Openssl.Instance.CrlListCreate();
            
            try
            {
                foreach (byte[] item in CertList)
                {
                    // Each certificate is pinned only for its own add call and released in the
                    // finally even when the add fails.
                    GCHandle itemHandle = GCHandle.Alloc(item, GCHandleType.Pinned);
                    try
                    {
                        OpensslStatus status = Openssl.Instance.CrlListAdd(certList, itemHandle.AddrOfPinnedObject(), item.Length);
                        if (status != OpensslStatus.Ok)
                        {
                            throw new InvalidOperationException("Failed to add certificate: " + status);
                        }
                    }
                    finally
                    {
                        itemHandle.Free();
                    }
                }

                IntPtr tmpBuffer;
                int bufferLength;
                // Encoding returns a native buffer that is copied into managed memory and then
                // freed with MemoryFree.
                OpensslStatus res = Openssl.Instance.P7bEncode(certList, out tmpBuffer, out bufferLength);
                if (res != OpensslStatus.Ok)
                {
                    throw new InvalidOperationException("Failed to encode the certificate list: " + res);
                }

                byte[] buffer = new byte[bufferLength];
                Marshal.Copy(tmpBuffer, buffer, 0, buffer.Length);
                Openssl.Instance.MemoryFree(tmpBuffer);
                return buffer;
            }
            finally
            {
                // The list is created unconditionally above, so it is destroyed here in every
                // case, including after an add or encode error.
                Openssl.Instance.CrlListDestroy(certList);                
            }
        }
    }
}
