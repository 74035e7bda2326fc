/*
 * Checks how SelectionResult reports stored addresses through GetAddressInfo. With no protocol
 * nothing counts, MODBUS treats 0 as unused, and the free protocol counts 0 and treats an empty
 * value as unused.
 */
using Xunit;
using ZENRIRIO;
using P = ZENRIRIO.SelectionResult.UT4_ENUM_PARAMETER;

namespace SWL90_UT4.Tests
{
    public class SelectionResultTests
    {
        [Fact]
        public void BeforeAProtocolIsChosenNoAddressIsInUse()
        {
            var result = new SelectionResult();
            Assert.Empty(result.GetAddressInfo());
            result.ClearAddress("");
            Assert.Empty(result.GetAddressInfo());
        }

        [Fact]
        public void ModbusUsesZeroAsTheUnusedMarker()
        {
            var result = new SelectionResult();
            result.wizardUT4[P.ENUM_P142_oPE] = "MODBUS";
            result.ClearAddress("MODBUS");
            Assert.Empty(result.GetAddressInfo());

            // The P402 station and unit-id pair yields one entry, with UnitId 3 and Address 100
            // taken from those two values.
            result.wizardUT4[P.ENUM_P402_St] = "100";
            result.wizardUT4[P.ENUM_P402_Unid] = "3";
            var info = Assert.Single(result.GetAddressInfo());
            Assert.Equal(3, info.UnitId);
            Assert.Equal(100, info.Address);
        }

        [Fact]
        public void FreeProtocolUsesEmptyAsTheUnusedMarkerSoZeroCounts()
        {
            var result = new SelectionResult();
            result.wizardUT4[P.ENUM_P142_oPE] = "free";
            result.ClearAddress("free");
            Assert.Empty(result.GetAddressInfo());

            // Under MODBUS these zeros would be skipped, but after clearing for "free" they form a
            // real entry.
            result.wizardUT4[P.ENUM_P401_St] = "0";
            result.wizardUT4[P.ENUM_P401_Unid] = "0";
            var info = Assert.Single(result.GetAddressInfo());
            Assert.Equal(0, info.UnitId);
            Assert.Equal(0, info.Address);
        }
    }
}
