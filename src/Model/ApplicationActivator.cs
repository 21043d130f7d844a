/*
 * Validates a licence key in two halves and compares a machine fingerprint against a stored id.
 * CheckActivationKey passes the first 32 characters to the PKV key check with keyBytes, and
 * requires the rest of the key to equal six characters taken from the MD5 hash text of KeyId.
 * CheckSystemId generates the current fingerprint and compares it with the given id as a string.
 */
using AppSoftware.LicenceEngine.Common;
using AppSoftware.LicenceEngine.KeyVerification;
using System;
using System.Security.Cryptography;
using System.Text;
using WvvmDemo.Helpers;

namespace WvvmDemo.Model
{
    public class ApplicationActivator
    {
        /// <summary>
        /// Key byte sets handed to PkvKeyCheck with the 32-character key part; the checker's result
        /// depends on them.
        /// </summary>
        protected KeyByteSet[] keyBytes = new KeyByteSet[2]
        {
            new KeyByteSet(5, (byte) 0, (byte) 0, (byte) 0),
            new KeyByteSet(6, (byte) 0, (byte) 0, (byte) 0)
        };
        public bool CheckActivationKey(string LicenseKey, int KeyId)
        {
            // The key must be at least 33 characters long, or Remove throws; the character at
            // index 32 is skipped as a separator because the security part starts at index 33.
            var keyPart = LicenseKey.Remove(32);
            var securityPart = LicenseKey.Remove(0, 33);
            PkvKeyCheck keyCheck = new PkvKeyCheck();
            var KeyIsValid = true;
            // Both checks always run, and either failure makes the result false.
            if (keyCheck.CheckKey(keyPart, keyBytes, 8) != PkvLicenceKeyResult.Result_Ok)
            {
                KeyIsValid = false;
            }
            if(!securityPart.Equals(GetKeyOfHash(GetMD5Hash(KeyId.ToString()))))
            {
                KeyIsValid = false;
            }
            return KeyIsValid;
        }

        public bool CheckSystemId(string id)
        {
            var isEqual = false;
            SystemIdGenerator systemIdGenerator = new SystemIdGenerator();
            if(systemIdGenerator.generateFingerPrint() == id)
            { isEqual = true; }
            return isEqual;
        }

        /// <summary>
        /// Returns an empty string for null or empty input; otherwise the hash text has
        /// BitConverter's form of hyphen-separated uppercase hex pairs, 47 characters for the 16
        /// MD5 bytes, from bytes in the system default encoding.
        /// </summary>
        public string GetMD5Hash(string TextToHash)
        {
            //Check wether data was passed
            if ((TextToHash == null) || (TextToHash.Length == 0))
            {
                return string.Empty;
            }

            //Calculate MD5 hash. This requires that the string is splitted into a byte[].
            MD5CryptoServiceProvider oMD5Hasher = new MD5CryptoServiceProvider(); byte[] bytValue = System.Text.Encoding.Default.GetBytes(TextToHash);
            byte[] bytHash = oMD5Hasher.ComputeHash(bytValue);

            //Convert result back to string.
            return BitConverter.ToString(bytHash);
        }

        public string GetKeyOfHash(string hash)
        {
            if ((hash == null) || (hash.Length == 0))
            {
                return string.Empty;
            }
            var charArray = hash.ToCharArray();
            // Picks fixed positions from the hyphenated hash, e.g. "AB-CD-EF-12-34-…" gives C, E,
            // 1, 3, B, 2 = "CE13B2".
            return charArray[3] + "" + charArray[6] + "" + charArray[9] + "" + charArray[12] + "" + charArray[1] + "" + charArray[10];
        }
    }
}
