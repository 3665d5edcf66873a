namespace MiraRex 
{
    /// <summary>
    /// A delegate for the client application, used as a callback when the program is closed.
    /// </summary>
    public delegate void ClosedClb();
}
