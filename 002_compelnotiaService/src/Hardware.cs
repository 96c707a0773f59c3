/*
 * Builds a machine identifier from three values read through WMI: the computer system product
 * UUID, the operating system serial number and the BIOS serial number. GetHID is the public entry
 * point. It calls the three private readers in a fixed order, joins their results after a fixed
 * prefix, and returns a Base64 SHA-256 digest of that string.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Management;


namespace com.pelnotia.Service
{
    public class Hardware
    {
        
        
        
        /// <summary>
        /// Returns the UUID of the last instance enumerated. It returns null if no instance exists
        /// or if the query throws, since every exception is swallowed.
        /// </summary>
        private string GetUUID()
        {
            string uuid = null;

            // UUID 
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_Computersystemproduct");
                ManagementObjectCollection managementCollection = managementClass.GetInstances();

                foreach (ManagementObject management in managementCollection)
                {
                    uuid = management["UUID"].ToString();
                }
            }
            catch (Exception )
            {
            }

            return uuid;
        }

        
        /// <summary>
        /// Follows the same pattern as GetUUID, reading SerialNumber from Win32_OperatingSystem.
        /// </summary>
        private string GetProductID()
        {
            string productID = null;

            // Serial Number
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection managementCollection = managementClass.GetInstances();

                foreach (ManagementObject management in managementCollection)
                {
                    productID = management["SerialNumber"].ToString();
                }
            }
            catch (Exception )
            {
            }

            return productID;

        }

        
        /// <summary>
        /// Follows the same pattern, reading SerialNumber from Win32_BIOS.
        /// </summary>
        private string GetBiosID()
        {
            string bios = null;

            // Bios Number
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_BIOS");
                ManagementObjectCollection managementCollection = managementClass.GetInstances();

                foreach (ManagementObject management in managementCollection)
                {
                    bios = management["SerialNumber"].ToString();
                }
            }
            catch (Exception ){
            }

            return bios;

        }



        public string GetHID()
        {
            // A null result concatenates as an empty string, so a failed reader simply drops out
            // of the key. Changing the prefix or the reader order changes every ID.
            string uniquekey = "OLAS";


            // UUID get
            uniquekey = uniquekey + GetUUID() + GetProductID() + GetBiosID();


            // SHA-256
            SHA256 sha256managed = new SHA256Managed();
            // Encoding.Unicode is UTF-16 little-endian, so using another encoding would also
            // change every ID.
            byte[] encoded = sha256managed.ComputeHash(Encoding.Unicode.GetBytes(uniquekey));

            // The 32-byte digest always encodes to 44 Base64 characters.
            return Convert.ToBase64String(encoded);
        }
    }
}
