/*
 * Tests PasswordBuilder: characters come out in call order unless shuffle is used, shuffle keeps
 * the count of each class, and a negative count throws.
 */
using System.Linq;
using aesclient;
using Xunit;

namespace tests
{
	public class PasswordBuilderTests
	{
		[Fact]
		public void BuildKeepsCallOrderWithoutShuffle()
		{
			Assert.Matches("^[a-z]{3}[0-9]{2}$", PasswordBuilder.builder().lowercase(3).digits(2).build());
			// With no classes requested, build gives an empty string.
			Assert.Equal("", PasswordBuilder.builder().build());
		}

		[Fact]
		public void ShuffleKeepsTheCountOfEachClass()
		{
			string password = PasswordBuilder.builder().lowercase(3).uppercase(2).digits(2).specials(4).shuffle().build();
			Assert.Equal(11, password.Length);
			Assert.Equal(3, password.Count(char.IsLower));
			Assert.Equal(2, password.Count(char.IsUpper));
			Assert.Equal(2, password.Count(char.IsDigit));
			// The special characters are checked against this set only.
			Assert.Equal(4, password.Count(c => "!@#$%^&()*+".Contains(c)));
		}

		[Fact]
		public void NegativeCountThrows()
		{
			Assert.ThrowsAny<java.lang.Exception>(() => PasswordBuilder.builder().lowercase(-1).build());
		}
	}
}
