/*
 * Windows Forms and WMI helpers: one turns a control's protected DoubleBuffered property on or off
 * through reflection, the other queries Win32_PnPEntity for devices whose name contains CDC USB
 * for Utility.
 */
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace ZENRIRIO
{
    public class UtilFunction
    {
        public static void SetDoubleBuffering(Control control, bool Enabled)
        {
            // DoubleBuffered is not public on Control, so it is set by reflection with NonPublic
            // binding.
            control.GetType().InvokeMember("DoubleBuffered",
                    BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                    null, control, new object[] { Enabled });
        }

        public static List<string> GetDeviceNames()
        {
            List<string> listDeviceNames = new List<string>();
            Regex regexDeviceName = new Regex("CDC USB for Utility");

            ManagementClass mcWin32 = new
                ManagementClass("Win32_PnPEntity");

            ManagementObjectCollection moc = mcWin32.GetInstances();


            foreach (ManagementObject mo in moc)
            {
                object name = mo.GetPropertyValue("Name");
                if (name != null)
                {
                    string strName = name.ToString();
                    // The pattern has no anchors, so it matches anywhere in the name; no matches
                    // leaves the list empty.
                    if (regexDeviceName.IsMatch(strName))
                    {
                        listDeviceNames.Add(strName);
                    }                    
                }

            }

            return listDeviceNames;

        }
    }
}
