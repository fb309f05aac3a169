/*
 * Checks two encodings. EncryptedData hides a value in encryptedValue and restores it.
 * PlatformUtils param strings write null as "(n)" and empty as "(z)", base64 everything else, and
 * join the parts with '|'.
 */
using System;
using System.Text;
using IapExtension;
using Octopus.Common;
using Xunit;

public class DataTests
{
	[Fact]
	public void EncryptedDataRoundTripsWithoutPlainText()
	{
		var data = new EncryptedData<int>(12345);
		Assert.Equal(12345, data.value);
		Assert.DoesNotContain("12345", data.encryptedValue);

		// A malformed encryptedValue throws and leaves the held value unchanged.
		Assert.Throws<FormatException>(() => data.encryptedValue = "not base64!");
		Assert.Equal(12345, data.value);

		// Reading string data as an int gives 0.
		Assert.Equal(0, new EncryptedData<int>(new EncryptedData<string>("abc").encryptedValue, true).value);
	}

	[Fact]
	public void ParamStringRoundTrips()
	{
		string encoded = PlatformUtils.CreateParamString(null, "", "a|b");
		Assert.Equal("(n)|(z)|" + Convert.ToBase64String(Encoding.UTF8.GetBytes("a|b")), encoded);
		Assert.Equal(new[] { null, "", "a|b" }, PlatformUtils.ParseParamString(encoded));

		Assert.Equal("", PlatformUtils.CreateParamString());
		Assert.Empty(PlatformUtils.ParseParamString(""));

		Assert.Throws<FormatException>(() => PlatformUtils.ParseParamString("(n)|not base64!"));
	}
}
