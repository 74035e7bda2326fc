/*
 * Loads display strings from a UTF-8 text file of comma-separated key/value lines into one shared
 * dictionary and answers lookups by key. Callers reach the single instance through Instance, call
 * Initialize with the file path, and then use GetResource. CheckResourceKeys can then list
 * expected names that the file lacks. Initialize stores the path that ReadResources reads, and
 * ReadResources passes each line to SplitLine, a small quote-aware state machine. A missing key
 * yields an empty string rather than an error, and a failed load shows up only as a false return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ZENRIRIO {
	internal class ResourcesDat {
		/// <summary>
		/// Created when the type is first used; the private constructor keeps other code from
		/// making a second table.
		/// </summary>
		private static ResourcesDat m_MyInstance = new ResourcesDat();

		/// <summary>
		/// The constructor creates this map empty, so lookups and ResourceCount work before
		/// loading. ReadResources replaces it only after the file has been read.
		/// </summary>
		private Dictionary<string, string> m_Resorces = null;

		/// <summary>
		/// Parser state in SplitLine: None at the start of a field, DQuate inside a quoted field
		/// until its closing quote, and Comma while waiting for the comma that ends the field.
		/// </summary>
		private enum WaitChar {
			None,
			Comma,
			DQuate
		}

		public static ResourcesDat Instance { get { return m_MyInstance; } }

		/// <summary>
		/// Set by Initialize just before ReadResources reads it.
		/// </summary>
		private string m_FilePath = "";

		/// <summary>
		/// Counts distinct keys; a key repeated in the file counts once because the later line
		/// overwrites the earlier one.
		/// </summary>
		public int ResourceCount { get { return m_Resorces.Count; } }

		/// <summary>
		/// Names that CheckResourceKeys expects the file to define. GetResource does not consult
		/// this list, so keys outside it still load and resolve. A name listed twice is reported
		/// twice when it is missing.
		/// </summary>
		private readonly string[] ResourceKeys = new string[]{
			"A_CONTACT",
			"AD_EXPANSION_UNIT",
			"AD4_POINT_UNIT",
			"ADJUSTED_TO_THE_SLAVE_STATION",
			"ANALOG_CH_SETTING",
			"ANALOG_CH_SETTING_HARF_SIZE",
			"AVERAGE_METHOD",
			"AVERAGE_NUMBER_OF_TIMES",
			"AVERAGE_NUMBER_OF_TIMES_EQUAL",
			"B_CONTACT",
			"B_CONTACT",
			"BEHAVIOR",
			"BIT_CLEAR_WORD_HOLD",
			"BIT_CLEAR_WORD_HOLD",
			"BIT_INPUT",
			"BIT_INPUT_DEVICE_NUMBER",
			"BIT_NUMBER_INFORMATION",
			"BIT_OUTPUT",
			"BIT_OUTPUT_DEVICE_NUMBER",
			"BLANK",
			"CANCEL_STRING",
			"CHANGE_PERMISSION",
			"CLEAR_STRING",
			"CLEAR_STRING",
			"CLIENT_REQUEST_TRANSMISSION_INTERVAL",
			"CLOSE_STRING",
			"COMMON_SETTING",
			"COMMUNICATION_DEVICE_SETTINGS",
			"COMMUNICATION_ERROR_FLAG",
			"COMMUNICATION_TEST",
			"CONMMA_SEPARATED",
			"CONTENT",
			"COUNT_NUMBER_OF_DIGITS",
			"CPU_MONITORING_TIMER",
			"DATA_AT_THE_TIME_OF_ERROR",
			"DATA_AT_THE_TIME_OF_ERROR",
			"DECIMAL_NUM",
			"DEVICE_ALLOCATION",
			"DEVICE_ALLOCATION_DISPLAY",
			"DEVICE_ALLOCATION_DISPLAY_SCREEN",
			"DEVICE_NUMBER",
			"DEVICE_TYPE",
			"DIO16_POINT_UNIT",
			"END_STRING",
			"ETHERNET_SETTINGS",
			"ETHERNET_TIMEOUT_PERIOD",
			"EXPANSION",
			"EXPANSION_1",
			"EXPANSION_2",
			"EXPANSION_3",
			"EXPANSION_4",
			"EXPANSION_5",
			"EXPANSION_6",
			"EXPANSION_7",
			"EXPANSION_8",
			"EXPANSION_SET",
			"EXPANSION_STATION_SETTING",
			"EXPANSION_STRING",
			"GPS_EXISTENCE",
			"GROUP_NO",
			"HANDSET_NUMBER",
			"HEXADECIMAL",
			"HOLD_STRING",
			"HOLD_STRING_HALF_SIZE",
			"HUMIDITY",
			"HUMIDITY_DATA_OFFSET",
			"INITIAL_VALUE",
			"INPUT_RANGE",
			"INVALID_STRING",
			"IO_EXPANSION_UNIT_SWLEX_XY16",
			"IP_ADDRESS",
			"LIVE_SIGNAL",
			"MASTER_STATION",
			"MESH_STRING",
			"MESSAGE_1",
			"MESSAGE_2",
			"MESSAGE_3",
			"MESSAGE_4",
			"MESSAGE_5",
			"MESSAGE_6",
			"MESSAGE_7",
			"MESSAGE_8",
			"MESSAGE_9",
			"MESSAGE_10",
			"MESSAGE_11",
			"MESSAGE_12",
			"MESSAGE_13",
			"MESSAGE_14",
			"MESSAGE_14",
			"MESSAGE_15",
			"MESSAGE_16",
			"MESSAGE_17",
			"MESSAGE_18",
			"MESSAGE_19",
			"MESSAGE_20",
			"MESSAGE_21",
			"MESSAGE_22",
			"MESSAGE_23",
			"MESSAGE_24",
			"MESSAGE_25",
			"MESSAGE_26",
			"MESSAGE_27",
			"MESSAGE_28",
			"MESSAGE_29",
			"MESSAGE_30",
			"MESSAGE_31",
			"MESSAGE_32",
			"MESSAGE_33",
			"MESSAGE_34",
			"MESSAGE_35",
			"MESSAGE_36",
			"MESSAGE_37",
			"MESSAGE_38",
			"MESSAGE_39",
			"MESSAGE_40",
			"MESSAGE_41",
			"MESSAGE_42",
			"MESSAGE_43",
			"MESSAGE_44",
			"MESSAGE_45",
			"MESSAGE_46",
			"MESSAGE_47",
			"MESSAGE_48",
			"MESSAGE_49",
			"MESSAGE_50",
			"MESSAGE_51",
			"MESSAGE_52",
			"MESSAGE_53",
			"MESSAGE_54",
			"MESSAGE_55",
			"MINIMUM_INPUT_PULSE_WIDTH_HZ",
			"MINUTE_STRING",
			"MOVING_AVERAGE",
			"NETWORK_NUMBER",
			"NORMAL_STATION",
			"NUMBER_OF_TIMES_AVERAGE",
			"OFFSET3",
			"OFFSET4",
			"PARTNER_STATION_SETTING",
			"PC_NUMBER",
			"POLLING_COMMUNICATION_NO_PATH_INFORMATION",
			"POLLING_COMMUNICATION_WITH_ROUTE_INFORMATION",
			"PORT_NUMBER_DECIMAL",
			"PROTCOL_1E_FRAME",
			"PROTCOL_3E_FRAME",
			"PROTCOL_3E_FRAME_SERVER",
			"PROTOCOL_SELECTION",
			"PULSE_COUNT_1CH_HIGH",
			"PULSE_COUNT_1CH_LOW",
			"PULSE_COUNT_2CH_HIGH",
			"PULSE_COUNT_2CH_LOW",
			"PULSE_COUNT_SETTING",
			"PULSE_COUNT_SETTING",
			"PULSE_COUNT_VALUE_1CH_INTERNAL_RESET_CONTROL",
			"PULSE_COUNT_VALUE_2CH_INTERNAL_RESET_CONTROL",
			"RADIO_MASTER_STATION_SETTING",
			"RADIO_OUTPUT_POWER",
			"RADIO_TIME_OUT_PERIOD",
			"RADIO_TIME_OUT_PERIOD",
			"RADIO_TIME_OUT_PERIOD_MINUTE",
			"READ_FROM_THE_FILE",
			"READ_FROM_THE_RADIO",
			"READ_SELECTION",
			"RELAY_1",
			"RELAY_2",
			"RELAY_3",
			"RELAY_4",
			"RELAY_5",
			"RELAY_NUMBER_OF_STAGES",
			"RELAY_ONLY_STATION",
			"RELAY_STATION",
			"REQUEST_DESTINATION_IO_CODE",
			"REQUEST_DESTINATION_UNIT_NUMBER",
			"RESERVATION_SETTING",
			"RESERVED_STATION",
			"RESET_STRING",
			"ROUTE_INFORMATION_DECIMAL",
			"ROUTING",
			"SAMPLING",
			"SAMPLING_HARF_SIZE",
			"SECOND_STRING",
			"SELECTED_FREQUENCY",
			"SEQUENCER_LINK_SET",
			"SERIAL_STRING",
			"SERVER_FUNCTION",
			"SETTING_INITIALIZATION",
			"SLAVE",
			"SLAVE_STATION",
			"SLAVE_STATION_1",
			"SLAVE_STATION_2",
			"SLAVE_STATION_N",
			"SLAVE_STATION_NUMBER",
			"SLAVE_STATION_ROUTING",
			"START_NUMBER",
			"SUBNET_MASK",
			"SWL90_R4ML_SLAVE_RELAY_STATION",
			"SWL90_TH1_RELAY_STATION",
			"SWL90_TH1_RELAY_STATION_SYS_INFO",
			"SWL90_TH1_SLAVE",
			"SWL90_TH1_SLAVE_RELAY_STATION",
			"SWL90_TH1_SLAVE_STATION_SYS_INFO",
			"SWL90_TH1E_SLAVE",
			"SWL90_UTILITY",
			"SWL90_UTILITY_VERSION",
			"SYSTEM_AREA",
			"SYSTEM_AREA_READ_DECIMAL",
			"SYSTEM_AREA_WRITE_DECIMAL",
			"TEMPERATURE",
			"TEMPERATURE_DATA_OFFSET",
			"THE_CONNECTION_PORT",
			"THE_MAXIMUM_NUMBER_OF_RELAY",
			"THE_OUTPUT_OF_THE_ERROR_TERMINAL",
			"THE_OUTPUT_OF_THE_ERROR_TERMINAL",
			"TIME_AVERAGE",
			"TIME_OUT_FLAG",
			"TRANSIENT_COMMUNICATION_NO_PATH_INFORMATION",
			"TRANSIENT_COMMUNICATION_WITH_ROUTE INFORMATION",
			"TRANSMISSION_CYCLE_MS",
			"TREE_STRING",
			"UNIT_ID",
			"UNIT_KIND",
			"UNIT_NAME",
			"UNIT_TYPE",
			"UNREGISTERED",
			"UNUSED",
			"USER_RANGE1",
			"USER_RANGE2",
			"USING_STATIONS",
			"VALID_STRING",
			"WIRELESS_COMMUNICATION_CONFIGURATION",
			"WIRELESS_COMMUNICATION_TOPOLOGY",
			"WIRELESS_TRANSMISSION_INTERVAL",
			"WORD_CLEAR_BIT_HOLD",
			"WORD_CLEAR_BIT_HOLD",
			"WORD_INPUT",
			"WORD_INPUT_DEVICE_NUMBER",
			"WORD_NUMBER_INFORMATION",
			"WORD_OUTPUT",
			"WORD_OUTPUT_DEVICE_NUMBER",
			"WRITE_SELECTION",
			"WRITE_TIME",
			"WRITE_TO_FILE",
			"WRITE_TO_THE_RADIO",
			"HELP_GROUP_NO",
			"HELP_WIRELESS_COMMUNICATION_CONFIGURATION",
			"HELP_WIRELESS_COMMUNICATION_TOPOLOGY",
			"HELP_THE_MAXIMUM_NUMBER_OF_RELAY",
			"HELP_SELECTED_FREQUENCY",
			"HELP_SLAVE_COUNT",
			"HELP_RETRANSMISSION_COUNT",
			"HELP_UNIT_ID",
			"HELP_UNIT_TYPE",
			"HELP_UNIT_NAME",
			"HELP_BIT_NUMBER_INFORMATION",
			"HELP_WORD_NUMBER_INFORMATION",
			"HELP_SERIAL_STRING",
			"HELP_WRITE_TIME",
			"HELP_BEHAVIOR",
			"HELP_WIRELESS_TRANSMISSION_INTERVAL_MINSEC",
			"HELP_RADIO_TIME_OUT_PERIOD_SEC_POLLING",
			"HELP_RADIO_TIME_OUT_PERIOD",
			"HELP_ERROR_DATA",
			"HELP_ERROR_DELAY_TIME",
			"HELP_UNIT_OPERATION_POINT",
			"HELP_RADIO_OUTPUT_POWER",
			"HELP_MASTER_DATA_SEND_WAIT_TIME",
			"HELP_RELAY_DATA_UPDATE_INTERVAL",
			"HELP_SLAVE_INPUT_WATCHING_DELAY_TIME",
			"HELP_BATTER_MESH_METHOD",
			"HELP_OUTPUT_FUNC_SWITCH",
			"HELP_TEMPERATURE_OFFSET",
			"HELP_HUMIDITY_OFFSET",
			"HELP_RELAY_NUMBER_OF_STAGES",
			"HELP_SLAVE_RELAY_STATION_NUMBER",
			"HELP_PULSE_COUNT_SETTING",
			"HELP_PULSE_COUNT_THE_NUMBER_OF_DIGITS",
			"HELP_MINIMUM_INPUT_PULSE_WIDTH_HZ",
			"HELP_IP_ADDRESS",
			"HELP_PORT_NUMBER",
			"HELP_SUBNET_MASK",
			"HELP_NETWORK_NUMBER",
			"HELP_PC_NUMBER",
			"HELP_REQUEST_DESTINATION_IO_CODE",
			"HELP_REQUEST_DESTINATION_UNIT_NUMBER",
			"HELP_CPU_MONITORING_TIMER",
			"HELP_BIT_INPUT_DEVICE_TYPE",
			"HELP_BIT_INPUT_DEVICE_NO",
			"HELP_BIT_OUTPUT_DEVICE_TYPE",
			"HELP_BIT_OUTPUT_DEVICE_NO",
			"HELP_WORD_INPUT_DEVICE_TYPE",
			"HELP_WORD_INPUT_DEVICE_NO",
			"HELP_WORD_OUTPUT_DEVICE_TYPE",
			"HELP_WORD_OUTPUT_DEVICE_NO",
			"HELP_ETHERNET_TIMEOUT",
			"HELP_PROTOCOL_SELECTION",
			"HELP_ROUTE_DEVICE_TYPE",
			"HELP_ROUTE_START_NUMBER",
			"HELP_SYSTEM_AREA_WRITE_DEVICE_TYPE",
			"HELP_SYSTEM_AREA_WRITE_START_NUMBER",
			"HELP_SYSTEM_AREA_READ_DEVICE_TYPE",
			"HELP_SYSTEM_AREA_READ_START_NUMBER",
			"HELP_ETHERNET_TRANS_CYCLE",
			"HELP_CLIENT_REQUEST_TRANS_INTERVAL",
			"HELP_EXPANSION_UNIT_TYPE_SETTING",
			"HELP_EXPANSION_UNIT_RESERVATION_SETTING",
			"HELP_EXPANSION_ERROR_DATA",
			"HELP_AD_CONVERSION_ENABLE",
			"HELP_INPUT_RANGE",
			"HELP_SAMPLING_AVERAGE_SETTING",
			"HELP_THE_AVERAGE_TIME_AND_NUMBER_OF_TIMES_SET"
		};

		private ResourcesDat() {
			m_Resorces = new Dictionary<string, string>();
		}

		/// <summary>
		/// Returns true only if the whole file was read and parsed; any exception becomes false
		/// instead of propagating. The path stays stored even when loading fails.
		/// </summary>
		public bool Initialize(string filePath) {
			bool f_Ret = false;
			try {
				this.m_FilePath = filePath;
				f_Ret = ReadResources();
			} catch (Exception) {
				f_Ret = false;
			}
			return f_Ret;
		}

		public string GetResource(string key) {
			string f_Value = "";
			// On a miss, TryGetValue sets f_Value to null. A null key makes Dictionary throw
			// ArgumentNullException, which is not caught here.
			this.m_Resorces.TryGetValue(key, out f_Value);
			return f_Value ?? "";
		}

		private bool ReadResources() {
			try {
				// The file is read before the map is replaced, so a missing or unreadable file
				// reaches the catch and leaves the previous entries in place.
				string[] f_FileLines = System.IO.File.ReadAllLines(m_FilePath, Encoding.UTF8);
				// Each successful read starts from a fresh map, so keys from an earlier file do
				// not linger.
				this.m_Resorces = new Dictionary<string, string>();
				string f_Key;
				string f_Value;
				string[] f_Items;
				string f_Jug;
				foreach (string f_Line in f_FileLines) {
					f_Key = "";
					f_Value = "";
					f_Items = SplitLine(f_Line);
					// Skips blank lines and lines whose first field is empty. SplitLine returns
					// only comma-terminated fields, so the value is kept only when a comma follows
					// it, as in KEY,VALUE, — a key with no second field maps to an empty string.
					if (f_Items.Length != 0 && f_Items[0].Length != 0) {
						f_Key = f_Items[0];
						if (f_Items.Length > 1) {
							f_Value = f_Items[1];
							string f_Tmp = f_Value.TrimStart(new char[] { '"' });
							f_Value = f_Tmp.TrimEnd(new char[] { '"' });
							// Turns the two-character escapes \r and \n written in the file into a
							// real carriage return and line feed, so one physical line can hold
							// multi-line text.
							f_Value = f_Value.Replace(@"\r", "\r").Replace(@"\n", "\n");
						}
						// For a duplicate key, shows a message box naming the key, then keeps the
						// later line's value.
						if (this.m_Resorces.TryGetValue(f_Key, out f_Jug)) {
							MessageBox.Show(f_Key);
							this.m_Resorces[f_Key] = f_Value;
						} else {
							this.m_Resorces.Add(f_Key, f_Value);
						}
					}
				}
			} catch (Exception) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Splits a line on commas, keeping commas inside double-quoted fields and dropping every
		/// double-quote character. A field is emitted only when a comma ends it, so text after the
		/// last comma is lost. Example: KEY,"a,b", gives KEY and a,b. The opening quote enters
		/// DQuate, the inner comma is kept as text, the closing quote enters Comma, and the final
		/// comma emits a,b.
		/// </summary>
		private string[] SplitLine(string line) {
			// An empty line yields no fields, which ReadResources treats as nothing to store.
			if (0 == line.Length) {
				return new string[] { };
			}
			List<string> f_List = new List<string>();
			WaitChar f_WaitChar = WaitChar.None;
			string f_CurrentString = "";
			foreach (char ch in line) {
				// This is the closing quote of a quoted field; from here on, the next comma ends
				// the field.
				if (f_WaitChar == WaitChar.DQuate && ch == '"') {
					f_WaitChar = WaitChar.Comma;
				}
				// A comma ends the field only in Comma state; inside quotes it falls through and
				// is kept as text.
				if (f_WaitChar == WaitChar.Comma && ch == ',') {
					f_WaitChar = WaitChar.None;
					f_List.Add(f_CurrentString);
					f_CurrentString = "";
				} else {
					// The first character of a field sets its mode. A comma that arrives in None
					// state also lands here and becomes the field's first character, so an empty
					// field merges into the next one: A,,B, yields A and ,B.
					if (WaitChar.None == f_WaitChar) {
						f_WaitChar = (ch == '"' ? WaitChar.DQuate : WaitChar.Comma);
					}
					// Quote characters are never stored, whether they open a field, close it or
					// sit inside it.
					if (ch != '"') {
						f_CurrentString = f_CurrentString + ch;
					}
				}
			}
			return f_List.ToArray();
		}

		/// <summary>
		/// Replaces the caller's list with each ResourceKeys entry that is absent from the loaded
		/// table. Returns true when nothing is missing. Before Initialize has loaded a file, every
		/// name is reported.
		/// </summary>
		public bool CheckResourceKeys( ref List<string> notFoundKeys ) {
			notFoundKeys = new List<string>();
			foreach (string f_Key in this.ResourceKeys) {
				if (false == this.m_Resorces.ContainsKey(f_Key)) {
					notFoundKeys.Add(f_Key);
				}
			}
			return notFoundKeys.Count == 0;
		}
	}
}
