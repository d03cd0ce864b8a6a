// Stand-in for the java.security and javax.crypto classes that this project calls through IKVM,
// which no registry here serves. System.Security.Cryptography does the work; the RSA private key
// holds only modulus and private exponent, which .NET's RSA cannot import, so that side is
// BigInteger.ModPow with the PKCS#1 v1.5 padding checked by hand.
using System;
using System.Numerics;
using System.Security.Cryptography;
using javax.crypto.spec;

namespace java.security
{
	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException(string message) : base(message)
		{
		}
	}

	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException(string algorithm) : base(algorithm + " not available")
		{
		}
	}

	public interface Key
	{
	}

	public interface PublicKey : Key
	{
	}

	public interface PrivateKey : Key
	{
	}

	/// <summary>
	/// An RSA key as KeyFactory makes it from a spec: the modulus and the one exponent it holds.
	/// </summary>
	internal sealed class RSAKey : PublicKey, PrivateKey
	{
		internal readonly BigInteger modulus;
		internal readonly BigInteger exponent;

		internal RSAKey(java.math.BigInteger modulus, java.math.BigInteger exponent)
		{
			this.modulus = modulus.value;
			this.exponent = exponent.value;
		}
	}

	public class KeyFactory
	{
		public static KeyFactory getInstance(string algorithm)
		{
			if (!algorithm.Equals("RSA", StringComparison.OrdinalIgnoreCase))
				throw new NoSuchAlgorithmException(algorithm);
			return new KeyFactory();
		}

		public PublicKey generatePublic(spec.RSAPublicKeySpec keySpec)
		{
			return new RSAKey(keySpec.modulus, keySpec.publicExponent);
		}

		public PrivateKey generatePrivate(spec.RSAPrivateKeySpec keySpec)
		{
			return new RSAKey(keySpec.modulus, keySpec.privateExponent);
		}
	}

	public class MessageDigest
	{
		private readonly IncrementalHash hash;

		private MessageDigest(HashAlgorithmName algorithm)
		{
			hash = IncrementalHash.CreateHash(algorithm);
		}

		public static MessageDigest getInstance(string algorithm)
		{
			switch (algorithm.ToUpperInvariant())
			{
				case "SHA-1":
					return new MessageDigest(HashAlgorithmName.SHA1);
				case "MD5":
					return new MessageDigest(HashAlgorithmName.MD5);
				// Only SHA-1 and MD5 are known here, so any other name, SHA-256 included, throws;
				// Java's standard providers also supply SHA-256.
				default:
					throw new NoSuchAlgorithmException(algorithm);
			}
		}

		public void reset()
		{
			hash.GetHashAndReset();
		}

		public void update(byte[] input)
		{
			hash.AppendData(input);
		}

		public byte[] digest()
		{
			return hash.GetHashAndReset();
		}

		public byte[] digest(byte[] input)
		{
			update(input);
			return digest();
		}
	}

	/// <summary>
	/// Draws as its base does, from .NET's cryptographic generator.
	/// </summary>
	public class SecureRandom : java.util.Random
	{
	}
}

namespace java.security.spec
{
	public class RSAPublicKeySpec
	{
		internal readonly java.math.BigInteger modulus;
		internal readonly java.math.BigInteger publicExponent;

		public RSAPublicKeySpec(java.math.BigInteger modulus, java.math.BigInteger publicExponent)
		{
			this.modulus = modulus;
			this.publicExponent = publicExponent;
		}
	}

	public class RSAPrivateKeySpec
	{
		internal readonly java.math.BigInteger modulus;
		internal readonly java.math.BigInteger privateExponent;

		public RSAPrivateKeySpec(java.math.BigInteger modulus, java.math.BigInteger privateExponent)
		{
			this.modulus = modulus;
			this.privateExponent = privateExponent;
		}
	}
}

namespace javax.crypto
{
	public interface SecretKey : java.security.Key
	{
		byte[] getEncoded();
	}

	public class KeyGenerator
	{
		private int keySize = 128;

		public static KeyGenerator getInstance(string algorithm)
		{
			if (!algorithm.Equals("AES", StringComparison.OrdinalIgnoreCase))
				throw new java.security.NoSuchAlgorithmException(algorithm);
			return new KeyGenerator();
		}

		/// <summary>
		/// Any size is kept unchecked, where Java's AES generator accepts only 128, 192 or 256 and
		/// throws for other sizes.
		/// </summary>
		public void init(int keysize)
		{
			keySize = keysize;
		}

		public SecretKey generateKey()
		{
			return new SecretKeySpec(RandomNumberGenerator.GetBytes(keySize / 8), "AES");
		}
	}

	/// <summary>
	/// AES/ECB/PKCS5Padding, DESede/CBC/PKCS5Padding and RSA with PKCS#1 v1.5 padding. A wrong or
	/// missing key, bad padding or a wrong block size is a GeneralSecurityException.
	/// </summary>
	public class Cipher
	{
		public const int ENCRYPT_MODE = 1;
		public const int DECRYPT_MODE = 2;

