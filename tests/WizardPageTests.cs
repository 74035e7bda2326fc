/*
 * Drives single wizard pages outside the wizard. Each page gets a SelectionResult and its controls
 * are set. CheckValue then validates the input and fills a message by ref, and ValueHold writes
 * the page's values into selectionResult.wizardUT4. ScreenMove is called first when a page must
 * show values already stored.
 */
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

namespace SWL90_UT4.Tests
{
    public class WizardPageTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so resources are loaded before every test and
        /// the GetResource keys below can be found.
        /// </summary>
        public WizardPageTests()
        {
            TestSupport.LoadResources();
        }

        [Fact]
        public void ModbusSelfStationAddressAcceptsOnly1To247()
        {
            TestSupport.OnUi(() =>
            {
                var page = new MODBUSSelfStationAddress { selectionResult = new SelectionResult() };
                var box = TestSupport.Find<TextBox>(page, "tbSelfStationAddress");
                string msg;
                // Each pair is an entered text and the suffix of the expected message key. Empty,
                // non-numeric, 0 and 248 all fail, and 0 and 248 share one message.
                var rejected = new[] { "", "ADDRESS1", "12a", "ADDRESS2", "0", "ADDRESS3", "248", "ADDRESS3" };
                for (int i = 0; i < rejected.Length; i += 2)
                {
                    box.Text = rejected[i];
                    // msg is reset before each check, so a message left by the previous call
                    // cannot pass the comparison.
                    msg = "";
                    Assert.False(page.CheckValue(ref msg), rejected[i]);
                    Assert.Equal(ResourcesDat.Instance.GetResource("WIZARD_ERR_MODBUS_SELF_STATION_" + rejected[i + 1]), msg);
                }

                box.Text = "247";
                msg = "";
                Assert.True(page.CheckValue(ref msg));
                page.ValueHold();
                Assert.Equal("247", page.selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P143]);
            });
        }

        [Fact]
        public void StoredModbusAddressesAreShownAndKeptInDecimal()
        {
            TestSupport.OnUi(() =>
            {
                var result = new SelectionResult();
                result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE] = "MODBUS";
                // P399 holds the slave count, as the CSV written by the full wizard shows. P401
                // holds one destination address and its unit id.
                result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P399] = "1";
                result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_St] = "16";
                result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_Unid] = "1";
                var page = new DestinationAddress { selectionResult = result };
                page.ScreenMove();
                string msg = "";
                Assert.True(page.CheckValue(ref msg), msg);
                page.ValueHold();
                // 16 is spelled 10 in hexadecimal, so this equality shows the round trip through
                // the page kept the decimal form.
                Assert.Equal("16", result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_St]);
            });
        }

        [Fact]
        public void OnlyAProtocolChangeClearsTheAddresses()
        {
            TestSupport.OnUi(() =>
            {
                var result = new SelectionResult();
                result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE] = "MODBUS";
                result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_St] = "10";
                result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_Unid] = "1";
                var page = new CommunicationProtocol { selectionResult = result };

                // Holding the page without changing the radio button leaves the MODBUS address in
                // place.
                page.ValueHold();
                Assert.Single(result.GetAddressInfo());

                TestSupport.Find<RadioButton>(page, "cbFreeProtocolTD").Checked = true;
                page.ValueHold();
                Assert.Equal(ResourcesDat.Instance.GetResource("FREE_PROTOCOL_TIME_OUT_DETECTION"), result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE]);
                Assert.Empty(result.GetAddressInfo());
            });
        }
    }
}
