/*
 * Reads the code-signing data embedded in a signed file through the WinCrypt interop calls and
 * exposes it to managed code. GetSignedCms pulls the raw signed message out of the file and
 * decodes it into a SignedCms. GetDigitalCertificate and GetSigningTime then read the signer
 * certificate and the countersigned timestamp from that SignedCms. The two convenience methods
 * build on them: one returns the running executable's signing time, and the other reduces the
 * certificate lookup to a yes/no answer.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace Ixtera.SAINT.Crypting
{
    public class CertificateHelper
    {
        /// <summary> 
        /// Get the certificate from the specified file path. 
        /// </summary>
        /// <param name="filename">The path to the file containing the certificate.</param>
        /// <returns>The certificate as X509Certificate2 type or null if there is no certificate on the file</returns>
        public static X509Certificate2 GetDigitalCertificate(string filename)
        {
            X509Certificate2 result = null;

            // GetSignedCms throws Win32Exception for unsigned or unreadable files, and this method
            // does not catch it, so callers get the exception rather than null.
            SignedCms cms = GetSignedCms(filename);
            // Only the first signer is examined and later signers are ignored. An empty
            // collection, or a signer with no certificate, leaves result null.
            if (cms.SignerInfos.Count > 0)
            {
                SignerInfo signInfo = cms.SignerInfos[0];

                if (signInfo.Certificate != null)
                {
                    result = signInfo.Certificate;
                }
            }

            return result;
        }

        /// <summary> 
        /// This method is used to get the signing time attribute on a file. 
        /// If no timesigning tag has been included when signed then no time is returned. 
        /// </summary>
        /// <param name="filename">The path to the file containing the certificate.</param>
        /// <returns>the signingTime as Pkcs9SigningTime</returns>
        public static Pkcs9SigningTime GetSigningTime(String filename)
        {
            try
            {
                SignedCms cms = GetSignedCms(filename);

                // Try looking in the signerinfos collection
                SignerInfoEnumerator signEnumerator = cms.SignerInfos.GetEnumerator();
                while (signEnumerator.MoveNext())
                {
                    SignerInfo info = signEnumerator.Current;
                    // The timestamp is looked for among unsigned attributes because a
                    // countersignature is added after the primary signature and so is not covered
                    // by it.
                    CryptographicAttributeObjectEnumerator cryptEnum = info.UnsignedAttributes.GetEnumerator();
                    while (cryptEnum.MoveNext())
                    {
                        CryptographicAttributeObject attrib = cryptEnum.Current;
                        if (attrib.Oid.Value == WinCrypt.szOID_RSA_counterSign)
                        {
                            // For each countersignature attribute, all countersigners are scanned,
                            // and the first signing-time attribute in their signed attributes is
                            // returned. The primary signer's own signed attributes are never
                            // checked.
                            SignerInfoEnumerator enum1 = info.CounterSignerInfos.GetEnumerator();
                            while (enum1.MoveNext())
                            {
                                CryptographicAttributeObjectEnumerator enum2 = enum1.Current.SignedAttributes.GetEnumerator();
                                while (enum2.MoveNext())
                                {
                                    CryptographicAttributeObject attr = enum2.Current;
                                    if (attr.Oid.Value == WinCrypt.szOID_RSA_signingTime)
                                        return (Pkcs9SigningTime)attr.Values[0];
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as an unsigned file or a failed cast, yields null, the same
                // result as a signed file with no timestamp.
                return null;
            }
            return null;
        }

        /// <summary> 
        /// This method is used to return time on which the current process certificate has been signed  
        /// </summary>
        /// <returns>the time on which the current process certificate has been signed</returns>
        public static DateTime GetSigningTimeAsDateTimeOfCurrentProcess()
        {
            // MainModule is the executable file of the running process, so this reads the
            // timestamp of the program itself.
            Pkcs9SigningTime signingtime = CertificateHelper.GetSigningTime(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            // Null covers both an unsigned executable and a signed one without a countersigned
            // time, and either case throws.
            if (signingtime != null)
                return signingtime.SigningTime;
            else
                throw new System.Exception("No certificate on current process");
        }


        /// <summary> 
        /// This method is used to determine if the file at the specified path is signed 
        /// with a valid certificate. This DOES NOT insure the integrity of the data.  
        /// To determine tamper validation the file must be opened and compared to the certificate. 
        ///  
        /// </summary> 
        /// <param name="filename">The path to the file containing the certificate.</param>
        /// <returns>True if the file has a certificate attached</returns>
        public static bool HasFileValidCertificate(String filename)
        {
            try
            {
                // The result is true only when the first signer carries a certificate. No chain,
                // expiry or revocation check happens here, and any exception, including the one
                // for unsigned files, gives false.
                return (CertificateHelper.GetDigitalCertificate(filename) != null);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Get the certificate on a file as SignedCms data structure
        /// </summary>
        /// <param name="filename">The file name with the full path</param>
        /// <returns>the certificate as SignedCms</returns>
        private static SignedCms GetSignedCms(String filename)
        {
            int msgAndCertEncodingType;
            int contentFormatType;
            int formatType;
            // certStore and context are filled by the query, but only p7msg, the handle to the
            // signed message, is used afterwards.
            IntPtr certStore = IntPtr.Zero, p7msg = IntPtr.Zero, context = IntPtr.Zero;

            // Will be set to point to a crypt message of some sort, used for b64 and certs.

            IntPtr fileNamePtr = Marshal.StringToHGlobalUni(filename);
            try
            {
                if (!WinCrypt.CryptQueryObject(1, fileNamePtr, 1792, 14, 0, out msgAndCertEncodingType, out contentFormatType, out formatType,
                     ref certStore, ref p7msg, ref context))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                Marshal.FreeHGlobal(fileNamePtr);
            }

            int signerInfoSize = 0;

            // CryptMsgGetParam is called twice: first with no buffer, so it writes the required
            // byte count into signerInfoSize, then with an array of that size. If the first call
            // reports 3000, a 3000-byte array is allocated and filled by the second call.
            if (!WinCrypt.CryptMsgGetParam(p7msg, 29, 0, IntPtr.Zero, ref signerInfoSize))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            byte[] signerEncodedAndPublicKeyBlob = new byte[signerInfoSize];
            if (!WinCrypt.CryptMsgGetParam(p7msg, 29, 0, signerEncodedAndPublicKeyBlob, ref signerInfoSize))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            SignedCms s = new SignedCms();
            // Decode parses the raw bytes into signer infos, certificates and attributes, which
            // the public methods then read.
            s.Decode(signerEncodedAndPublicKeyBlob);
            return s;
        }
    }
}
