/*
 * Static helpers for generating AES keys, hashing text to SHA-1 hex and building a request
 * signature. Encryption and decryption go through Util, using a key string read from the
 * AES_KEY_BASE64 environment variable. getSign normalises a ddMMyyyy date, appends user, processId
 * and data, and hashes the result with sha1, which encodes the digest through byteToHex. The
 * shared dateFormat is locked during use because SimpleDateFormat keeps mutable state. main runs a
 * sample encrypt and decrypt round trip and prints the results.
 */
using System;
using java.io;
using java.security;
using java.text;
using java.util;
using java.util.logging;
using javax.crypto;
using javax.crypto.spec;
using ikvm.@internal;
using IKVM.Runtime;
using com.bridator.velmenix.utils;

namespace aesclient
{
	public class AESClient
	{
		/// <summary>
		/// Created once in the static constructor with the pattern ddMMyyyy and shared by all
		/// getSign calls.
		/// </summary>
		private static SimpleDateFormat dateFormat;

		private static CallerID callerID;

		/// <summary>
		/// Returns the Base64 text of a random 128-bit AES key, or null if no AES provider exists.
		/// </summary>
		public static string generarClave()
		{
			string result;
			try
			{
				KeyGenerator instance = KeyGenerator.getInstance("AES");
				// A 128-bit key is 16 bytes, which Base64 encodes as 24 characters ending in "==".
				instance.init(128);
				SecretKey secretKey = instance.generateKey();
				result = Base64.getEncoder().encodeToString(secretKey.getEncoded());
			}
			catch (NoSuchAlgorithmException)
			{
				result = null;
			}
			return result;
		}

		public static string sha1(string password)
		{
			// Starts empty, so a failed hash returns "" rather than null.
			string result = "";
			try
			{
				MessageDigest instance = MessageDigest.getInstance("SHA-1");
				instance.reset();
				instance.update(java.lang.String.instancehelper_getBytes(password, "UTF-8"));
				// SHA-1 yields 20 bytes, so the result is 40 lowercase hex characters.
				result = AESClient.byteToHex(instance.digest());
			}
			catch (NoSuchAlgorithmException e)
			{
				Logger.getAnonymousLogger().severe(java.lang.Throwable.instancehelper_getMessage(e));
			}
			catch (UnsupportedEncodingException e2)
			{
				Logger.getAnonymousLogger().severe(java.lang.Throwable.instancehelper_getMessage(e2));
			}
			return result;
		}

		public static string byteToHex(byte[] hash)
		{
			java.util.Formatter formatter = new java.util.Formatter();
			int i = 0;
			while (i < hash.Length)
			{
				byte b = hash[i];
				// Each byte becomes exactly two zero-padded hex digits, for example 10 becomes
				// "0a", so the output is twice the input length.
				formatter.format("%02x", java.lang.Byte.valueOf(b));
				i++;
			}
			return formatter.toString();
		}

		public AESClient()
		{
		}

		public static void main(string[] args)
		{
			string text = "{\"password\":\"YOUR_PASSWORD\", \"msisdn\":\"3000000000\",\"amount\":\"40000\",\"productNumber\":\"034\",\"comercioId\": \"250150\", \"terminalId\":\"169122\", \"puntoDeVentaId\":\"120595\", \"cedula\":\"1000000000\"}";
			// Its returned key is discarded here.
			AESClient.generarClave();
			// If the variable is unset, the literal text is passed to Util.AESkeyFromString
			// instead.
			string encodedKey = Environment.GetEnvironmentVariable("AES_KEY_BASE64") ?? "YOUR_AES_KEY_BASE64";
			SecretKeySpec key = Util.AESkeyFromString(encodedKey);
			string encrypted = Util.AESCrypt(text, key);
			RSA rsa = new RSA();
			try
			{
				// The decrypted result is not used; any failure is printed and main continues.
				rsa.decryptData(Base64.getDecoder().decode("dTcSZJeUvDgQ4wd9LtT8WxneldPJ7DXyid0htYZx6+XAd6EKDYUYBHuFC3h8T7s5Aye+2ER2Zhv8zeZ48fVvu3o8hrFZmaUEgAVocyXpRgAXPKpAi9oHIYd0Rd9YCtWN1gmDYxbDmTEueohm8xFwxcrGviuJ85tlBGc5dzC5fW09fWvAn59QsKop97PcUj/2WsgJ3vUC9yhyXdtDvY5WMcXS/6bMrBoJGxEX/ZZI3xbvLJvioqvM8VttkR7XmaoNOnjfr0DKrMgWRhuKPP710qXWya16stra8vCXO7nOfTt+FJFwMrwMWA8+9v+nDu55wc8v9q99ErSkwMoEu0EhiQ=="));
			}
			catch (Exception ex)
			{
				// Converts the .NET exception to its Java form; if no mapping exists, the original
				// exception is rethrown.
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			java.lang.System.@out.println(new java.lang.StringBuilder().append("LLAVE: ").append(encodedKey).toString());
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Texto = ").append(text).toString());
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Encriptado = ").append(encrypted).toString());
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Desencriptado = ").append(Util.AESDecrypt(encrypted, key)).toString());
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Desencriptado = ").append(Util.AESDecrypt(encrypted, key)).toString());
			java.lang.System.@out.println(new java.lang.StringBuilder().append("una llave nueva: ").append(AESClient.generarClave()).toString());
		}

		public static string generateAESDataEncrypt(string text)
		{
			// The key is read again on every call, so a changed variable takes effect on the next
			// call.
			string encodedKey = Environment.GetEnvironmentVariable("AES_KEY_BASE64") ?? "YOUR_AES_KEY_BASE64";
			SecretKeySpec key = Util.AESkeyFromString(encodedKey);
			return Util.AESCrypt(text, key);
		}

		public static string generateAESDataDecrypt(string text)
		{
			string encodedKey = Environment.GetEnvironmentVariable("AES_KEY_BASE64") ?? "YOUR_AES_KEY_BASE64";
			SecretKeySpec key = Util.AESkeyFromString(encodedKey);
			return Util.AESDecrypt(text, key);
		}

		/// <summary>
		/// Returns the SHA-1 hex of the reformatted date followed by user, processId and data, or
		/// null if localDate does not parse.
		/// </summary>
		public static string getSign(string localDate, string user, string processId, string data)
		{
			try
			{
				lock (AESClient.dateFormat)
				{
					Date date = AESClient.dateFormat.parse(localDate);
					// Parsing and then formatting puts the date in canonical form, because
					// SimpleDateFormat is lenient by default: a day of 32 rolls into the next
					// month before hashing.
					return AESClient.sha1(new java.lang.StringBuilder().append(AESClient.dateFormat.format(date)).append(user).append(processId).append(data).toString());
				}
			}
			catch (ParseException e)
			{
				Logger logger = Logger.getLogger(ClassLiteral<AESClient>.Value.getName(), AESClient.GetCallerID());
				logger.log(Level.SEVERE, null, e);
			}
			return null;
		}

		static AESClient()
		{
			AESClient.dateFormat = new SimpleDateFormat("ddMMyyyy");
		}

		internal static CallerID GetCallerID()
		{
			// Created on the first call and reused after that.
			if (AESClient.callerID == null)
			{
				AESClient.callerID = new CallerIDImpl();
			}
			return AESClient.callerID;
		}

		private sealed class CallerIDImpl : CallerID
		{
			internal CallerIDImpl()
			{
			}
		}
	}
}
