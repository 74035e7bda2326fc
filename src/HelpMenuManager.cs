/*
 * Attaches one shared context menu, whose single item opens help, to controls and DataGridView
 * cells, and records a help keyword for each. Each element must be registered through
 * SetHelpControl before its menu item can show help, and Clear detaches every registered menu and
 * forgets the keywords. On a click, the handler finds the element the menu was opened on. For a
 * grid, it hit-tests the menu's position to find the row header, column header or cell. It then
 * passes that element's stored keyword as the topic to the .chm beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace ZENRIRIO
{
    public class HelpMenuManager
    {
        public static string HelpFileName
        {
            get
            {
                // Built from the executable, so "tool.exe" gives "tool.chm" beside it, whatever
                // the current directory.
                return Path.ChangeExtension(Application.ExecutablePath, ".chm");
            }
        }

        private Control m_Parent;
        
        /// <summary>
        /// Keys are controls or cells, each with one keyword; registering the same key again
        /// replaces its keyword.
        /// </summary>
        private Dictionary<object, string> m_ControlAndHelpKeyword = new Dictionary<object, string>();
        
        /// <summary>
        /// A single menu serves every registered element, so the click handler has to work out from
        /// SourceControl which element opened it.
        /// </summary>
        private ContextMenuStrip m_MenuStrip = new ContextMenuStrip();

        public HelpMenuManager(Control parent)
        {
            m_Parent = parent;
            var item = m_MenuStrip.Items.Add(ResourcesDat.Instance.GetResource("OPEN_HELP"));
            item.Click += OpenHelp_Click;
        }

        public void SetHelpControl(Control control, string keywordResourceName)
        {
            control.ContextMenuStrip = m_MenuStrip;
            // The indexer assignment overwrites, so re-registering does not throw.
            m_ControlAndHelpKeyword[control] = keywordResourceName;
        }

        public void SetHelpControl(DataGridViewRowHeaderCell control, string keywordResourceName)
        {
            control.ContextMenuStrip = m_MenuStrip;
            SetGridMenuOnMono(control.DataGridView);
            m_ControlAndHelpKeyword[control] = keywordResourceName;
        }

        public void SetHelpControl(DataGridViewCell control, string keywordResourceName)
        {
            control.ContextMenuStrip = m_MenuStrip;
            SetGridMenuOnMono(control.DataGridView);
            m_ControlAndHelpKeyword[control] = keywordResourceName;
        }

        /// <summary>
        /// Mono's DataGridView never shows a cell's own menu, so there the grid carries it and
        /// OpenHelp_Click's hit test finds the cell.
        /// </summary>
        private void SetGridMenuOnMono(DataGridView grid)
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                grid.ContextMenuStrip = m_MenuStrip;
            }
        }

        public void Clear()
        {
            foreach (var item in m_ControlAndHelpKeyword)
            {
                if (item.Key is Control)
                {
                    ((Control)item.Key).ContextMenuStrip = null;
                }
                else if (item.Key is DataGridViewRowHeaderCell)
                {
                    ((DataGridViewRowHeaderCell)item.Key).ContextMenuStrip = null;
                }
                else if (item.Key is DataGridViewCell)
                {
                    ((DataGridViewCell)item.Key).ContextMenuStrip = null;
                }
            }

            // The dictionary is emptied only after the loop, because changing it inside the
            // foreach would throw.
            m_ControlAndHelpKeyword.Clear();
        }

        private void OpenHelp_Click(object sender, EventArgs e)
        {
            // For a cell menu this is the owning grid, which is why the grid branch below resolves
            // it to a cell.
            object control = m_MenuStrip.SourceControl;
            if (control != null)
            {
                if (control is DataGridView)
                {
                    var grid = control as DataGridView;
                    // The menu's top-left screen corner stands in for the click point; with the
                    // menu at screen (500,300) and the grid's client origin at (400,200), this
                    // gives (100,100).
                    Point mouseLocation = grid.PointToClient(new Point(m_MenuStrip.Left, m_MenuStrip.Top));
                    DataGridView.HitTestInfo result = grid.HitTest(mouseLocation.X, mouseLocation.Y);
                    // HitTest reports -1 for the header row or column. If both indexes are -1, as
                    // in the corner or empty space, the grid itself remains the key.
                    if (result.ColumnIndex == -1 && result.RowIndex > -1)
                    {
                        control = grid.Rows[result.RowIndex].HeaderCell;
                    }
                    else if (result.RowIndex == -1 && result.ColumnIndex > -1)
                    {
                        control = grid.Columns[result.ColumnIndex].HeaderCell;
                    }
                    else if (result.ColumnIndex > -1 && result.RowIndex > -1)
                    {
                        control = grid[result.ColumnIndex, result.RowIndex];
                    }
                }

                // An unregistered element, or a missing help file, makes the click do nothing.
                if (m_ControlAndHelpKeyword.ContainsKey(control))
                {
                    var help = m_ControlAndHelpKeyword[control];
                    if (File.Exists(HelpFileName))
                    {
                        Help.ShowHelp(m_Parent, HelpFileName, HelpNavigator.Topic, help);
                    }
                }
            }
        }
    }
}
