using System.IO.Ports;

namespace Lorletor.Utils
{
    /// <summary>
    /// The settings SerialTransfer opens its port with.
    /// </summary>
    public class SerialConfig
    {
        public string Port = "COM1";
        public int Baud = 38400;
        public int DataBits = 8;
        public StopBits StopBits = StopBits.One;
        public Parity Parity = Parity.None;
        public Handshake HandShake = Handshake.None;
        public int TimeOutMS = 5000;
    }
}
