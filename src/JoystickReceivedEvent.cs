namespace MiraRex
{
    /// <summary>
    /// A Delegate for event <see cref="JoystickComm.OnValueReceived"/>. 
    /// </summary>
    public delegate void JoystickReceivedValue(int X, int Y, int f, int btn);
}
