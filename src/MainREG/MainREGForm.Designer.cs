namespace CDCE62005_GUI.MainREG
{
    partial class MainREGForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.registers_listBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // registers_listBox
            // 
            this.registers_listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registers_listBox.Name = "registers_listBox";
            this.registers_listBox.TabIndex = 0;
            // 
            // MainREGForm
            // 
            this.ClientSize = new System.Drawing.Size(300, 240);
            this.Controls.Add(this.registers_listBox);
            this.Name = "MainREGForm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox registers_listBox;
    }
}
