namespace CDCE62005_GUI.MainREG
{
    using System;
    using System.Windows.Forms;
    using CDCE62005_GUI.MainGUI.Classes;

    public partial class MainREGForm : Form
    {
        public MainREGForm(String fileName)
        {
            InitializeComponent();
            Text = "Registers - " + fileName;
        }

        /// <summary>
        /// Shows the registers and ports of the memory
        /// </summary>
        public void updateControl()
        {
            registers_listBox.Items.Clear();

            for (Byte i = 0; i < 9; i++)
                registers_listBox.Items.Add("Register " + i + "\t" + CDCE62005_Globals.Instance.memory.readRegister(i, false).ToString("X8"));

            for (Byte j = 0; j < 4; j++)
                registers_listBox.Items.Add("Port " + j + "\t" + CDCE62005_Globals.Instance.memory.readPort(j, false).ToString("X2"));
        }
    }
}
