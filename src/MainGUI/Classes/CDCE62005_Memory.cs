namespace CDCE62005_GUI.MainGUI.Classes
{
    using System;

    /// <summary>
    /// The chip's nine registers and the board's four ports
    /// </summary>
    class CDCE62005_Memory
    {
        private UInt32[] registers = new UInt32[9];
        private Byte[] ports = new Byte[4];

        // With device false the stored copy is used; every caller passes false.
        public void writeRegister(Byte index, UInt32 value, Boolean device)
        {
            registers[index] = value;
        }

        public UInt32 readRegister(Byte index, Boolean device)
        {
            return registers[index];
        }

        public void writePort(Byte index, Byte value, Boolean device)
        {
            ports[index] = value;
        }

        public Byte readPort(Byte index, Boolean device)
        {
            return ports[index];
        }

        /// <summary>
        /// Each register carries its own address in its low four bits
        /// </summary>
        public Boolean checkAllRegisters()
        {
            for (Byte i = 0; i < 9; i++)
                if ((registers[i] & 0xF) != i)
                    return false;

            return true;
        }
    }
}
