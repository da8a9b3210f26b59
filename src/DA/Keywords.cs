/*
 * Lets the user choose which members named in plugins/fdata/face_list.xml count as keywords, using
 * two list boxes and two buttons that move the selected entry between them. KeywordsStr stores the
 * chosen list as a ';'-separated string. populateListBoxes fills the other list with the members
 * that are not already chosen, so the keywords should be set before it is called.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DA
{
    /// <summary>
    /// Keywords control: the known members whose recognition raises an alert.
    /// </summary>
    public class Keywords : UserControl
    {
        /// <summary>
        /// Gets or sets the chosen keywords, separated by ';'.
        /// </summary>
        public string KeywordsStr
        {
            get { return string.Join(";", listBox_keywords.Items.Cast<string>()); }
            set
            {
                listBox_keywords.Items.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    // Empty entries are dropped, so "a;;b" gives two keywords.
                    listBox_keywords.Items.AddRange(value.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
        }

        public Keywords()
        {
            InitializeComponent();
        }

        public void populateListBoxes()
        {
            listBox_members.Items.Clear();
            // A missing or unreadable file leaves the members list empty, because the list was
            // cleared before the load.
            try
            {
                XDocument listeFaces = XDocument.Load("./plugins/fdata/face_list.xml");
                // Members are the names of the root's child elements, and a name that appears more
                // than once in the file is listed once.
                foreach (string member in listeFaces.Root.Elements().Select(e => e.Name.ToString()).Distinct())
                {
                    if (!listBox_keywords.Items.Contains(member))
                        listBox_members.Items.Add(member);
                }
            }
            catch
            {}
        }

        private void moveSelected(ListBox from, ListBox to)
        {
            if (from.SelectedItem != null)
            {
                // The item is added first because removing it clears SelectedItem. With nothing
                // selected, nothing moves.
                to.Items.Add(from.SelectedItem);
                from.Items.Remove(from.SelectedItem);
            }
        }

        private void button_addKeyword_Click(object sender, EventArgs e)
        {
            moveSelected(listBox_members, listBox_keywords);
        }

        private void button_removeKeyword_Click(object sender, EventArgs e)
        {
            moveSelected(listBox_keywords, listBox_members);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.listBox_members = new System.Windows.Forms.ListBox();
            this.listBox_keywords = new System.Windows.Forms.ListBox();
            this.button_addKeyword = new System.Windows.Forms.Button();
            this.button_removeKeyword = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox_members
            // 
            this.listBox_members.Font = new System.Drawing.Font("Verdana", 8F);
            this.listBox_members.Location = new System.Drawing.Point(3, 3);
            this.listBox_members.Name = "listBox_members";
            this.listBox_members.Size = new System.Drawing.Size(115, 108);
            this.listBox_members.TabIndex = 0;
            // 
            // listBox_keywords
            // 
            this.listBox_keywords.Font = new System.Drawing.Font("Verdana", 8F);
            this.listBox_keywords.Location = new System.Drawing.Point(162, 3);
            this.listBox_keywords.Name = "listBox_keywords";
            this.listBox_keywords.Size = new System.Drawing.Size(115, 108);
            this.listBox_keywords.TabIndex = 3;
            // 
            // button_addKeyword
            // 
            this.button_addKeyword.Location = new System.Drawing.Point(124, 30);
            this.button_addKeyword.Name = "button_addKeyword";
            this.button_addKeyword.Size = new System.Drawing.Size(32, 23);
            this.button_addKeyword.TabIndex = 1;
            this.button_addKeyword.Text = ">";
            this.button_addKeyword.Click += new System.EventHandler(this.button_addKeyword_Click);
            // 
            // button_removeKeyword
            // 
            this.button_removeKeyword.Location = new System.Drawing.Point(124, 60);
            this.button_removeKeyword.Name = "button_removeKeyword";
            this.button_removeKeyword.Size = new System.Drawing.Size(32, 23);
            this.button_removeKeyword.TabIndex = 2;
            this.button_removeKeyword.Text = "<";
            this.button_removeKeyword.Click += new System.EventHandler(this.button_removeKeyword_Click);
            // 
            // Keywords
            // 
            this.Controls.Add(this.listBox_members);
            this.Controls.Add(this.button_addKeyword);
            this.Controls.Add(this.button_removeKeyword);
            this.Controls.Add(this.listBox_keywords);
            this.Name = "Keywords";
            this.Size = new System.Drawing.Size(280, 114);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ListBox listBox_members;
        private System.Windows.Forms.ListBox listBox_keywords;
        private System.Windows.Forms.Button button_addKeyword;
        private System.Windows.Forms.Button button_removeKeyword;
    }
}
