/*
 * Checks Parameter objects that ResourceLoader builds from the resource set at index 0. The tests
 * cover the read-only flag, the temperature flag, units and the string limit. They also check how
 * ToString formats a raw Value string according to each parameter's data type.
 */
using System.Linq;
using Xunit;

namespace SBDataMap.Tests
{
    public class ParameterTests
    {
        /// <summary>
        /// Fails the test if loading returns false; Single requires exactly one parameter with that
        /// name.
        /// </summary>
        private static Parameter Load(string name)
        {
            ResourceLoader loader = new ResourceLoader();
            Assert.True(loader.LoadParameterResources(0));
            return loader.DevicesParameterCol[0].Single(p => p.Name == name);
        }

        [Fact]
        public void MasterTableRowsTakeAccessUnitsAndStringLimitFromTheirColumns()
        {
            Assert.False(Load("Pack Voltage").ReadOnly);
            Assert.True(Load("Safety Status").ReadOnly);        // access 3
            Assert.True(Load("Cycle Count").ReadOnly);          // FF flags, read-only type
            Assert.True(Load("Pack Temperature").IsTemp);       // Kelvin
            Assert.Equal(string.Empty, Load("Device Name").Units);
            Assert.Equal(ResourceLoader.STR_PARAM_OVERRIDE, Load("Device Name").MaxValue);
            Assert.False(new ResourceLoader().LoadParameterResources(2));
        }

        /// <summary>
        /// 8388607 is 2^23 − 1 and 16777215 is 2^24 − 1, so the two Remaining Capacity rows sit on
        /// either side of a 24-bit sign bit. An empty Value formats as an empty string.
        /// </summary>
        [Theory]
        [InlineData("Pack Voltage", "250", "0.25")]
        [InlineData("Pack Current", "65535", "-0.001")]
        [InlineData("Current Offset", "200", "-56")]
        [InlineData("Remaining Capacity", "16777215", "-1")]
        [InlineData("Remaining Capacity", "8388607", "8388607")]
        [InlineData("Safety Status", "255", "0x00FF")]
        [InlineData("Device Name", "PACK 01", "PACK 01")]
        [InlineData("Pack Voltage", "", "")]
        public void ValueIsFormattedByDataType(string name, string value, string expected)
        {
            Parameter parameter = Load(name);
            parameter.Value = value;
            Assert.Equal(expected, parameter.ToString());
        }
    }
}
