using aesclient;
using com.bridator.velmenix.utils;

/// <summary>
/// Starts one of the two Java-style programs: RSA's round trip when the first argument is rsa,
/// else the AESClient demo.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "rsa")
			RSA.main(args[1..]);
		else
			AESClient.main(args);
	}
}
