/*
 * Static Base64 helpers: thin wrappers over Convert, string versions that pass text through UTF-8
 * bytes, and a lenient decoder for Base64 that arrives with spaces or missing padding.
 */
using System;
using System.Text;

namespace Infrastructure.Helpers
{
    public static class ConversionHelper
    {

        public static string Base64Encode(string plainText)
        {
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }


        public static string Base64Decode(string base64EncodedData)
        {
            byte[] base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public static string ToBase64String(byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        public static byte[] FromBase64String(string base64)
        {
            return Convert.FromBase64String(base64);
        }

        /// <summary>
        /// Trims the input, turns spaces back into '+' (form or URL decoding turns '+' into a
        /// space) and pads with '=' to a multiple of four; for example, a 10-character value
        /// becomes 10 + 4 - 2 = 12 characters, two of them '='.
        /// </summary>
        public static byte[] DecodeBase64(string data)
        {
            string s = data.Trim().Replace(" ", "+");
            if (s.Length % 4 > 0)
                s = s.PadRight(s.Length + 4 - s.Length % 4, '=');
            return Convert.FromBase64String(s);
        }
    }
}
