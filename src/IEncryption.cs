// What DESEncryption provides: encrypt a string, and decrypt it when the password fits.
public interface IEncryption
{
	string Encrypt(string plainText, string password);
	bool TryDecrypt(string cipherText, string password, out string plainText);
}
