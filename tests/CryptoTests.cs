/*
 * Checks the project's crypto helpers against fixed outputs: AES-ECB and Triple DES ciphertexts,
 * SHA-1 and MD5 hex digests, and the hash that AESClient.getSign gives. Round trips show that each
 * decrypt undoes its encrypt, and the failure cases show which calls give null and which throw.
 * The RSA tests go through RSA's key files, and the last test checks that a NORLAZOKey stops
 * giving its key after its expiry is set to -1 seconds.
 */
using System;
using aesclient;
using com.bridator.norlazo.singleton;
using com.bridator.velmenix.utils;
using Xunit;

namespace tests
{
	// Expected values come from openssl and sha1sum/md5sum, not from the code under test.
	public class CryptoTests
	{
		private const string Key = "MDEyMzQ1Njc4OWFiY2RlZg=="; // "0123456789abcdef"

		[Fact]
		public void AESCryptMatchesStandardAesEcbAndDecrypts()
		{
			string encrypted = Util.AESCrypt("hola mundo", Util.AESkeyFromString(Key));
			Assert.Equal("REWYqfpklXzvz9pctRNI+Q==", encrypted);
			Assert.Equal("hola mundo", Util.AESDecrypt(encrypted, Util.AESkeyFromString(Key)));
		}

		[Fact]
		public void OneArgumentAesUsesTheKeyCreatedFromAesSecretKey()
		{
			Assert.Equal("YzV5F7tzsOmLfRfGTlCGjA==", Util.AESCrypt("hola mundo"));
			Assert.Equal("hola mundo", Util.AESDecrypt("YzV5F7tzsOmLfRfGTlCGjA=="));
		}

		[Fact]
		public void AESDecryptGivesNullForWrongKeyOrText()
		{
			Assert.Null(Util.AESDecrypt("REWYqfpklXzvz9pctRNI+Q==", Util.AESkeyFromString("ZmZmE3SmFAh7UfC0BrStCT==")));
			Assert.Null(Util.AESDecrypt("not base64!", Util.AESkeyFromString(Key)));
			// Empty ciphertext gives an empty string, not null, because the Cipher stub hands back
			// empty input unchanged when decrypting.
			Assert.Equal("", Util.AESDecrypt("", Util.AESkeyFromString(Key)));
			// ThrowsAny passes for any subclass of java.lang.Exception, such as
			// IllegalArgumentException.
			Assert.ThrowsAny<java.lang.Exception>(() => Util.AESkeyFromString("YOUR_AES_KEY_BASE64"));
		}

		[Fact]
		public void DigestsAreStandardHex()
		{
			Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", Util.sha1("abc"));
			Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", AESClient.sha1("abc"));
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.MD5("abc"));
		}

		[Fact]
		public void TripleDesMatchesStandardCbcAndRoundTrips()
		{
			Assert.Equal("mIST23gEmHfhMa06CY15xQ==", Util.TripleDESCrypt("hola mundo"));
			Assert.Equal("hola mundo", new Util().TripleDESDecrypt("mIST23gEmHfhMa06CY15xQ=="));
		}

		[Fact]
		public void GenerarClaveGivesANewAesKeyEachCall()
		{
			string first = AESClient.generarClave();
			Assert.Equal(16, Convert.FromBase64String(first).Length);
			Assert.NotEqual(first, AESClient.generarClave());
		}

		[Fact]
		public void GenerateAESDataUsesTheKeyFromTheEnvironment()
		{
			// The variable is process-wide, so other tests in the same process also see it.
			Environment.SetEnvironmentVariable("AES_KEY_BASE64", Key);
			string encrypted = AESClient.generateAESDataEncrypt("hola mundo");
			Assert.Equal("REWYqfpklXzvz9pctRNI+Q==", encrypted);
			Assert.Equal("hola mundo", AESClient.generateAESDataDecrypt(encrypted));
		}

		[Fact]
		public void GetSignHashesTheDateUserProcessAndData()
		{
			Assert.Equal("bb9a849b77b9c6ac2fff1da6d96ef244e38b445d", AESClient.getSign("01022020", "user", "proc42", "data"));
			// A date that is not in ddMMyyyy form gives null rather than an exception.
			Assert.Null(AESClient.getSign("2020-02-01", "user", "proc42", "data"));
		}

		[Fact]
		public void RsaRoundTripsThroughTheKeyFiles()
		{
			RSA rsa = new RSA();
			Assert.Equal("AES_KEY_PLACEHOLDER", rsa.decryptData(rsa.encryptData("AES_KEY_PLACEHOLDER")));
		}

		[Fact]
		public void RsaRefusesForeignCiphertextAndMissingKeyFiles()
		{
			RSA rsa = new RSA();
			// The stub turns the all-zero block into the number 0, which decrypts to a block that
			// does not start 00 02, so the padding check throws.
			Assert.ThrowsAny<java.lang.Exception>(() => rsa.decryptData(new byte[256]));
			Assert.Null(rsa.readPublicKeyFromFile("./data/missing.key"));
			Assert.Null(rsa.readPrivateKeyFromFile("./data/missing.key"));
		}

		[Fact]
		public void NORLAZOKeyGivesItsKeyOnlyUntilItExpires()
		{
			NORLAZOKey key = new NORLAZOKey(Key);
			Assert.Equal(Convert.FromBase64String(Key), key.getKey().getEncoded());
			key.setExpireAfterSeconds(-1);
			Assert.Null(key.getKey());
		}
	}
}
