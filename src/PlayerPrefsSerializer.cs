/*
 * Stores class objects in PlayerPrefs as Base64 text of their BinaryFormatter bytes, either plain
 * or passed through a Rijndael encryptor with a caller-supplied key and IV. Each save pairs with
 * its own load, Save with Load and SaveEncrypt with LoadEncrypt, since the stored strings differ.
 * Plain Load returns null for a missing key. LoadEncrypt returns a fresh default object for a
 * missing key, an empty string or a failed deserialization.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.IO;
using System.Security.Cryptography;

public class PlayerPrefsSerializer : CustomSimpleSingleton<PlayerPrefsSerializer>
{
	#region Serialized Objects
	
	public BinaryFormatter bf = new BinaryFormatter();
	Rijndael DecriptorClass = Rijndael.Create();

    #endregion

    #region Functions
	public void Save<T>(string prefKey, T serializableObject) where T : class
	{
		MemoryStream memoryStream = new MemoryStream();
		
		bf.Serialize(memoryStream, serializableObject);
		
		String SerializedString = System.Convert.ToBase64String(memoryStream.ToArray());
		
		PlayerPrefs.SetString(prefKey, SerializedString);
	}
	
	public T Load<T>(string prefKey) where T : class
	{
		if(!PlayerPrefs.HasKey(prefKey))
		{
			return null;
		}
		
		String SerializedString = PlayerPrefs.GetString(prefKey);
		
		MemoryStream MeoryStream = new MemoryStream(System.Convert.FromBase64String(SerializedString));
		
		return (T) bf.Deserialize(MeoryStream);
	}
	
	public void SaveEncrypt <T>(string prefKey, T serializableObject, byte[] Key, byte[] IV) where T : class
    {
        string SerializedString;
        using (MemoryStream memoryStream = new MemoryStream())
        {
			// The inner using must close the crypto stream before ToArray runs, so that the final
			// padded block is flushed into memoryStream.
			using (CryptoStream memoryCryptStream = new CryptoStream(memoryStream, DecriptorClass.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
			{			
                bf.Serialize(memoryCryptStream, serializableObject);
			}
			SerializedString = System.Convert.ToBase64String(memoryStream.ToArray());
        }
        PlayerPrefs.SetString(prefKey, SerializedString);
    }
	
	
	public T LoadEncrypt<T>(string prefKey, byte[] Key, byte[] IV) where T : class, new()
	{
		if(!PlayerPrefs.HasKey(prefKey))
		{
			return new T();
		}
		string SerializedString = PlayerPrefs.GetString(prefKey);
		if(string.IsNullOrEmpty(SerializedString))
		{
			return new T();
		}
		// Re-creates the cipher if the field was cleared.
		if(DecriptorClass==null)
			DecriptorClass = Rijndael.Create();
		using (MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(SerializedString)))
        {
            using (CryptoStream memoryCryptStream = new CryptoStream(memoryStream, DecriptorClass.CreateDecryptor(Key, IV), CryptoStreamMode.Read))
			{
                // Deserialization errors, such as those from a wrong key or IV, fall back to a new
                // default object instead of throwing.
                try
                {
                    return (T)bf.Deserialize(memoryCryptStream);
                }
                catch (Exception)
                {
                    return new T();
                }
			}
        }
	}
	
    #endregion
}
