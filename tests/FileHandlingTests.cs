namespace CDCE62005_GUI.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using CDCE62005_GUI.MainGUI;
    using CDCE62005_GUI.MainGUI.Classes;
    using CDCE62005_GUI.MainREG;
    using Xunit;

    public class FileHandlingTests : IDisposable
    {
        private readonly String folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly CDCE62005_Globals globals = CDCE62005_Globals.Instance;

        public FileHandlingTests()
        {
            Directory.CreateDirectory(folder);
            // The main window hands its text boxes to the globals and loads the defaults.
            new MainGUIForm();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // Runs the action and closes every form that it shows modally, in the order shown.
        private static List<Form> closeDialogs(Action action)
        {
            List<Form> shown = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    shown.Add(form);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        private String state()
        {
            String text = globals.inputPRI_textBox.Text + " " + globals.inputSEC_textBox.Text + " " + globals.inputAUX_textBox.Text;
            for (Byte i = 0; i < 9; i++)
                text += " " + globals.memory.readRegister(i, false).ToString("X8");
            for (Byte j = 0; j < 4; j++)
                text += " " + globals.memory.readPort(j, false).ToString("X2");
            return text + " " + globals.c1_extern + " " + globals.c2_extern + " " + globals.r2_extern;
        }

        private String file(String name)
        {
            return Path.Combine(folder, name);
        }

        [Fact]
        public void savedIniOpensWithEveryValue()
        {
            globals.memory.writeRegister(2, 0x12345672, false);
            globals.memory.writePort(1, 0x5A, false);
            globals.inputPRI_textBox.Text = "10.5";
            globals.inputSEC_textBox.Text = "7";
            globals.c1_extern = 1e-8;
            globals.c2_extern = 4.7e-9;
            globals.r2_extern = 4700;
            String saved = state();
            Assert.True(FileHandling.saveIni(file("a.ini")));

            FileHandling.loadDefault();
            globals.c1_extern = globals.c2_extern = globals.r2_extern = 0;
            Assert.NotEqual(saved, state());

            List<Form> shown = closeDialogs(() => Assert.True(FileHandling.openIni(file("a.ini"))));
            Assert.Empty(shown);
            Assert.Equal(saved, state());
        }

        [Fact]
        public void malformedIniGivesErrorAndChangesNothing()
        {
            for (Byte i = 0; i < 5; i++)
                globals.memory.writeRegister(i, 0xAAAA0000 | i, false);
            globals.inputPRI_textBox.Text = "99";
            FileHandling.saveIni(file("good.ini"));
            String[] lines = File.ReadAllLines(file("good.ini"));
            FileHandling.loadDefault();
            String before = state();

            String[] swapped = (String[])lines.Clone();
            swapped[1] = lines[2];
            swapped[2] = lines[1];
            String[] nineDigits = (String[])lines.Clone();
            nineDigits[6] = "5\t1101C0BE5";

            foreach (String[] bad in new[] { swapped, new String[0], nineDigits })
            {
                File.WriteAllLines(file("bad.ini"), bad);
                Boolean opened = true;
                List<Form> shown = closeDialogs(() => opened = FileHandling.openIni(file("bad.ini")));
                Assert.False(opened);
                Assert.Equal(new[] { "Error" }, shown.Select(f => f.Text));
                Assert.Equal(before, state());
            }
        }

        [Fact]
        public void iniFailingRegisterCheckOpensRegisterForm()
        {
            globals.memory.writeRegister(3, 0xEB860300, false);
            FileHandling.saveIni(file("check.ini"));
            FileHandling.loadDefault();

            Boolean opened = false;
            List<Form> shown = closeDialogs(() => opened = FileHandling.openIni(file("check.ini")));
            Assert.True(opened);
            MainREGForm form = Assert.IsType<MainREGForm>(Assert.Single(shown));
            Assert.Contains(file("check.ini"), form.Text);
            ListBox list = form.Controls.OfType<ListBox>().Single();
            Assert.Equal(13, list.Items.Count);
            Assert.Equal("Register 3\tEB860300", list.Items[3]);
            Assert.Equal("Port 0\t9D", list.Items[9]);
        }

        [Fact]
        public void hexOfDefaultsHoldsRegistersAndChecksum()
        {
            Assert.True(FileHandling.saveHex(file("fw.hex")));
            Assert.Equal(":20000000818403208184030181860302EB86030301860314101C0BE504BE19A6BD0037F706\n:00000001FF" + Environment.NewLine,
                File.ReadAllText(file("fw.hex")));
        }

        [Fact]
        public void downloadFwWritesAndVerifiesEeprom()
        {
            globals.memory.writeRegister(0, 0x00C0FFE0, false);
            FileHandling.saveHex(file("fw.hex"));

            Boolean done = false;
            List<Form> shown = closeDialogs(() => done = FileHandling.downloadFw(file("fw.hex")));
            Assert.True(done);
            Assert.Equal(new[] { "Firmware" }, shown.Select(f => f.Text));
            Byte[] bytes = File.ReadAllBytes(file("fw.hex"));
            for (int i = 0; i < bytes.Length; i++)
                Assert.Equal(bytes[i], CDCE62005_DLL.Hera_ReadI2C(i, 1, 0));
            // The file is closed again, so it can be opened for writing alone.
            new FileStream(file("fw.hex"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();

            Assert.False(FileHandling.downloadFw(file("missing.hex")));
        }
    }
}
