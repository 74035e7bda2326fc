/*
 * Builds the wizard. It stores the CSV parameter data, creates an empty page list, a page history
 * stack and a new SelectionResult that is also exposed as WizardData, and then registers seven
 * pages in display order. The MODBUS address page and the free-protocol page are passed false as
 * the third AddPage argument, while the others use its default. Navigation is set up and the page
 * is shown only after every page has been added.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SWL90_UT4;

namespace ZENRIRIO
{
    /* WizardForm *************************************************************/
    /// <summary>
    /// Wizardフォームです。
    /// </summary>
    public partial class WizardForm : Form
    {
        /* プロパティ *****************************************************/
        /// <summary>
        /// Wizardの入力データです。
        /// </summary>
        public SelectionResult WizardData { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="csvData">csvデータ</param>
        public WizardForm(Dictionary<Form1.ENUM_PARAMETER, parameter> csvData)
        {
            InitializeComponent();

            this.csvData = csvData;
            _Pages = new List<BasePage>();
            _PageHistory = new Stack<BasePage>();
            selectionResult = new SelectionResult();
            // WizardData and selectionResult refer to the same object, so anything written into
            // selectionResult can be read through WizardData after the wizard closes.
            WizardData = selectionResult;
            IsCrossButtonClick = true;
            DialogCommonTitleErr = ResourcesDat.Instance.GetResource("MASSAGE_TITLE_ERROR");
            DialogCommonTitleConfirmation = ResourcesDat.Instance.GetResource("MASSAGE_TITLE_CONFIRMATION");

            CPPage = new CommunicationProtocol();
            AddPage(CPPage, CPPage.numberTitle);
            MSAPage = new MODBUSSelfStationAddress();
            AddPage(MSAPage, MSAPage.numberTitle, false);
            FPSPage = new FreeProtocolSelecting();
            AddPage(FPSPage, FPSPage.numberTitle, false);
            RCPage = new RS485Communication();
            AddPage(RCPage, RCPage.numberTitle);
            CommunicationTopology topologyPage = new CommunicationTopology();
            AddPage(topologyPage, topologyPage.numberTitle);
            FrequencyGroupCount frequencyPage = new FrequencyGroupCount();
            AddPage(frequencyPage, frequencyPage.numberTitle);
            DestinationAddress addressPage = new DestinationAddress();
            AddPage(addressPage, addressPage.numberTitle);

            InitializeNavigate();
            UpdatePage();
        }
    }
}
