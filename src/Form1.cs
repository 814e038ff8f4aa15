using System;
using System.Windows.Forms;
using RevitToPrometey.Properties;

namespace RevitToPrometey
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the confirmed parameter names and wall thickness, so the next run starts from them.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Settings.Default.ColumnX = comboBox1.Text;
            Settings.Default.ColumnY = comboBox2.Text;
            Settings.Default.ArchWallB = numericUpDown1.Value;
            Settings.Default.Save();
        }
    }
}
