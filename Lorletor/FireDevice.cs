/*
 * Abstract fire-device base that passes its raw byte record to DeviceI.
 */
namespace Lorletor
{
    public abstract class FireDevice :DeviceI
    {
        protected FireDevice(byte[] bs) : base(bs) { }
    }
}
