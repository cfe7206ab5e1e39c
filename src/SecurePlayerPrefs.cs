/*
 * Stores strings in PlayerPrefs under the MD5 hash of the caller's key, with the values encrypted
 * by DESEncryption using a password the caller passes in. A value can be read back only with the
 * same key and password. HasKey and DeleteKey hash the key the same way, so callers only ever use
 * the plain key.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

// Stores a string in PlayerPrefs under a hashed key, with the value encrypted by DESEncryption.

public static class SecurePlayerPrefs {
	
	public static void SetString(string key, string value, string password) {
		DESEncryption DES = new DESEncryption();
		string keyMD5 = GenerateMD5(key);
		string encrypted = DES.Encrypt(value, password);
		PlayerPrefs.SetString(keyMD5, encrypted);
	}
	
	public static string GetString(string key, string password) {
		string keyMD5 = GenerateMD5(key);
		if(PlayerPrefs.HasKey(keyMD5)) {
			DESEncryption DES = new DESEncryption();
			string value = PlayerPrefs.GetString(keyMD5);
			string decrypted;
			// The value returned is whatever TryDecrypt writes to decrypted.
			DES.TryDecrypt(value, password, out decrypted);
			return decrypted;
		}
		// A missing key gives an empty string, not null.
		return string.Empty;
	}
	
	/// <summary>
	/// Like the two-argument overload, except that a missing key gives defaultValue.
	/// </summary>
	public static string GetString(string key, string defaultValue, string password){
		if(HasKey(key)){
			return GetString(key, password);
		}else{
			return defaultValue;
		}
	}
	
	public static bool HasKey(string key){
		string keyMD5 = GenerateMD5(key);
		
		bool hasKey = PlayerPrefs.HasKey(keyMD5);
		return hasKey;
	}
	
	public static void DeleteKey(string key) {
		string keyMD5 = GenerateMD5(key);
		bool hasKey = PlayerPrefs.HasKey(keyMD5);
		if(hasKey){ // Check first because if it doesn't have the key, the DeleteKey method will throw an annoying warning sometimes.
			PlayerPrefs.DeleteKey(keyMD5);
			Debug.Log ("************DELETED PLAYERPREFS IAP KEY!!!");
		}
	}
	
	/// <summary>
	/// The UTF-8 bytes hash to 16 bytes, each written as two uppercase hex digits, giving a
	/// 32-character key.
	/// </summary>
	private static string GenerateMD5(string text) {
		MD5 md5 = MD5.Create();
		byte[] inputBytes = UTF8Encoding.UTF8.GetBytes(text);
		byte[] hash = md5.ComputeHash(inputBytes);
		
		StringBuilder sb = new StringBuilder();
		for(int i = 0; i < hash.Length; i++) {
			sb.Append(hash[i].ToString("X2"));
		}
		return sb.ToString();
	}
}
