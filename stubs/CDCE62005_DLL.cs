// Stand-in for the board's USB-to-I2C interface library, which drives a device this machine
// lacks. It is a plain managed replacement: the bus holds one 64 KiB EEPROM at 0xA0, kept in
// memory, and only the calls that FileHandling makes are here.
namespace CDCE62005_GUI
{
    using System;

    public static class CDCE62005_DLL
    {
        private const int eepromAddress = 0xA0;
        private static Byte[] eeprom = new Byte[0x10000];
        private static int deviceAddress;

        /// <summary>
        /// Selects the device on the bus
        /// </summary>
        public static void Hera_SetI2DeviceAddres(int address, int mode)
        {
            deviceAddress = address;
        }

        private static Boolean answers(int address)
        {
            return (deviceAddress == eepromAddress) && (address >= 0) && (address < eeprom.Length);
        }

        /// <summary>
        /// Writes the low byte of value; 0 on success, 1 when nothing answers
        /// </summary>
        public static int Hera_WriteI2C(int address, int count, int value)
        {
            if (!answers(address))
                return 1;

            eeprom[address] = (Byte)value;
            return 0;
        }

        /// <summary>
        /// Reads one byte; -1 when nothing answers
        /// </summary>
        public static int Hera_ReadI2C(int address, int count, int value)
        {
            if (!answers(address))
                return -1;

            return eeprom[address];
        }
    }
}
