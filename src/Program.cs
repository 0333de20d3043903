namespace ShadowOdyssey
{
  static class Program
  {
    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // To customize application configuration such as set high DPI settings or default font,
      // see https://aka.ms/applicationconfiguration.
      ApplicationConfiguration.Initialize();
      // The form's handle hosts the SFML render window, so the form must exist before the game
      // loop starts; Run blocks until the form closes.
      Application.Run(new Game());
    }
  }
}
