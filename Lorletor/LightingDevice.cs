/*
 * Abstract lighting-device base that turns raw analogue bytes into voltage and current readings.
 */
namespace Lorletor
{
    public abstract class LightingDevice :DeviceI
    {
        public float Current { get { return sCurrent(AnalogueValue1); } }
        public static float sVoltage(int type, byte v_raw) { return (type == 2 || type == 3) ? (float)v_raw / 14.1f : (float)v_raw / 25.45f; }
        /// <summary>
        /// Raw 115 reads as zero current, and raw 195 gives (195-115)/80 = 1.0; any byte below 115
        /// gives a negative value.
        /// </summary>
        public static float sCurrent(byte v_raw) { return ((float)v_raw - 115f) / 80f; }

        protected LightingDevice(byte[] bs) : base(bs) { }
    }
}
