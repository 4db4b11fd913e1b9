/*
 * Checks the Version extensions. ToString(fieldCount, leadingZeros) pads minor and build to two
 * digits but leaves the revision as is, and refuses five fields. ToRegistryVersionString keeps
 * major and minor, zeroes the build and drops the revision.
 */
using System;
using QuadaRo.Updates;
using Xunit;

namespace PatchDownloader.Tests
{
    public class VersionExtensionTests
    {
        [Theory]
        [InlineData(1, true, "5")]
        [InlineData(2, true, "5.03")]
        [InlineData(3, true, "5.03.02")]
        [InlineData(4, true, "5.03.02.7")]
        [InlineData(3, false, "5.3.2")]
        [InlineData(4, false, "5.3.2.7")]
        public void ToStringFormatsTheAskedFields(int fieldCount, bool leadingZeros, string expected)
        {
            Assert.Equal(expected, new Version(5, 3, 2, 7).ToString(fieldCount, leadingZeros));
        }

        [Fact]
        public void ToStringRefusesMoreThanFourFields()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new Version(5, 3, 2, 7).ToString(5, true));
        }

        [Fact]
        public void ToRegistryVersionStringKeepsMajorAndMinorWithZeroBuild()
        {
            Assert.Equal("5.03.00", new Version(5, 3, 2, 7).ToRegistryVersionString());
        }
    }
}
