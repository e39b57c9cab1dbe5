/*
 * Checks that Encrypter restores encrypted text, including non-ASCII and empty strings, and that
 * the saved form does not show the password.
 */
using BestCommonObj;
using Xunit;

namespace SQLDBCompare.Tests
{
	public class EncrypterTests
	{
		[Fact]
		public void PasswordsSurviveTheRoundTripAndAreNotStoredPlain()
		{
			string strSaved = Encrypter.EncryptString("s3cret+pässword");
			Assert.DoesNotContain("s3cret", strSaved);
			Assert.Equal("s3cret+pässword", Encrypter.DecryptString(strSaved));
			Assert.Equal("", Encrypter.DecryptString(Encrypter.EncryptString("")));
		}
	}
}
