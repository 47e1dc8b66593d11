namespace CDCE62005_GUI.MainGUI
{
    using System;
    using System.Windows.Forms;
    using CDCE62005_GUI.MainGUI.Classes;
    using CDCE62005_GUI.MainREG;

    public partial class MainGUIForm : Form
    {
        // The file last opened or saved, shown in the register form's title
        private String fileName = "";

        public MainGUIForm()
        {
            InitializeComponent();

            CDCE62005_Globals.Instance.inputPRI_textBox = inputPRI_textBox;
            CDCE62005_Globals.Instance.inputSEC_textBox = inputSEC_textBox;
            CDCE62005_Globals.Instance.inputAUX_textBox = inputAUX_textBox;

            FileHandling.loadDefault();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "INI files (*.ini)|*.ini";

            if ((openFileDialog.ShowDialog() == DialogResult.OK) && FileHandling.openIni(openFileDialog.FileName))
                fileName = openFileDialog.FileName;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "INI files (*.ini)|*.ini";

            if ((saveFileDialog.ShowDialog() == DialogResult.OK) && FileHandling.saveIni(saveFileDialog.FileName))
                fileName = saveFileDialog.FileName;
        }

        private void saveHexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "HEX files (*.hex)|*.hex";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                FileHandling.saveHex(saveFileDialog.FileName);
        }

        private void downloadFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "HEX files (*.hex)|*.hex";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                FileHandling.downloadFw(openFileDialog.FileName);
        }

        private void loadDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileHandling.loadDefault();
        }

        private void registersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainREGForm mainREGForm = new MainREGForm(fileName);
            mainREGForm.updateControl();
            mainREGForm.ShowDialog();
        }
    }
}
