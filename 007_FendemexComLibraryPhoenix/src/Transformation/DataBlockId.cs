namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Ids of the data blocks that the block layouts name. They are <c>int</c> constants so they
    /// pass straight into the <see cref="Block"/> constructors.
    /// </summary>
    internal static class DataBlockId
    {
        public const int UnsolicitedConfiguration = 0x9400;
        public const int UnsolicitedConfigurationAnswer = 0x9401;
        public const int UnsolicitedConfigurationAnswerLast = 0x9410;
        public const int Acceleration = 0xA000;
        public const int ServiceSettings = 0xE000;
        public const int PswSettings = 0xE100;
        public const int PpmSettings = 0xE101;
        public const int UserInformation = 0xE200;
        public const int Serialnumber = 0xE300;
        public const int ReceiverIdentification = 0xE301;
        public const int BleCustomization = 0xE400;
    }
}
