/* Stand-in for WODSSHKeyLib, an outside COM component (an SSH key tool) that no registry serves.
 * Keys makes a DSA key with .NET's DSA classes, saves it to a file and loads it back. */
using System.IO;
using System.Security.Cryptography;

namespace WODSSHKeyLib
{
    public class Keys
    {
        private DSA dsa;

        public void Generate()
        {
            dsa = new DSACryptoServiceProvider(1024);
        }

        public void Save(string path)
        {
            File.WriteAllText(path, dsa.ToXmlString(true));
        }

        public void Load(string path)
        {
            dsa = new DSACryptoServiceProvider();
            dsa.FromXmlString(File.ReadAllText(path));
        }
    }
}
