/*
 * Holds one parsed stage reply, the battery level and temperature, which the constructor takes in
 * battery, temperature order.
 */
namespace MiraRex
{
    public class ReceivedData
    {
        float _temperature;
        float _battery;

        public float Temperature
        {
            get { return _temperature; }
        }

        public float Battery
        {
            get { return _battery; }
        }

        public ReceivedData(float battery, float temperature)
        {
            _temperature = temperature;
            _battery = battery;
        }
    }
}
