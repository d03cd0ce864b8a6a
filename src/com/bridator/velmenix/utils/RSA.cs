/*
 * Encrypts and decrypts strings with RSA keys kept on disk as two serialized BigIntegers, the
 * modulus followed by the exponent, under ./data. encryptData loads the public key, encrypts the
 * string's bytes and returns the raw ciphertext. decryptData loads the private key and turns that
 * ciphertext back into a string. saveKeys writes the same two-object layout that both read methods
 * expect, so the modulus-then-exponent order must match on both sides. Key reading and encryption
 * print their errors and return null, while decryptData lets its errors reach the caller; main
 * runs one encrypt-then-decrypt round trip.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;

using ikvm.@internal;

using java.io;

using java.lang;

using java.math;

using java.security;

using java.security.spec;

using java.util;

using java.util.logging;

using javax.crypto;

namespace com.bridator.velmenix.utils
{
	[SourceFile("./RSA.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class RSA : Object
	{
		private const string PUBLIC_KEY_FILE = "./data/BrokerPublic.key";
		
		private const string PRIVATE_KEY_FILE = "./data/BrokerPrivateDONTSHARE.key";
		
		[System.Runtime.CompilerServices.SpecialName]
		private static CallerID callerId;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(35)]
		public RSA()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.lang.Exception"
		}
)]
		[LineNumberTable(new byte[] {
	105, 111, 98, 130, 108, 107, 104, 104,
	103, 223, 30, 2, 98, 168, 143
})]
		public virtual string decryptData(byte[] data)
		{
			java.lang.System.@out.println("\n----------------DECRYPTION STARTED------------");
			// If the key cannot be read this is null, and cipher.init then throws, so the failure
			// surfaces through the declared Exception.
			PrivateKey privateKey = readPrivateKeyFromFile(PRIVATE_KEY_FILE);
			// The bare "RSA" transformation takes the provider's default mode and padding;
			// encryptData uses the same string, so both ends agree.
			Cipher cipher = Cipher.getInstance("RSA");
			cipher.init(Cipher.DECRYPT_MODE, privateKey);
			// The whole input goes through one RSA block, so its length is bounded by the key size
			// minus padding overhead; for example, a 2048-bit key with PKCS#1 v1.5 padding accepts
			// at most 245 bytes.
			byte[] decrypted = cipher.doFinal(data);
			// This decodes with the platform default charset, matching getBytes in encryptData; a
			// round trip assumes both run with the same default.
			string text = String.newhelper(decrypted);
			java.lang.System.@out.println("Data decrypted");
			java.lang.System.@out.println("----------------DECRYPTION COMPLETED------------");
			return text;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.io.IOException"
		}
)]
		[LineNumberTable(new byte[] {
	77, 143, 127, 5, 103, 130, 108, 107,
	104, 104, 109, 223, 31, 2, 98, 167,
	111
})]
		public virtual byte[] encryptData(string data)
		{
			java.lang.System.@out.println("\n----------------ENCRYPTION STARTED------------");
			java.lang.System.@out.println("Data received for encryption");
			byte[] bytes = String.instancehelper_getBytes(data);
			// Stays null if any step below fails, so callers must handle a null result.
			byte[] encrypted = null;
			try
			{
				PublicKey publicKey = readPublicKeyFromFile(PUBLIC_KEY_FILE);
				Cipher cipher = Cipher.getInstance("RSA");
				cipher.init(Cipher.ENCRYPT_MODE, publicKey);
				encrypted = cipher.doFinal(bytes);
				// The Base64 form is only printed; the method returns the raw encrypted bytes.
				string encoded = Base64.getEncoder().encodeToString(encrypted);
				java.lang.System.@out.println(new StringBuilder().append("Encryted Data: ").append(encoded).toString());
			}
			catch (System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(e);
			}
			java.lang.System.@out.println("----------------ENCRYPTION COMPLETED------------");
			return encrypted;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.io.IOException"
		}
)]
		[LineNumberTable(new byte[] {
	160, 69, 98, 130, 108, 135, 108, 172,
	105, 108, 139, 247, 69, 99, 102, 99,
	237, 61, 99, 102, 99, 237, 58, 98,
	139, 99, 102, 99, 233, 61, 99, 102,
	99, 200
})]
		public virtual PublicKey readPublicKeyFromFile(string fileName)
		{
			FileInputStream fileInputStream = null;
			ObjectInputStream objectInputStream = null;
			try
			{
				fileInputStream = new FileInputStream(new File(fileName));
				objectInputStream = new ObjectInputStream(fileInputStream);
				// Objects are read in the order saveKeys writes them; a missing file, a wrong
				// object type or a bad key spec is caught below and yields null.
				BigInteger modulus = (BigInteger)objectInputStream.readObject();
				BigInteger publicExponent = (BigInteger)objectInputStream.readObject();
				RSAPublicKeySpec keySpec = new RSAPublicKeySpec(modulus, publicExponent);
				KeyFactory keyFactory = KeyFactory.getInstance("RSA");
				PublicKey key = keyFactory.generatePublic(keySpec);
				return key;
			}
			catch (System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(e);
				return null;
			}
			finally
			{
				// The streams are closed whether the read succeeded or failed; an exception from
				// close itself propagates as the declared IOException.
				if (objectInputStream != null)
				{
					objectInputStream.close();
				}
				if (fileInputStream != null)
				{
					fileInputStream.close();
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.io.IOException"
		}
)]
		[LineNumberTable(new byte[] {
	160, 106, 98, 130, 108, 135, 108, 172,
	105, 108, 139, 247, 69, 99, 102, 99,
	237, 61, 99, 102, 99, 237, 58, 98,
	139, 99, 102, 99, 233, 61, 99, 102,
	99, 200
})]
		public virtual PrivateKey readPrivateKeyFromFile(string fileName)
		{
			FileInputStream fileInputStream = null;
			ObjectInputStream objectInputStream = null;
			try
			{
				fileInputStream = new FileInputStream(new File(fileName));
				objectInputStream = new ObjectInputStream(fileInputStream);
				BigInteger modulus = (BigInteger)objectInputStream.readObject();
				BigInteger privateExponent = (BigInteger)objectInputStream.readObject();
				// Same file layout as the public key, with the second object taken as the private
				// exponent.
				RSAPrivateKeySpec keySpec = new RSAPrivateKeySpec(modulus, privateExponent);
				KeyFactory keyFactory = KeyFactory.getInstance("RSA");
				PrivateKey key = keyFactory.generatePrivate(keySpec);
				return key;
			}
			catch (System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(e);
				return null;
			}
			finally
			{
				if (objectInputStream != null)
				{
					objectInputStream.close();
				}
				if (fileInputStream != null)
				{
					fileInputStream.close();
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.io.IOException"
		}
)]
		[LineNumberTable(new byte[] {
	15, 230, 69, 172, 255, 0, 74, 2,
	97, 159, 1
})]
		public static void main(string[] args)
		{
			try
			{
				RSA rsa = new RSA();
				// The decrypted string is discarded; the round trip only exercises both key files
				// and prints progress.
				byte[] encrypted = rsa.encryptData("AES_KEY_PLACEHOLDER");
				rsa.decryptData(encrypted);
			}
			catch (System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Logger.getLogger(ClassLiteral<RSA>.Value.getName(), GetCallerId()).log(Level.SEVERE, null, e);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.io.IOException"
		}
)]
		[LineNumberTable(new byte[] {
	45, 98, 162, 127, 15, 103, 145, 103,
	135, 223, 23, 99, 134, 99, 236, 60,
	102, 134, 102, 234, 57, 98, 139, 99,
	134, 99, 233, 60, 99, 134, 99, 200
})]
		private void saveKeys(string fileName, BigInteger mod, BigInteger exp)
		{
			// Writes the modulus and then the exponent through a buffered object stream, which is
			// the layout the read methods load back.
			FileOutputStream fileOutputStream = null;
			ObjectOutputStream objectOutputStream = null;
			try
			{
				java.lang.System.@out.println(new StringBuilder().append("Generating ").append(fileName).append("...").toString());
				fileOutputStream = new FileOutputStream(fileName);
				objectOutputStream = new ObjectOutputStream(new BufferedOutputStream(fileOutputStream));
				objectOutputStream.writeObject(mod);
				objectOutputStream.writeObject(exp);
				java.lang.System.@out.println(new StringBuilder().append(fileName).append(" generated successfully").toString());
			}
			catch (System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(e);
			}
			finally
			{
				// Closing the object stream flushes its buffer into the file; without this the
				// written key data could be incomplete.
				if (objectOutputStream != null)
				{
					objectOutputStream.close();
					if (fileOutputStream != null)
					{
						fileOutputStream.close();
					}
				}
			}
		}
		
		/// <summary>
		/// The caller identity is created on first use and reused for logging.
		/// </summary>
		internal static CallerID GetCallerId()
		{
			if (callerId == null)
			{
				callerId = new RsaCallerId();
			}
			return callerId;
		}
		
		private sealed class RsaCallerId : CallerID
		{
			internal RsaCallerId()
			{
			}
		}
	}
}
