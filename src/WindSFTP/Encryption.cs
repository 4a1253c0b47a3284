/*
 * Makes and checks salted password hashes. encrypt draws a random salt, hands it back through the
 * ref argument and returns the hash. hash chains 25000 SHA-512 rounds, so the same password and
 * salt always reproduce the stored value.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace WindSFTP
{
    class Encryption
    {
        public string encrypt(string password, ref string salt)
        {
            using (RandomNumberGenerator r = new RNGCryptoServiceProvider())
            {
                // nextInt excludes max, so saltLength is 5 to 9. The loop then adds 6 to 10
                // characters, each with a code from 65 to 121.
                int saltLength = nextInt(r, 5, 10);
                salt = string.Empty;
                for (int i = 0; i <= saltLength; i++)
                {
                    salt += (char)nextInt(r, 65, 122);
                }
            }

            return this.hash(password, salt);
        }

        private static int nextInt(RandomNumberGenerator rng, int min, int max)
        {
            byte[] bytes = new byte[4];
            rng.GetBytes(bytes);
            uint value = BitConverter.ToUInt32(bytes, 0);
            return min + (int)(value % (uint)(max - min));
        }

        public string hash(string password, string salt)
        {
            SHA512 sha = new SHA512Managed();
            string cipher = password;

            for (int i = 0; i != 25000; i++)
            {
                cipher = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(cipher + salt)));
            }

            return cipher;
        }
    }
}
