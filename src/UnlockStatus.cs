namespace SydaRix
{
    /// <summary>
    /// Tells which licensed features this machine has unlocked; rendering needs a registered
    /// licence.
    /// </summary>
    internal class UnlockStatus
    {
        public bool enableRendering()
        {
            return new Device().isRegistered();
        }
    }
}