		private readonly string algorithm;
		private int mode;
		private java.security.Key key;
		private IvParameterSpec iv;

		private Cipher(string algorithm)
		{
			this.algorithm = algorithm;
		}

		public static Cipher getInstance(string transformation)
		{
			foreach (string known in new[] { "AES/ECB/PKCS5Padding", "DESede/CBC/PKCS5Padding", "RSA" })
				if (known.Equals(transformation, StringComparison.OrdinalIgnoreCase))
					return new Cipher(known.Split('/')[0]);
			// Only these three strings match, whole and ignoring case; Java would also accept
			// others, such as AES/CBC/PKCS5Padding or RSA/ECB/PKCS1Padding.
			throw new java.security.NoSuchAlgorithmException(transformation);
		}

		public void init(int opmode, java.security.Key key)
		{
			init(opmode, key, null);
		}

		public void init(int opmode, java.security.Key key, IvParameterSpec @params)
		{
			if (algorithm == "RSA" ? !(key is java.security.RSAKey) : !(key is SecretKeySpec))
				throw new java.security.GeneralSecurityException("No " + algorithm + " key given");
			mode = opmode;
			this.key = key;
			// DESede without an IvParameterSpec fails later in doFinal with a
			// NullReferenceException here. Java instead draws a random IV when encrypting and
			// refuses decryption at init.
			iv = @params;
		}

		public byte[] doFinal(byte[] input)
		{
			try
			{
				if (algorithm == "RSA")
					return mode == ENCRYPT_MODE ? RsaEncrypt(input) : RsaDecrypt(input);
				// Nothing in, nothing out, as in Java: no padding block is expected.
				if (mode == DECRYPT_MODE && input.Length == 0)
					return input;
				using (SymmetricAlgorithm cipher = algorithm == "AES" ? Aes.Create() : TripleDES.Create())
				{
					cipher.Key = ((SecretKeySpec)key).key;
					if (algorithm == "AES")
						return mode == ENCRYPT_MODE ? cipher.EncryptEcb(input, PaddingMode.PKCS7) : cipher.DecryptEcb(input, PaddingMode.PKCS7);
					return mode == ENCRYPT_MODE ? cipher.EncryptCbc(input, iv.iv, PaddingMode.PKCS7) : cipher.DecryptCbc(input, iv.iv, PaddingMode.PKCS7);
				}
			}
			catch (CryptographicException e)
			{
				throw new java.security.GeneralSecurityException(e.Message);
			}
		}

		private byte[] RsaEncrypt(byte[] input)
		{
			java.security.RSAKey rsaKey = (java.security.RSAKey)key;
			using (RSA rsa = RSA.Create())
			{
				rsa.ImportParameters(new RSAParameters { Modulus = rsaKey.modulus.ToByteArray(true, true), Exponent = rsaKey.exponent.ToByteArray(true, true) });
				return rsa.Encrypt(input, RSAEncryptionPadding.Pkcs1);
			}
		}

		private byte[] RsaDecrypt(byte[] input)
		{
			java.security.RSAKey rsaKey = (java.security.RSAKey)key;
			int length = rsaKey.modulus.GetByteCount(true);
			BigInteger c = new BigInteger(input, true, true);
			if (input.Length > length || c >= rsaKey.modulus)
				throw new java.security.GeneralSecurityException("Data must not be longer than " + length + " bytes");
			byte[] m = BigInteger.ModPow(c, rsaKey.exponent, rsaKey.modulus).ToByteArray(true, true);
			byte[] block = new byte[length];
			m.CopyTo(block, length - m.Length);
			// 00 02, at least eight nonzero padding bytes, 00, then the message.
			int separator = Array.IndexOf(block, (byte)0, 2);
			if (block[0] != 0 || block[1] != 2 || separator < 10)
				throw new java.security.GeneralSecurityException("Decryption error: bad PKCS#1 v1.5 padding");
			return block[(separator + 1)..];
		}
	}
}

namespace javax.crypto.spec
{
	public class SecretKeySpec : SecretKey
	{
		internal readonly byte[] key;

		/// <summary>
		/// An empty key is accepted here; Java's SecretKeySpec throws IllegalArgumentException for
		/// it.
		/// </summary>
		public SecretKeySpec(byte[] key, string algorithm) : this(key, 0, key.Length, algorithm)
		{
		}

		public SecretKeySpec(byte[] key, int offset, int len, string algorithm)
		{
			this.key = key[offset..(offset + len)];
		}

		public byte[] getEncoded()
		{
			return (byte[])key.Clone();
		}
	}

	public class IvParameterSpec
	{
		internal readonly byte[] iv;

		public IvParameterSpec(byte[] iv)
		{
			this.iv = (byte[])iv.Clone();
		}
	}
}
