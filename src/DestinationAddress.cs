/*
 * Shows a wizard page where the user enters RS485 slave addresses for each wireless unit, with one
 * grid row per unit. Row 0 is the master and rows 1 to N are slaves. ScreenMove reads the slave
 * count and protocol from selectionResult.wizardUT4 and rebuilds the grid through UpdateGrid only
 * when either has changed since the last display. In each row, the colRSSlaveCount combo sets how
 * many of the address columns after it can be edited, and dgvAddress_CellValueChanged enforces
 * this. CheckValue validates the visible addresses against protocol-specific ranges and rejects
 * duplicates anywhere in the grid. ValueHold then parses the grid through GetAddressInfoFromGrid
 * and writes the results back into wizardUT4.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace ZENRIRIO
{
    public partial class DestinationAddress : BasePage
    {
        /// <summary>
        /// Name pattern for the address columns: colSlave1, colSlave2 and so on up to
        /// RSSlaveMaxCount.
        /// </summary>
        private const string RSSlaveColumnFormat = "colSlave{0}";

        /// <summary>
        /// The protocol and slave count last rendered by UpdateGrid. They start as null and 0, and
        /// ScreenMove compares against them to decide whether a rebuild is needed.
        /// </summary>
        private string _DispProtocol;
        private int _DispSlaveCount;

        public DestinationAddress()
        {
            // Must run first, because the columns and grid set up below are created by the
            // designer code.
            InitializeComponent();

            title = ResourcesDat.Instance.GetResource("WIZARD_DESTINATION_ADDRESS_TITLE1");
            numberTitle = ResourcesDat.Instance.GetResource("WIZARD_DESTINATION_ADDRESS_TITLE2");
            colLabel.HeaderText = ResourcesDat.Instance.GetResource("WIZARD_DESTINATION_ADDRESS_UNIT_NAME");
            colRSSlaveCount.HeaderText = ResourcesDat.Instance.GetResource("WIZARD_DESTINATION_ADDRESS_RS485_SLAVE");
            colLabel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colRSSlaveCount.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvAddress.TopLeftHeaderCell.Value = ResourcesDat.Instance.GetResource("WIZARD_DESTINATION_ADDRESS_WIRELESS_UNIT");
            dgvAddress.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The combo items are ints, so the column's ValueType is int to match them. The
            // choices run from 0 to RSSlaveMaxCount inclusive: a maximum of 4 gives five items, 0
            // through 4.
            colRSSlaveCount.ValueType = typeof(int);
            for (int i = 0; i <= SelectionResult.RSSlaveMaxCount; i++)
            {
                colRSSlaveCount.Items.Add(i);
            }

            // Appends one text column per possible RS485 slave directly after colRSSlaveCount. The
            // address for slave k therefore sits at colRSSlaveCount.Index + k, and every other
            // method indexes the grid this way. The header is the number followed by a resource
            // suffix. MaxInputLength 4 is enough to type the largest hex address, FFFF.
            for (int i = 0; i < SelectionResult.RSSlaveMaxCount; i++)
            {
                int k = i + 1;
                int id = dgvAddress.Columns.Add(string.Format(RSSlaveColumnFormat, k), k + ResourcesDat.Instance.GetResource("WIZARD_DESTINATION_ADDRESS_BENCH_SPOT"));
                dgvAddress.Columns[id].Width = 50;
                dgvAddress.Columns[id].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvAddress.Columns[id].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ((DataGridViewTextBoxColumn)dgvAddress.Columns[id]).MaxInputLength = 4;
            }

            // Uses the first of the jpg, png and bmp files that exists. If none exists, the path
            // stays empty.
            string imagePath = "";
            pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            if (File.Exists("./image./DestinationAddressConfiguration.jpg"))
            {
                imagePath = "./image./DestinationAddressConfiguration.jpg";
            }
            else if (File.Exists("./image./DestinationAddressConfiguration.png"))
            {
                imagePath = "./image./DestinationAddressConfiguration.png";
            }
            else if (File.Exists("./image./DestinationAddressConfiguration.bmp"))
            {
                imagePath = "./image./DestinationAddressConfiguration.bmp";
            }
            pbImage.ImageLocation = imagePath;
        }

        public override void ScreenMove()
        {
            // If the slave count is missing, empty or not a number, the method returns and the
            // grid stays as it was.
            if (!selectionResult.wizardUT4.ContainsKey(SelectionResult.UT4_ENUM_PARAMETER.ENUM_P399))
            {
                return;
            }

            string stringSlaveCount = selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P399];
            if (string.IsNullOrEmpty(stringSlaveCount))
            {
                return;
            }

            int slaveCount;
            if (!int.TryParse(stringSlaveCount, out slaveCount))
            {
                return;
            }

            string protocol = selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE];
            // Rebuilding only on a change means edits survive when the user moves back and forth
            // through the wizard without changing the slave count or protocol.
            if (_DispSlaveCount != slaveCount || protocol != _DispProtocol)
            {
                UpdateGrid(slaveCount);
            }

            // Updated on every successful pass, whether or not the grid was rebuilt.
            this._DispSlaveCount = slaveCount;
            this._DispProtocol = protocol;
        }

        /// <summary>
        /// Walks each row and checks only the first slaveCount address columns of that row. On the
        /// first bad cell it sets msg, scrolls to the cell, starts editing it and returns false.
        /// Duplicates are checked across the whole grid, not just within a row.
        /// </summary>
        public override bool CheckValue(ref string msg)
        {
            List<int> intDecimal = new List<int>();
            List<string> stringHex = new List<string>();
            for (int row = 0; row < dgvAddress.RowCount; row++)
            {
                // A null combo value converts to 0, so that row checks no columns.
                int slaveCount = Convert.ToInt32(dgvAddress[colRSSlaveCount.Index, row].Value);
                for (int col = colRSSlaveCount.Index + 1; col <= colRSSlaveCount.Index + slaveCount; col++)
                {
                    string value = Convert.ToString(dgvAddress[col, row].Value);
                    if (string.IsNullOrEmpty(value))
                    {
                        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS1");
                        dgvAddress.CurrentCell = dgvAddress[col, row];
                        dgvAddress.FirstDisplayedCell = dgvAddress.CurrentCell;
                        dgvAddress.BeginEdit(true);
                        return false;
                    }
                    else
                    {
                        int intDec = 0;
                        string strHex = "";
                        bool isDecimal = true;
                        if (selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE] == "MODBUS")
                        {
                            // NumberStyles.None rejects signs, whitespace and separators, and the
                            // value must be between 1 and 247. For example, "0", "248" and "+5"
                            // all fail.
                            if (!(int.TryParse(value, System.Globalization.NumberStyles.None, null, out intDec)) || intDec < 1 || 247 < intDec)
                            {
                                msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS2");
                                dgvAddress.CurrentCell = dgvAddress[col, row];
                                dgvAddress.FirstDisplayedCell = dgvAddress.CurrentCell;
                                dgvAddress.BeginEdit(true);
                                return false;
                            }

                        }
                        else
                        {
                            // Every character must be a hex digit. Empty text was already rejected
                            // above, so Convert.ToInt32 with base 16 below always has something to
                            // parse.
                            foreach (char ch in value)
                            {
                                if (!(Uri.IsHexDigit(ch)))
                                {
                                    msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS2");
                                    dgvAddress.CurrentCell = dgvAddress[col, row];
                                    dgvAddress.FirstDisplayedCell = dgvAddress.CurrentCell;
                                    dgvAddress.BeginEdit(true);
                                    return false;
                                }
                            }

                            int dec = Convert.ToInt32(value, 16);
                            // Normalised form used for the duplicate check: leading zeros dropped,
                            // upper case.
                            strHex = dec.ToString("X");
                            isDecimal = false;
                            // When ALEn is "1" the range is 1 to FF (255); otherwise it is 1 to
                            // FFFF (65535). For example, "100" (256) fails only when ALEn is "1".
                            if (selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_ALEn] == "1")
                            {
                                if (dec < 1 || Convert.ToInt32("FF", 16) < dec)
                                {
                                    msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS2");
                                    dgvAddress.CurrentCell = dgvAddress[col, row];
                                    dgvAddress.FirstDisplayedCell = dgvAddress.CurrentCell;
                                    dgvAddress.BeginEdit(true);
                                    return false;
                                }
                            }
                            else
                            {
                                if (dec < 1 || Convert.ToInt32("FFFF", 16) < dec)
                                {
                                    msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS2");
                                    dgvAddress.CurrentCell = dgvAddress[col, row];
                                    dgvAddress.FirstDisplayedCell = dgvAddress.CurrentCell;
                                    dgvAddress.BeginEdit(true);
                                    return false;
                                }
                            }
                        }

                        // The protocol is fixed for the whole call, so only one of the two lists
                        // is ever filled.
                        if (isDecimal)
                        {
                            // Decimal duplicates are compared as numbers, so "7" and "07" count as
                            // the same address.
                            if (intDecimal.Contains(intDec))
                            {
                                msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS3");
                                dgvAddress.CurrentCell = dgvAddress[col, row];
                                dgvAddress.FirstDisplayedCell = dgvAddress.CurrentCell;
                                dgvAddress.BeginEdit(true);
                                return false;
                            }
                            intDecimal.Add(intDec);
                        }
                        else
                        {
                            // Hex duplicates are compared by their value, written without leading
                            // zeros in upper case, so "0a", "A" and "00A" count as the same address.
                            if (stringHex.Contains(strHex))
                            {
                                msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS3");
                                dgvAddress.CurrentCell = dgvAddress[col, row];
                                dgvAddress.FirstDisplayedCell = dgvAddress.CurrentCell;
                                dgvAddress.BeginEdit(true);
                                return false;
                            }
                            stringHex.Add(strHex);
                        }
                    }
                }
            }
            // Also returns true when every row's combo is 0 and no cell was checked.
            return true;
        }

        public override void ValueHold()
        {
            // The parse uses int.Parse, so it expects cells that CheckValue has already accepted.
            List<SelectionResult.AddressInfo> addressInfoList = GetAddressInfoFromGrid();

            // Called with the protocol last displayed, before the new values are written.
            selectionResult.ClearAddress(_DispProtocol);

            // The i-th address in grid order (row by row, then column by column) goes to the i-th
            // entry of SelectionResult.AddressParameters. The row index is stored under its UnitId
            // key and the address, as a decimal string, under its St key.
            for (int i = 0; i < addressInfoList.Count; i++)
            {
                SelectionResult.AddressParameter addressParameter = SelectionResult.AddressParameters[i];
                selectionResult.wizardUT4[addressParameter.UnitId] = addressInfoList[i].UnitId.ToString();
                selectionResult.wizardUT4[addressParameter.St] = addressInfoList[i].Address.ToString();
            }
        }

        /// <summary>
        /// Sets the row count to slaveCount + 1 because row 0 is the master; a slave count of 3
        /// gives rows 0 to 3. Stored addresses are loaded and grouped by UnitId, which matches the
        /// row index.
        /// </summary>
        private void UpdateGrid(int slaveCount)
        {
            dgvAddress.RowCount = slaveCount + 1;

            List<SelectionResult.AddressInfo> addressInfoList = selectionResult.GetAddressInfo();
            // Shown as CheckValue and GetAddressInfoFromGrid read them: decimal for MODBUS, else hex.
            string addressFormat = selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE] == "MODBUS" ? "{0}" : "{0:X}";

            //無線ユニット親機
            dgvAddress.Rows[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvAddress.Rows[0].HeaderCell.Value = ResourcesDat.Instance.GetResource("MASTER");
            // Addresses with UnitId 0 belong to the master. Up to RSSlaveMaxCount of them are
            // shown in order, and the remaining columns are made read-only, grey and empty.
            List<SelectionResult.AddressInfo> masterAddress = addressInfoList.Where(x => x.UnitId == 0).ToList();
            for (int i = 0; i < SelectionResult.RSSlaveMaxCount; i++)
            {
                if (i < masterAddress.Count())
                {
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].ReadOnly = false;
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].Value = string.Format(addressFormat, masterAddress[i].Address);
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].Style.BackColor = System.Drawing.SystemColors.Window;
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].Style.SelectionBackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].ReadOnly = true;
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].Value = "";
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].Style.BackColor = System.Drawing.SystemColors.ControlLight;
                    dgvAddress[colRSSlaveCount.Index + 1 + i, 0].Style.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
                }
            }
            // The combo is set to the number of stored addresses, so it matches the number of
            // editable columns.
            dgvAddress.Rows[0].Cells[colRSSlaveCount.Index].Value = masterAddress.Count();

            //無線ユニット子機
            foreach (KeyValuePair<SelectionResult.UT4_ENUM_PARAMETER, int> ut4 in selectionResult.ut4UnitID)
            {
                // The ID from ut4UnitID is used directly as the row index. The loop stops at the
                // first ID equal to RowCount; for example, with 3 slaves it stops at ID 4.
                int dispId = ut4.Value;
                if (dispId == dgvAddress.RowCount)
                {
                    break;
                }

                dgvAddress.Rows[dispId].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The header and label text are a resource string followed by the slave number.
                dgvAddress.Rows[dispId].HeaderCell.Value = ResourcesDat.Instance.GetResource("SLAVE_STATION2") + dispId;
                dgvAddress.Rows[dispId].Cells[colLabel.Index].Value = ResourcesDat.Instance.GetResource("SLAVE_STATION") + dispId;
                // Fills this slave's row the same way as the master row, using the addresses whose
                // UnitId equals the row index.
                List<SelectionResult.AddressInfo> slaveAddress = addressInfoList.Where(x => x.UnitId == dispId).ToList();
                for (int i = 0; i < SelectionResult.RSSlaveMaxCount; i++)
                {
                    if (i < slaveAddress.Count())
                    {
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].ReadOnly = false;
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].Value = string.Format(addressFormat, slaveAddress[i].Address);
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].Style.BackColor = System.Drawing.SystemColors.Window;
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].Style.SelectionBackColor = System.Drawing.SystemColors.Window;
                    }
                    else
                    {
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].ReadOnly = true;
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].Value = "";
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].Style.BackColor = System.Drawing.SystemColors.ControlLight;
                        dgvAddress[colRSSlaveCount.Index + 1 + i, dispId].Style.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
                    }
                }
                dgvAddress.Rows[dispId].Cells[colRSSlaveCount.Index].Value = slaveAddress.Count();
            }
        }

        private void dgvAddress_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes to header cells are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }

            // Applies a new slave count to the row. The first slaveCount address columns become
            // editable and white; the rest become read-only, grey and cleared. For example, a
            // count of 2 with four address columns opens +1 and +2 and clears +3 and +4.
            if (e.ColumnIndex == colRSSlaveCount.Index)
            {
                int slaveCount = Convert.ToInt32(dgvAddress[colRSSlaveCount.Index, e.RowIndex].Value);

                int col = colRSSlaveCount.Index + 1;
                int count = 0;
                while (col < dgvAddress.ColumnCount)
                {
                    if (count < slaveCount)
                    {
                        dgvAddress[col, e.RowIndex].ReadOnly = false;
                        dgvAddress[col, e.RowIndex].Style.BackColor = System.Drawing.SystemColors.Window;
                        dgvAddress[col, e.RowIndex].Style.SelectionBackColor = System.Drawing.SystemColors.Window;
                    }
                    else
                    {
                        dgvAddress[col, e.RowIndex].ReadOnly = true;
                        dgvAddress[col, e.RowIndex].Style.BackColor = System.Drawing.SystemColors.ControlLight;
                        dgvAddress[col, e.RowIndex].Style.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
                        dgvAddress[col, e.RowIndex].Value = "";
                    }
                    col++;
                    count++;
                }
            }
        }

        /// <summary>
        /// Starts editing on a single click. In the combo column it also opens the drop-down list,
        /// so one click shows the choices.
        /// </summary>
        private void dgvAddress_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            dgvAddress.BeginEdit(true);
            if (e.ColumnIndex == colRSSlaveCount.Index)
            {
                ((DataGridViewComboBoxEditingControl)dgvAddress.EditingControl).DroppedDown = true;
            }
        }

        /// <summary>
        /// Builds one AddressInfo per filled address, holding the row index and the parsed value.
        /// The value is read as decimal for MODBUS and as hex otherwise, so "1A" becomes 26.
        /// </summary>
        private List<SelectionResult.AddressInfo> GetAddressInfoFromGrid()
        {
            string protocol = selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE];
            List<SelectionResult.AddressInfo> addressInfoList = new List<SelectionResult.AddressInfo>();
            for (int i = 0; i < dgvAddress.RowCount; i++)
            {
                int slaveCount = Convert.ToInt32(dgvAddress[colRSSlaveCount.Index, i].Value);

                int correspondingDeviceColumnIndex = colRSSlaveCount.Index + 1;
                for (int j = correspondingDeviceColumnIndex; j < correspondingDeviceColumnIndex + slaveCount; j++)
                {
                    int unitId;
                    if (protocol == "MODBUS")
                    {
                        unitId = int.Parse(Convert.ToString(dgvAddress[j, i].Value), System.Globalization.NumberStyles.None);
                    }
                    else
                    {
                        unitId = int.Parse(Convert.ToString(dgvAddress[j, i].Value), System.Globalization.NumberStyles.HexNumber);
                    }
                    addressInfoList.Add(new SelectionResult.AddressInfo(i, unitId));
                }
            }
            return addressInfoList;
        }

        private void dgvAddress_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing text box across cells, so the key filter is always
            // removed first and then added again only for address columns. This avoids stacking
            // handlers, and removing a handler that was never attached does nothing.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dataGridView = (DataGridView)sender;
                DataGridViewTextBoxEditingControl textBox = (DataGridViewTextBoxEditingControl)e.Control;
                textBox.KeyPress -= new KeyPressEventHandler(dgvAddressTextBox_KeyPress);

                if (dataGridView.CurrentCell.OwningColumn.Index > colRSSlaveCount.Index)
                {
                    textBox.KeyPress += new KeyPressEventHandler(dgvAddressTextBox_KeyPress);
                }
            }
        }

        /// <summary>
        /// For MODBUS only digits and backspace get through. For other protocols the hex letters
        /// a-f and A-F are also allowed. Any other key is marked handled and discarded.
        /// </summary>
        private void dgvAddressTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE] == "MODBUS")
            {
                if ((e.KeyChar < '0') || ('9' < e.KeyChar))
                {
                    if (e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if ((e.KeyChar < '0') || ('9' < e.KeyChar))
                {
                    if ((e.KeyChar < 'a') || ('f' < e.KeyChar))
                    {
                        if ((e.KeyChar < 'A') || ('F' < e.KeyChar))
                        {
                            if (e.KeyChar != '\b')
                            {
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Upper-cases address text when editing ends, so hex is shown as "1A" however it was
        /// typed. Decimal text is unchanged.
        /// </summary>
        private void dgvAddress_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex > colRSSlaveCount.Index)
                {
                    string value = dgvAddress[e.ColumnIndex, e.RowIndex].Value as string;
                    if (!(string.IsNullOrEmpty(value)))
                    {
                        dgvAddress[e.ColumnIndex, e.RowIndex].Value = value.ToUpper();
                    }
                }
            }
        }

        /// <summary>
        /// Text for the header over the address columns is set when the page loads.
        /// </summary>
        private void DestinationAddress_Load(object sender, EventArgs e)
        {
            SetResource();
        }

        private void SetResource()
        {
            label2.Text = ResourcesDat.Instance.GetResource("WIZARD_SETTING_CONFIRMATION_SLAEV_ADDRESS");
        }

    }
}
