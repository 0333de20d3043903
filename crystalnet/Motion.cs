namespace crystalnet
{
  public static class Motion
  {
    /// <summary>
    /// Offset on a sine wave, step read in degrees; a positive value means up.
    /// </summary>
    public static int Wave(int frequency, int amplitude, int step)
    {
      return (int)(amplitude * Math.Sin(frequency * step * Math.PI / 180));
    }
  }
}
