namespace MiraRex
{
    /// <summary>
    /// A Delegate for event <see cref="OnJoystickReceived"/>. 
    /// </summary>
    public delegate void JoystickReceivedValue(int X, int Y, int f, int btn);
}
