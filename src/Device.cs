/*
 * Builds a machine identifier from the first processor ID and BIOS serial number that WMI reports,
 * hashes them with MD5 into uppercase hex, and uses it to query the license server named in
 * application settings. activateLicense and isRegistered each call machineId first and then POST
 * to the server. Each reads a boolean from a JSON reply wrapped in a "melverio" object. Failed WMI
 * queries and hashing are logged and turned into empty strings. machineId turns an empty result
 * into an exception, which both server methods catch by showing an error box and calling
 * Application.Exit.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace SydaRix
{
    internal class Device
    {
        /// <summary>
        /// Sent as the product value in the query string of both requests, and in the isRegistered
        /// body.
        /// </summary>
        string productName = "Youtube Streamer";

        /// <summary>
        /// Takes the ProcessorId of the first Win32_Processor instance only. With no instances it
        /// returns empty. A WMI failure or a null property value throws inside the try, is logged
        /// and also yields empty.
        /// </summary>
        private static string GetProcessorID()
        {
            try
            {
                string result = "";
                var searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");

                foreach (ManagementObject queryObj in searcher.Get())
                {
                    result = queryObj["ProcessorId"].ToString();
                    break;
                }

                return result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Same pattern as GetProcessorID, applied to the SerialNumber of the first Win32_BIOS
        /// instance.
        /// </summary>
        private static string GetBIOSID()
        {
            try
            {
                string result = "";
                var searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BIOS");

                foreach (ManagementObject queryObj in searcher.Get())
                {
                    result = queryObj["SerialNumber"].ToString();
                    break;
                }

                return result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        private static string ComputeMD5Hash(string input)
        {
            try
            {
                using (MD5 md5 = MD5.Create())
                {
                    // Encoding.ASCII turns any non-ASCII character into '?', so IDs containing
                    // such characters hash as if they held question marks.
                    byte[] inputBytes = Encoding.ASCII.GetBytes(input);
                    byte[] hashBytes = md5.ComputeHash(inputBytes);

                    StringBuilder sb = new StringBuilder();
                    // Each of the 16 hash bytes becomes two uppercase hex digits, giving a
                    // 32-character ID; a byte of value 10 becomes "0A".
                    for (int i = 0; i < hashBytes.Length; i++)
                    {
                        sb.Append(hashBytes[i].ToString("X2"));
                    }
                    return sb.ToString();
                }
            }
            catch( Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        public string machineId()
        {
            string result = "";
            try
            {
                string processorId = GetProcessorID();
                string biosId = GetBIOSID();
                // The two IDs are joined with no separator before hashing, so a change in either
                // source value changes the ID.
                result = ComputeMD5Hash(processorId + biosId);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed for generate the machine id: " + ex.Message);
            }

            // Empty processor and BIOS IDs still hash to a non-empty string, so this fires only
            // when hashing itself failed. The exception reaches the server methods' catch blocks.
            if (result == "")
            {
                throw new Exception("Unexpected error in generate the machine id of your computer");
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the service answers with a "melverio" object whose "error" is
        /// false; on any exception it shows an error and exits the application.
        /// </summary>
        public bool activateLicense( string license )
        {
            try
            {
                // Because machineId runs inside the try, its exception ends in the message box and
                // exit below.
                string mId = machineId();
                using (HttpClient client = new HttpClient())
                {
                    // Token, product and machine ID travel only in the query string; the body sent
                    // is empty.
                    string url = $"{Properties.Settings.Default.licenceServer}/device/activation?token={license}&product={productName}&machine_id={mId}";
                    var content = new StringContent("", Encoding.UTF8, "multipart/form-data");
                    var response = client.PostAsync(url, content).Result;
                    // The HTTP status is not inspected. A reply body that is not JSON makes Parse
                    // throw and goes to the catch.
                    var data = JsonDocument.Parse(response.Content.ReadAsStringAsync().Result.ToString()).RootElement;
                    if (data.ValueKind == JsonValueKind.Object)
                    {
                        if (data.TryGetProperty("melverio", out JsonElement melverioElement))
                        {
                            // GetProperty throws if "error" is absent, and GetBoolean throws if it
                            // is not a JSON boolean. Both cases end in the catch rather than
                            // returning false.
                            JsonElement errorProperty = melverioElement.GetProperty("error");
                            return !errorProperty.GetBoolean();
                        }
                        else
                        {
                            Console.WriteLine("No 'melverio' property found in the JSON.");
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Gagal terhubung ke server, {ex.Message}!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Exit only asks the message loops to close, so false is still returned to the
                // caller.
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Returns the "registered" flag from "melverio.data"; a missing wrapper yields false, while
        /// a missing "registered" throws and exits the application.
        /// </summary>
        public bool isRegistered()
        {
            try
            {
                string mId = machineId();
                using (HttpClient client = new HttpClient())
                {
                    // The body repeats product and machine ID as JSON text while the URL carries
                    // them as query parameters, so both hold the same values.
                    string rawBody = "{\"product\": \"" + productName + "\",\n  \"machine_id\": \"" + mId + "\"}";
                    string url = Properties.Settings.Default.licenceServer + "/device/status" +
                        "?product=" + productName +
                        "&machine_id=" + mId;
                    var content = new StringContent(rawBody, Encoding.UTF8, "multipart/form-data");
                    var response = client.PostAsync(url, content).Result;
                    var data = JsonDocument.Parse(response.Content.ReadAsStringAsync().Result.ToString()).RootElement;
                    if (data.ValueKind == JsonValueKind.Object)
                    {
                        if (data.TryGetProperty("melverio", out JsonElement melverioElement))
                        {
                            // A missing "data" object is only logged and falls through to return
                            // false.
                            if (melverioElement.TryGetProperty("data", out JsonElement dataElement))
                            {
                                JsonElement registeredProperty = dataElement.GetProperty("registered");
                                return registeredProperty.GetBoolean();
                            }
                            else
                            {
                                Console.WriteLine("No 'data' property found within 'melverio'.");
                            }
                        }
                        else
                        {
                            Console.WriteLine("No 'melverio' property found in the JSON.");
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Gagal terhubung ke server: {ex.Message}!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // As in activateLicense, false is returned after Exit is requested, so the caller
                // keeps running until the loops close.
                Application.Exit();
                return false;
            }
        }
    }
}
