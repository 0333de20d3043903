namespace ShadowOdyssey
{
  /// <summary>
  /// The application's start-up settings, as .NET generates them for newer frameworks.
  /// </summary>
  internal static class ApplicationConfiguration
  {
    public static void Initialize()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
    }
  }
}
