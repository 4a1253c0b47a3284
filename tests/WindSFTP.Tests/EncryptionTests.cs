/*
 * Checks that encrypt fills in a salt by reference and returns what hash gives for that password
 * and salt, but not for other casing.
 */
using WindSFTP;
using Xunit;

public class EncryptionTests
{
    [Fact]
    public void EncryptedPasswordMatchesItsHashOnlyForTheSamePassword()
    {
        Encryption encryption = new Encryption();
        string salt = null;
        string stored = encryption.encrypt("s3cret", ref salt);

        Assert.InRange(salt.Length, 6, 10);
        Assert.Equal(stored, encryption.hash("s3cret", salt));
        Assert.NotEqual(stored, encryption.hash("S3cret", salt));
    }
}
