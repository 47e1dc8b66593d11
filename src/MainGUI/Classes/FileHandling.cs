/*
 * Saves and restores the device state as a tab-separated text file, exports the first eight
 * registers as an Intel HEX record, writes a file character by character to an EEPROM over I2C,
 * and resets everything to fixed defaults. All state lives in the CDCE62005_Globals singleton: its
 * memory object holds the registers and ports, its text boxes hold the three input values, and
 * three fields hold the external component values. saveIni writes exactly the 26-line layout that
 * checkIni demands, and openIni calls loadIni only after checkIni accepts it, so the writer and
 * the two readers must change together. downloadFw sends whatever file it is given, such as
 * saveHex output, then reads it back to verify.
 */
namespace CDCE62005_GUI.MainGUI.Classes
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using LoopFilterTool.Classes;
    using CDCE62005_GUI.MainREG;

    /// <summary>
    /// Holds only static methods and keeps no state of its own; every method reads or writes the
    /// shared globals.
    /// </summary>
    class FileHandling
    {
        /// <summary>
        /// Opens an .ini file
        /// </summary>
        public static Boolean openIni(String fileName)
        {
            // There is no try block in this method, so a missing or locked file throws to the
            // caller instead of reaching the error message box below.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            // Byte order mark detection consumes the UTF-8 mark that saveIni writes, so the first
            // line compares equal to REGISTERS in checkIni.
            StreamReader streamReader = new StreamReader(fileStream, true);
            List<String> fileValues = new List<String>();

            // ReadLine strips line endings, so the blank separator lines arrive as empty strings,
            // which is what checkIni tests for.
            while (streamReader.Peek() >= 0)
                fileValues.Add(streamReader.ReadLine());

            streamReader.Close();
            fileStream.Close();
            streamReader = null;

            // loadIni does no validation of its own; it relies on checkIni having confirmed every
            // line it indexes and parses.
            if (checkIni(fileValues.ToArray()))
            {
                loadIni(fileValues.ToArray());

                // After loading, if memory.checkAllRegisters() returns false, a register form is
                // built for this file, refreshed with updateControl and shown modally; openIni
                // still returns true afterwards.
                if (!CDCE62005_Globals.Instance.memory.checkAllRegisters())
                {
                    MainREGForm anotherMainREGForm = new MainREGForm(fileName);
                    anotherMainREGForm.updateControl();
                    anotherMainREGForm.ShowDialog();
                }

                return true;
            }
            else
            {
                // loadIni was not called on this path, so the current state stays as it was before
                // the open.
                MessageBox.Show("Error opening file: \n\n" + fileName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Checks an .ini file if it is correct
        /// </summary>
        private static Boolean checkIni(String[] fileValues)
        {
            String[] tmp;
            UInt32 res;         // Integer converted number
            Double d;           // Double converted number
            int i, j;           // Counter

            /* Minimum file values check */
            try
            {
                // 26 is the full layout: a header, nine registers, a blank line, a header, four
                // ports, a blank line, a header, three inputs, a blank line, a header and three
                // components. Any lines after index 25 are ignored.
                if (fileValues.Length < 26)
                    return false;

                /* Registers header check */
                if (fileValues[0] != "REGISTERS")
                    return false;
                
                /* Registers check */
                for (i = 1; i < 10; i++)
                {
                    tmp = fileValues[i].Split('\t');
                    
                    if (tmp != null)
                    {
                        if (tmp.Length == 2)
                        {
                            // Each register line must be "index<TAB>hex". The index has to equal
                            // its position, 0 to 8, and the value must be one to eight hex digits.
                            if ((Regex.IsMatch(tmp[1], @"\A\b[0-9a-fA-F]{1,8}\b\Z")) && (UInt32.TryParse(tmp[0], out res)))
                            {
                                // Example: for i = 3 the line must start with index 2, then a tab,
                                // then a hex value such as 81860302.
                                if (res == (i - 1))
                                    continue;
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }

                /* Empty space check */
                if (fileValues[10] != "")
                    return false;

                /* Ports header check */
                if (fileValues[11] != "PORTS")
                    return false;

                /* Ports check */
                for (j = 12; j < 16; j++)
                {
                    tmp = fileValues[j].Split('\t');
                    
                    if (tmp != null)
                    {
                        if (tmp.Length == 2)
                        {
                            if ((Regex.IsMatch(tmp[1], @"\A\b[0-9a-fA-F]{1,8}\b\Z")) && (UInt32.TryParse(tmp[0], out res)))
                            {
                                if (res == (j - 12))
                                    continue;
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }

                /* Empty space check */
                if (fileValues[16] != "")
                    return false;

                /* Inputs header check */
                if (fileValues[17] != "INPUTS")
                    return false;

                /* Inputs clock and feedback check */
                tmp = fileValues[18].Split('\t');
                // A line without a tab splits into a single element, so tmp[1] throws and the
                // catch below turns that into false. Double.TryParse uses the current culture, so
                // the accepted decimal separator depends on system settings.
                if ((tmp[0] != "PRI") || (!Double.TryParse(tmp[1], out d)))
                    return false;

                tmp = fileValues[19].Split('\t');
                if ((tmp[0] != "SEC") || (!Double.TryParse(tmp[1], out d)))
                    return false;
                
                tmp = fileValues[20].Split('\t');
                if ((tmp[0] != "AUX") || (!Double.TryParse(tmp[1], out d)))
                    return false;

                /* Empty space check */
                if (fileValues[21] != "")
                    return false;

                /* Components header check */
                if (fileValues[22] != "EXTERNAL COMPONENTS")
                    return false;

                /* Components check */
                tmp = fileValues[23].Split('\t');
                // A result of -1.0 from MetricDouble.GetNumericValue is taken as a parse failure.
                if ((tmp[0] != "C4") || (MetricDouble.GetNumericValue(tmp[1]) == -1.0))
                    return false;

                tmp = fileValues[24].Split('\t');
                if ((tmp[0] != "R4") || (MetricDouble.GetNumericValue(tmp[1]) == -1.0))
                    return false;

                tmp = fileValues[25].Split('\t');
                if ((tmp[0] != "C5") || (MetricDouble.GetNumericValue(tmp[1]) == -1.0))
                    return false;

                return true;
            }
            catch
            {
                // Any exception while indexing or parsing counts as a malformed file instead of
                // propagating.
                return false;
            }
        }

        /// <summary>
        /// Load an .ini file
        /// </summary>
        private static void loadIni(String[] fileValues)
        {
            String[] tmp;
            int i, j;

            // checkIni lets through at most eight hex digits, so Convert.ToUInt32 cannot overflow.
            for (i = 1; i < 10; i++)
            {
                tmp = fileValues[i].Split('\t');
                // File line i holds register i - 1. The text is parsed in base 16, so 81840320
                // becomes 0x81840320.
                CDCE62005_Globals.Instance.memory.writeRegister((byte)(i - 1), Convert.ToUInt32(tmp[1], 16), false);
            }

            for (j = 12; j < 16; j++)
            {
                tmp = fileValues[j].Split('\t');
                // The port text is parsed as 32 bits and then cast to a byte.
                CDCE62005_Globals.Instance.memory.writePort((byte)(j - 12), (byte)Convert.ToUInt32(tmp[1], 16), false);
            }

            tmp = fileValues[18].Split('\t');
            // The input values are copied into the text boxes as unparsed text; checkIni has only
            // confirmed that they parse as doubles.
            CDCE62005_Globals.Instance.inputPRI_textBox.Text = tmp[1];

            tmp = fileValues[19].Split('\t');
            CDCE62005_Globals.Instance.inputSEC_textBox.Text = tmp[1];

            tmp = fileValues[20].Split('\t');
            CDCE62005_Globals.Instance.inputAUX_textBox.Text = tmp[1];

            tmp = fileValues[23].Split('\t');
            // C4 goes to c2_extern, R4 to r2_extern and C5 to c1_extern. saveIni writes the same
            // pairings back, so both methods must change together.
            CDCE62005_Globals.Instance.c2_extern = MetricDouble.GetNumericValue(tmp[1]);

            tmp = fileValues[24].Split('\t');
            CDCE62005_Globals.Instance.r2_extern = MetricDouble.GetNumericValue(tmp[1]);

            tmp = fileValues[25].Split('\t');
            CDCE62005_Globals.Instance.c1_extern = MetricDouble.GetNumericValue(tmp[1]);
        }

        /// <summary>
        /// Saves an .ini file
        /// </summary>
        /// <param name="fileName">Full path to the file</param>
        public static Boolean saveIni(String fileName)
        {
            FileStream fileStream;
            StreamWriter streamWriter;
            Byte i, j;

            try
            {
                // FileMode.CreateNew throws if the file exists, so the old file is removed first;
                // a failure after this point leaves the old content gone.
                if (File.Exists(fileName))
                    File.Delete(fileName);

                fileStream = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write);
                // Encoding.UTF8 writes a byte order mark, which the reader in openIni detects and
                // skips.
                streamWriter = new StreamWriter(fileStream, Encoding.UTF8);

                /* Writes Registers */
                streamWriter.WriteLine("REGISTERS");
                // Writes registers 0 to 8 as eight uppercase hex digits, each after its decimal
                // index, to match the index check in checkIni.
                for (i = 0; i < 9; i++)
                    streamWriter.WriteLine(i + "\t" + CDCE62005_Globals.Instance.memory.readRegister(i, false).ToString("X8"));

                /* Empty space */
                streamWriter.WriteLine("");

                /* Writes some ports */
                streamWriter.WriteLine("PORTS");
                // Writes ports 0 to 3 as two hex digits each.
                for (j = 0; j < 4; j++)
                    streamWriter.WriteLine(j + "\t" + CDCE62005_Globals.Instance.memory.readPort(j, false).ToString("X2"));

                /* Empty space */
                streamWriter.WriteLine("");

                /* Writes inputs */
                streamWriter.WriteLine("INPUTS");
                // Text box content is written verbatim; if it does not parse as a double, checkIni
                // will reject this file when it is reopened.
                streamWriter.WriteLine("PRI" + "\t" + CDCE62005_Globals.Instance.inputPRI_textBox.Text);
                streamWriter.WriteLine("SEC" + "\t" + CDCE62005_Globals.Instance.inputSEC_textBox.Text);
                streamWriter.WriteLine("AUX" + "\t" + CDCE62005_Globals.Instance.inputAUX_textBox.Text);

                /* Empty space */
                streamWriter.WriteLine("");

                /* External Components */
                streamWriter.WriteLine("EXTERNAL COMPONENTS");
                // GetStringValue must produce text that GetNumericValue reads back without
                // returning -1.0, or the saved file fails checkIni.
                streamWriter.WriteLine("C4" + "\t" + MetricDouble.GetStringValue(CDCE62005_Globals.Instance.c2_extern));
                streamWriter.WriteLine("R4" + "\t" + MetricDouble.GetStringValue(CDCE62005_Globals.Instance.r2_extern));
                streamWriter.WriteLine("C5" + "\t" + MetricDouble.GetStringValue(CDCE62005_Globals.Instance.c1_extern));

                streamWriter.Close();
                fileStream.Close();
                streamWriter = null;
                return true;
            }
            catch
            {
                // Any exception during delete, create or write ends here with a message and false.
                MessageBox.Show("Error saving file: \n\n" + fileName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Saves an .hex file for the firmware
        /// </summary>
        /// <param name="fileName">Full path to the file</param>
        public static Boolean saveHex(String fileName)
        {
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
                
                FileStream fileStream = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);

                Int64 check = 0;
                String curr;

                // This is an Intel HEX data record header: byte count 0x20 (32 bytes, eight
                // registers of four bytes each), load address 0000 and record type 00. Register 8
                // is not part of this record.
                streamWriter.Write(":20000000");

                for (Byte i = 0; i < 8; i++)
                {
                    // {0:X} drops leading zeros, so the loop pads to eight digits; 0x01860314
                    // formats as 1860314 and becomes 01860314.
                    curr = String.Format("{0:X}", CDCE62005_Globals.Instance.memory.readRegister(i, false));
                    for (int j = curr.Length; j < 8; j++)
                        curr = "0" + curr;

                    streamWriter.Write(curr);

                    // Adds the register's four bytes, in the same most-significant-first order as
                    // the written digits, to the running sum.
                    check += ((((CDCE62005_Globals.Instance.memory.readRegister(i, false) & 0xFF000000) >> 24) & 0xFF)
                        + (((CDCE62005_Globals.Instance.memory.readRegister(i, false) & 0xFF0000) >> 16) & 0xFF)
                        + (((CDCE62005_Globals.Instance.memory.readRegister(i, false) & 0xFF00) >> 8) & 0xFF)
                        + (CDCE62005_Globals.Instance.memory.readRegister(i, false) & 0xFF));
                }

                // Adds the byte count 0x20; the address and type bytes are zero and add nothing.
                check = check + 0x20;

                // Takes the two's complement of the low byte. Example: a sum of 0x125 gives -0x125
                // & 0xFF = 0xDB, so all record bytes plus the checksum total a multiple of 256.
                curr = String.Format("{0:X}", ((-check) & 0xFF));

                // {0:X} gives a single digit for values below 0x10, so a leading zero keeps the
                // checksum two characters wide.
                if (curr.Length < 2)
                    streamWriter.Write("0");

                streamWriter.Write(curr + "\n");
                // Standard Intel HEX end-of-file record.
                streamWriter.WriteLine(":00000001FF");

                streamWriter.Close();
                fileStream.Close();
                streamWriter = null;
                fileStream = null;
                return true;
            }
            catch
            {
                MessageBox.Show("Error saving file: \n\n" + fileName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Downloads firmware into the EEPROM
        /// </summary>
        public static Boolean downloadFw(String fileName)
        {
            FileStream stream = null;
            try
            {
                // Selects the I2C target before the file is opened, and again before every read
                // and write below.
                CDCE62005_DLL.Hera_SetI2DeviceAddres(0xA0, 3);

                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(stream, true);
                Int32 i = 0;
                int b;

                while (true)
                {
                    // Read() returns -1 at end of stream, which ends the loop before any write.
                    b = reader.Read();
                    if (b == -1)
                        break;
                    CDCE62005_DLL.Hera_SetI2DeviceAddres(0xA0, 3);
                    // Each character code from the file goes to EEPROM address i, counting from 0.
                    // A return of 1 is taken as a failure and stops the download, with the earlier
                    // bytes already written.
                    if (CDCE62005_DLL.Hera_WriteI2C(i, 1, b) == 1)
                    {
                        MessageBox.Show("Error while writing firmware to EEPROM", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    i++;
                }

                // Verification runs, from address 0, only if every write succeeded.
                i = 0;

                // The first reader has consumed the stream, so rewinding and building a new reader
                // restarts the comparison at the first character without a stale buffer.
                stream.Position = 0;
                reader = new StreamReader(stream, true);

                while (true)
                {
                    b = reader.Read();

                    CDCE62005_DLL.Hera_SetI2DeviceAddres(0xA0, 3);
                    // This read only checks that the device answers, and -1 aborts. It runs before
                    // the end test, so it also happens once at the address just past the last
                    // byte.
                    if (CDCE62005_DLL.Hera_ReadI2C(i, 1, 0) == -1)
                    {
                        MessageBox.Show("Error while verifying firmware from EEPROM", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (b == -1)
                    {
                        MessageBox.Show("Succesfully finished processing", "Firmware", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }

                    CDCE62005_DLL.Hera_SetI2DeviceAddres(0xA0, 3);
                    // A second read of the same address is compared with the file character, and
                    // any mismatch fails verification.
                    if (CDCE62005_DLL.Hera_ReadI2C(i, 1, 0) != b)
                    {
                        MessageBox.Show("Error in Firmware", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    i++;
                }
                // Write and verify failures show a message box and return false, as an exception does.
                return true;

            }
            catch
            {
                // Exceptions, such as a missing file or a failed I2C call, return false without a
                // message.
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the file handle is always
                // released.
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Loads all values to default state
        /// </summary>
        public static void loadDefault()
        {
            // Writes a fixed set of nine register values and four port values, using the same
            // false flag as loadIni. The external component fields are left unchanged.
            CDCE62005_Globals.Instance.memory.writeRegister(0, 0x81840320, false);
            CDCE62005_Globals.Instance.memory.writeRegister(1, 0x81840301, false);
            CDCE62005_Globals.Instance.memory.writeRegister(2, 0x81860302, false);
            CDCE62005_Globals.Instance.memory.writeRegister(3, 0xEB860303, false);
            CDCE62005_Globals.Instance.memory.writeRegister(4, 0x01860314, false);
            CDCE62005_Globals.Instance.memory.writeRegister(5, 0x101C0BE5, false);
            CDCE62005_Globals.Instance.memory.writeRegister(6, 0x04BE19A6, false);
            CDCE62005_Globals.Instance.memory.writeRegister(7, 0xBD0037F7, false);
            CDCE62005_Globals.Instance.memory.writeRegister(8, 0x20009D98, false);

            CDCE62005_Globals.Instance.memory.writePort(0, 0x9D, false);
            CDCE62005_Globals.Instance.memory.writePort(1, 0xFF, false);
            CDCE62005_Globals.Instance.memory.writePort(2, 0xDF, false);
            CDCE62005_Globals.Instance.memory.writePort(3, 0xF9, false);

            // The input text boxes get plain numeric text, so a default state saved by saveIni
            // passes the double check in checkIni.
            CDCE62005_Globals.Instance.inputPRI_textBox.Text = "25";
            CDCE62005_Globals.Instance.inputSEC_textBox.Text = "0";
            CDCE62005_Globals.Instance.inputAUX_textBox.Text = "25";
        }
    }
}
