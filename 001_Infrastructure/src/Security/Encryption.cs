/*
 * Two reversible text scramblers. Encrypt XORs each character with the constant key, repeated
 * along the string, and Decrypt calls Encrypt again because XOR undoes itself. The Hex pair writes
 * that result as hex, two characters per code, and reads it back. Encode_VB6 and Decode_VB6
 * instead shift each code by strength plus its 1-based position, wrapping at 256.
 */
using Microsoft.VisualBasic;
using System;
using System.Globalization;
using System.Text;
using System.Security.Cryptography;
namespace Infrastructure.Security
{
    public static class Encryption
    {
        const string key = "ENCRYPTION_KEY_PLACEHOLDER";
        public static string Encrypt(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            char[] returnData = new char[value.Length];
            for (int i = 0; i < value.Length; i++)
            {
                // The key index wraps with i % key.Length, so input of any length is covered;
                // XORing the same key character twice restores the original code.
                returnData[i] = Convert.ToChar(Convert.ToInt32(value[i]) ^ Convert.ToInt32(key[i % key.Length]));
            }
            return new string(returnData);
        }

        public static string EncryptHex(string value)
        {
            string encrypted = Encrypt(value);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < encrypted.Length; i++)
            {
                // DecryptHex reads two digits a character, so codes above FF cannot be carried.
                if (encrypted[i] > 0xFF)
                    throw new ArgumentException("EncryptHex takes only characters up to code 255.", "value");
                // Codes below 0x10 give one digit padded with a trailing space, e.g. 10 becomes "A
                // ", which HexNumber parsing in DecryptHex accepts as trailing white space.
                builder.Append(Convert.ToInt32(encrypted[i]).ToString("X").PadRight(2));
            }
            return builder.ToString();
        }

        public static string Decrypt(string value)
        {
            return Encrypt(value);
        }

        public static string DecryptHex(string value, string salt)
        {
            // Null or empty input goes through Decrypt, which returns an empty string.
            if (string.IsNullOrEmpty(value)) return Decrypt(value);
            StringBuilder builder = new StringBuilder();
            // Reads two characters at a time, so the input length must be even; an odd length
            // makes Substring throw.
            for (int i = 0; i < value.Length; i += 2)
            {
                char c = Convert.ToChar(int.Parse(value.Substring(i, 2), NumberStyles.HexNumber));

                builder.Append(c);
            }
            return Decrypt(builder.ToString());
        }

        public static string Encode_VB6(string value, int strength)
        {
            string result = "";
            int i = 1;
            string s = value;
            for (int m = 0; m < s.Length; m++)
            {
                char c = s[m];
                // Wrapped to 0-255, the codes Chr takes on a single-byte code page.
                var stren = (Strings.Asc(c) + strength + i) % 256;
                // Example: 'A' (65) with strength 3 in the first position gives 65 + 3 + 1 = 69,
                // which is 'E'.
                result = result + Strings.Chr(stren);
                i++;
            }
            return result;
        }

        public static string Decode_VB6(string value, int strength)
        {
            string result = "";
            int i = 1;
            string s = value;
            for (int m = 0; m < s.Length; m++)
            {
                char c = s[m];
                // Adding 256 before the second modulo makes negative remainders positive: code 2,
                // strength 3, position 1 gives -2, then 254, which undoes Encode's wrap.
                var stren = ((Strings.Asc(c) - strength - i) % 256 + 256) % 256;
                result = result + Strings.Chr(stren);
                i++;
            }
            return result;
        }
    }
}
