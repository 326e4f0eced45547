using Vector.SecurityManagerConfigurator;
using Vector.SecuritySource;
using Xunit;

public class ParTypeKeyPairTests
{
    /// <summary>
    /// xUnit creates the test class once for each test method, so each test gets a fresh instance.
    /// </summary>
    private readonly ParTypeKeyPair keyPair = new ParTypeKeyPair(new ValueObjectFactory());

    [Fact]
    public void DataIdChildRefusesTextButHandsBackItsValueObjectAndAcceptsNumber()
    {
        IValueObject converted;
        string error;
        Assert.False(keyPair.Children[0].ValidateAndConvertValue("abc", out converted, out error));
        Assert.NotEmpty(error);
        // The refused Data ID child still gives a value object, while the refused key child below
        // gives null.
        Assert.NotNull(converted);

        Assert.True(keyPair.Children[0].ValidateAndConvertValue("4711", out converted, out error));
        Assert.Equal("4711", converted.ToString());
    }

    [Fact]
    public void KeyChildTakesExactly32HexDigitsAfterPrefixAndBlanks()
    {
        IValueObject converted;
        string error;
        Assert.True(keyPair.Children[1].ValidateAndConvertValue(" 0x00112233445566778899aabbccddeeff ", out converted, out error));
        Assert.Equal("00112233445566778899AABBCCDDEEFF", converted.ToString());

        // After the prefix come 31 hex digits, one short of 16 bytes and an odd count.
        Assert.False(keyPair.Children[1].ValidateAndConvertValue("0x00112233445566778899aabbccddeef", out converted, out error));
        Assert.Null(converted);
        Assert.Equal("Enter a hexadecimal value starting with '0X' or '0x' or enter a string that is only containing [0-9A-Fa-f] up to 32 characters", error);
    }
}
