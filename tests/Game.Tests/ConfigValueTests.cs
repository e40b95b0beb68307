/*
 * Checks that EnValue and DesValue round-trip ints and floats with zero left as zero, and that
 * LIntArr parses a semicolon list behind a guarded index.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The config tables keep every id and number masked and read them back through
    /// DrarolixTools and LIntArr.
    /// </summary>
    public class ConfigValueTests
    {
        [Fact]
        public void MaskedValuesReadBackAndZeroStaysZero()
        {
            Assert.Equal(1234, DrarolixTools.DesValue(DrarolixTools.EnValue(1234)));
            Assert.NotEqual(1234, DrarolixTools.EnValue(1234));
            Assert.Equal(0, DrarolixTools.DesValue(0));
            // The float read back is compared only to three decimal places.
            Assert.Equal(1.234f, DrarolixTools.DesValue(DrarolixTools.EnValue(1.2345f)), 3);
            Assert.Equal(0f, DrarolixTools.DesValue(0f));
        }

        [Fact]
        public void IntArrayParsesSemicolonListAndGuardsItsIndex()
        {
            var arr = new LIntArr("101;202;303");
            Assert.Equal(3, arr.Length);
            Assert.Equal(202, arr[1]);
            // Reading past the end gives 0 and writing there is dropped, so the length stays 3.
            Assert.Equal(0, arr[3]);
            arr[3] = 9;
            arr[0] = 7;
            Assert.Equal(7, arr[0]);
            Assert.Equal(3, arr.Length);
            // An empty entry between two semicolons throws FormatException.
            Assert.Throws<System.FormatException>(() => new LIntArr("1;;2"));
        }
    }
}
