namespace CDCE62005_GUI.MainGUI.Classes
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Values shared by the whole program, held in one instance
    /// </summary>
    class CDCE62005_Globals
    {
        public static readonly CDCE62005_Globals Instance = new CDCE62005_Globals();

        public CDCE62005_Memory memory = new CDCE62005_Memory();

        public TextBox inputPRI_textBox;
        public TextBox inputSEC_textBox;
        public TextBox inputAUX_textBox;

        public Double c1_extern;
        public Double c2_extern;
        public Double r2_extern;
    }
}
