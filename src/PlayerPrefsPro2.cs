/*
 * Stores objects in PlayerPrefs as encrypted JSON. The key name is MD5-hashed, and the hash bytes
 * are decoded as UTF-8 text to form the stored key. The value is serialized with JsonFx, encrypted
 * with TripleDES in ECB mode under the MD5 of the secret, and saved as Base64. GetClass reverses
 * these steps, and HasKey and DeleteKey build the stored key the same way. Init must run before
 * SetClass or GetClass, since both use the key it sets.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using JsonFx.Json;

public class PlayerPrefsPro2
{
    public static void SetClass(string key,object value)  
      {  
          MD5 md5= MD5.Create();  
          byte[] hash=md5.ComputeHash(Encoding.UTF8.GetBytes(key));  
          string hashString=Encoding.UTF8.GetString(hash);  
          string json= JsonWriter.Serialize(value);  
          byte[] b=Encoding.UTF8.GetBytes(json);  
            
          TripleDES des = new TripleDESCryptoServiceProvider();  
          des.Key = secret;  
          des.Mode =CipherMode.ECB;  
  
          ICryptoTransform ict = des.CreateEncryptor();  
          byte[] bytes = ict.TransformFinalBlock(b, 0, b.Length);  
          string val=Convert.ToBase64String(bytes);  
          PlayerPrefs.SetString(hashString,val);  
      }  
  
    private static byte[] secret;
	  public static void Init(string secretKey)  
      {  
          MD5 md5 = new MD5CryptoServiceProvider();  
          // MD5 yields 16 bytes, a valid TripleDES key length.
          secret = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));  
      }  

    public static T GetClass< T >(string key)  
       {  
           MD5 md5 = MD5.Create();  
           byte[] hash=md5.ComputeHash(Encoding.UTF8.GetBytes(key));  
 
           // The stored name is built exactly as in SetClass, so the same key reaches the same
           // entry.
           string hashString=Encoding.UTF8.GetString(hash);
           string json=PlayerPrefs.GetString(hashString);  
           byte[] b=Convert.FromBase64String(json);  

           TripleDES des = new TripleDESCryptoServiceProvider();  
           des.Key = secret;  
           des.Mode =CipherMode.ECB;  
  
           ICryptoTransform ict = des.CreateDecryptor();  
           byte[] bytes = ict.TransformFinalBlock(b, 0, b.Length);  
           string val=Encoding.UTF8.GetString(bytes);  
  
           return JsonReader.Deserialize< T >(val);  
       } 



    public static bool HasKey(string key)  
      {  
          MD5 md5= MD5.Create();  
          byte[] hash=md5.ComputeHash(Encoding.UTF8.GetBytes(key));  
          string hashString=Encoding.UTF8.GetString(hash);  
          return PlayerPrefs.HasKey(hashString);  
      }  

    public static void DeleteKey(string key)  
      {  
          MD5 md5= MD5.Create();  
          byte[] hash=md5.ComputeHash(Encoding.UTF8.GetBytes(key));  
          string hashString=Encoding.UTF8.GetString(hash);  
        
          PlayerPrefs.DeleteKey(hashString);  
      }  

    public static void DeleteAll()  
    {  
        // Clears every PlayerPrefs entry, including ones not written through this class.
        PlayerPrefs.DeleteAll();  

    }  
}
