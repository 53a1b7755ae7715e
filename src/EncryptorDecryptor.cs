/*
 * Scrambles a string by XOR-ing each character with a fixed key, and the same call undoes it
 * because XOR-ing twice with one key restores the original. Null or empty input returns null, not
 * an empty string.
 */
using System;
using System.Text;

namespace DranoTra
{
    class EncryptorDecryptor
    {
        // declare integer variable to use as encryption key
        private const int key = 129;

        // EncryptDecrypt method
        public static string EncryptDecrypt(string textToEncrypt)
        {
            if (!String.IsNullOrEmpty(textToEncrypt))
            {
                StringBuilder inSb = new StringBuilder(textToEncrypt);
                StringBuilder outSb = new StringBuilder(textToEncrypt.Length);
                for (int i = 0; i < textToEncrypt.Length; i++)
                {
                    Char c = inSb[i];
                    // Example: 'A' (65) XOR 129 gives 192, and 192 XOR 129 gives 65 again.
                    c = (char)(c ^ key);
                    outSb.Append(c);
                }
                return outSb.ToString();
            }
            else
                return null;
        }
    }

}
