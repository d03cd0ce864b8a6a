/*
 * Provides static helpers for AES encryption with Base64 text, a string-to-AES-key derivation,
 * SHA-1 and MD5 hex digests, and Triple DES encryption and decryption. The static secretKey is
 * built once from a fixed string by createKey, and the one-argument AESCrypt and AESDecrypt
 * overloads both use it. The cipher methods print any exception to the console and return null,
 * while sha1 logs its exception and returns an empty string.
 */
using System;
using System.Text;
using IKVM.Runtime;
using javax.crypto;
using javax.crypto.spec;
using java.io;
using java.util;
using java.util.logging;
using java.security;

namespace com.bridator.velmenix.utils{
public class Util
    {
        /// <summary>
        /// Built once when the class initializes; changing the literal changes every result of the
        /// one-argument overloads and makes earlier ciphertexts unreadable with the new key.
        /// </summary>
        internal static SecretKeySpec secretKey = createKey("AES_SECRET_KEY");

        /// <summary>
        /// Uses the decoded bytes as the key at whatever length they have, so the AES cipher
        /// accepts them at init only when they are 16, 24 or 32 bytes long.
        /// </summary>
        public static SecretKeySpec AESkeyFromString(String base64)
        {
            byte[] decodedKey = Base64.getDecoder().decode(base64);
            SecretKeySpec originalKey = new SecretKeySpec(decodedKey, 0, decodedKey.Length, "AES");
            return (originalKey);
        }

        /// <summary>
        /// PKCS5 padding rounds the UTF-8 length up to the next multiple of 16 bytes, so a 5-byte
        /// input gives 16 bytes (24 Base64 characters) and a 16-byte input gives 32 bytes.
        /// </summary>
        public static String AESCrypt (String password, SecretKeySpec key)
        {

            try
            {
                // Create key and cipher
                Cipher cipher = Cipher.getInstance("AES/ECB/PKCS5PADDING");
                cipher.init(Cipher.ENCRYPT_MODE, key);

                // Encrypt cleartext
                byte[] encrypted = cipher.doFinal(Encoding.UTF8.GetBytes(password));

                // Base64 encode
                return Base64.getEncoder().encodeToString(encrypted);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Error while Crypting: " + e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Reverses AESCrypt step by step: Base64 decode, decrypt and strip padding, then read the
        /// bytes as UTF-8; malformed Base64 or a padding error ends in the catch and a null result.
        /// </summary>
        public static String AESDecrypt(String ciphertext, SecretKeySpec key)
        {
            try
            {
                // Create key and cipher
                Cipher cipher = Cipher.getInstance("AES/ECB/PKCS5PADDING");
                cipher.init(Cipher.DECRYPT_MODE, key);
                // Base64 decode
                byte[] decodedBytes = Base64.getDecoder().decode(Encoding.UTF8.GetBytes(ciphertext));

                // Decrypt
                byte[] utf8 = cipher.doFinal(decodedBytes);

                // Decode using utf-8
                return Encoding.UTF8.GetString(utf8);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Error while decrypting: " + e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns null only when SHA-1 is unavailable.
        /// </summary>
        public static SecretKeySpec createKey(string llave)
        {

            SecretKeySpec secretKeySpec = null;
            try
            {
                byte[] key;
                key = Encoding.UTF8.GetBytes(llave);
                MessageDigest sha = MessageDigest.getInstance("SHA-1");
                key = sha.digest(key);
                // SHA-1 yields 20 bytes; keeping the first 16 gives an AES-128 key.
                key = Arrays.copyOf(key, 16);
                secretKeySpec = new SecretKeySpec(key, "AES");
            }
            catch (NoSuchAlgorithmException e)
            {
                e.printStackTrace();
            }
            catch (UnsupportedEncodingException e)
            {
                e.printStackTrace();
            }
            return secretKeySpec;
        }

        /// <summary>
        /// Returns 40 lowercase hex characters for the 20-byte digest.
        /// </summary>
        public static string sha1(string password)
        {
            string sha1 = "";
            try
            {
                MessageDigest crypt = MessageDigest.getInstance("SHA-1");
                crypt.reset();
                crypt.update(Encoding.UTF8.GetBytes(password));
                sha1 = byteToHex(crypt.digest());
            }
            catch (NoSuchAlgorithmException e)
            {
                Logger.getAnonymousLogger().severe(e.getMessage());
            }
            catch (UnsupportedEncodingException e)
            {
                Logger.getAnonymousLogger().severe(e.getMessage());
            }
            return sha1;
        }

        private static string byteToHex(byte[] hash)
        {
            java.util.Formatter formatter = new java.util.Formatter();
            for (int i = 0; i < hash.Length; i++)
            {
                byte b = hash[i];
                // Java's formatter prints a negative byte as its unsigned value, so each byte
                // becomes exactly two digits, for example -1 gives ff and 10 gives 0a.
                formatter.format("%02x", java.lang.Byte.valueOf(b));
            }
            string result = formatter.toString();
            formatter.close();
            return result;
        }

        public static String MD5(String text) {
    try {
        java.security.MessageDigest md=java.security.MessageDigest.getInstance("MD5");
                // getBytes without a charset uses the platform default encoding, unlike the UTF-8
                // used elsewhere in this class, so non-ASCII text can hash differently across
                // platforms.
                byte[] array=md.digest(java.lang.String.instancehelper_getBytes(text));
                java.lang.StringBuffer sb = new java.lang.StringBuffer();
                for (int i = 0; i < array.Length; ++i) 
                {
                    // The C# byte is 0 to 255, and OR-ing it with 0x100 always gives three hex
                    // digits, so Substring(1, 2) keeps the last two: 0x0A gives 10a and then 0a.
                    sb.append(java.lang.Integer.toHexString((array[i]) | 0x100).Substring(1, 2));
                }
                return sb.toString();
    } catch (java.security.NoSuchAlgorithmException) {
    }
    return null;
}

        
        /// <summary>
        /// Encrypts with the shared secretKey.
        /// </summary>
        public static string AESCrypt(string password)
        {          
            return AESCrypt(password, secretKey);
        }

        public static string AESDecrypt(string ciphertext)
        {
            return AESDecrypt(ciphertext, secretKey);
        }

        /// <summary>
        /// Derives a 24-byte key from the MD5 of a fixed passphrase, uses an all-zero 8-byte IV in
        /// CBC mode and returns Base64; with the 8-byte DES block, 5 input bytes give 8 output
        /// bytes and 8 give 16.
        /// </summary>
        public static string TripleDESCrypt(string password) {
   
  try {
      java.security.MessageDigest md=java.security.MessageDigest.getInstance("md5");
                byte[] digestOfPassword=md.digest(Encoding.UTF8.GetBytes("TRIPLE_DES_PASSPHRASE"));
                // Copying the 16-byte digest into 24 bytes leaves bytes 16 to 23 as zeros until
                // the loop fills them.
                byte[] keyBytes=java.util.Arrays.copyOf(digestOfPassword, 24);
                int  j = 0;
                int  k=16;
                // Copies bytes 0 to 7 into 16 to 23, so the key's third 8-byte part repeats its
                // first.
                for (; j < 8;) {
                   keyBytes[k++]=keyBytes[j++];
                }
                javax.crypto.spec.SecretKeySpec key=new javax.crypto.spec.SecretKeySpec(keyBytes,"DESede");
                javax.crypto.spec.IvParameterSpec iv = new javax.crypto.spec.IvParameterSpec(new  byte[8]);
                javax.crypto.Cipher cipher=javax.crypto.Cipher.getInstance("DESede/CBC/PKCS5Padding");
                cipher.init(javax.crypto.Cipher.ENCRYPT_MODE, key, iv);
                
                byte[] plainTextBytes=Encoding.UTF8.GetBytes(password);
                byte[] cipherText=cipher.doFinal(plainTextBytes);
                string encodedCipherText=java.util.Base64.getEncoder().encodeToString(cipherText);
                return encodedCipherText;
  } catch (java.lang.Exception e) {
     
     System.Console.WriteLine("Error while Crypting: " + e.ToString());
  }
return null;
}

        /// <summary>
        /// An instance method, unlike the rest of the class, so callers need a Util object; it
        /// rebuilds the same key and zero IV as TripleDESCrypt, which lets it reverse that method's
        /// output.
        /// </summary>
        public string TripleDESDecrypt(string ciphertext) {
   
  try {
      java.security.MessageDigest md=java.security.MessageDigest.getInstance("md5");
                byte[] digestOfPassword=md.digest(Encoding.UTF8.GetBytes("TRIPLE_DES_PASSPHRASE"));
                byte[] keyBytes=java.util.Arrays.copyOf(digestOfPassword, 24);
                int  j = 0;
                int  k=16;
                for (; j < 8;) {
                   keyBytes[k++]=keyBytes[j++];
                }
                javax.crypto.spec.SecretKeySpec key=new javax.crypto.spec.SecretKeySpec(keyBytes,"DESede");
                javax.crypto.spec.IvParameterSpec iv = new javax.crypto.spec.IvParameterSpec(new  byte[8]);
                javax.crypto.Cipher cipher=javax.crypto.Cipher.getInstance("DESede/CBC/PKCS5Padding");
                cipher.init(javax.crypto.Cipher.DECRYPT_MODE, key, iv);
                byte[] decodedBytes = Base64.getDecoder().decode(Encoding.UTF8.GetBytes(ciphertext));
                 byte[] utf8 = cipher.doFinal(decodedBytes);
                // Decode using utf-8
                return Encoding.UTF8.GetString(utf8);
  } catch (java.lang.Exception e) {
     
     // Failures print the same message as encryption and return null.
     System.Console.WriteLine("Error while Crypting: " + e.ToString());
  }
return null;
}


    }
}
