/*
 * A Windows Forms window hosts an SFML RenderWindow on its own handle. Each tick of the designer's
 * 15 ms timer calls OnUpdate, which draws the screen for the current crystalnet GameState. The
 * constructor loads the phase-1 components once and starts the music on a thread that waits for a
 * stop signal. Restarting launches a new process instead of rebuilding state.
 */
using EZInput;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using crystalnet.Abstract;
using ShadowOdyssey.Components;

namespace ShadowOdyssey
{
  public partial class Game : Form
  {
    private RenderWindow GameWindow;
    private Sprite GameOverSprite;
    private Sprite MissionPassedSprite;
    private Thread soundThread;
    /// <summary>
    /// The music thread waits on this event, and StopTrack sets it to release the thread.
    /// </summary>
    private ManualResetEvent stopEvent;
    private Sound sound;

    public Game()
    {
      // Base Structure.
      InitializeComponent();

      // Borderless.
      FormBorderStyle = FormBorderStyle.None;
      // The designer scaled for a larger default font than Mono's, so autoscaling shrinks the form
      // below the 1264 x 721 view the camera shows.
      ClientSize = new Size(1264, 721);

      // Frames.
      GameWindow = new(Handle);
      GameOverSprite = new();
      MissionPassedSprite = new();

      // Positions.
      GameOverSprite.Position = new(530, 300);
      MissionPassedSprite.Position = new(430, 300);

      // Textures.
      GameOverSprite.Texture = Resource.GameOverTexture;
      MissionPassedSprite.Texture = Resource.MissionPassedTexture;

      // GameState
      crystalnet.GameState.BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
      // Components load only here, so the level is not rebuilt inside a running process.
      crystalnet.GameState.Phase1Components.ComponentsList.AddRange(BaseComponents.GetPhase1());

      // Window configuration.
      GameWindow.SetFramerateLimit(60);
      GameWindow.SetVerticalSyncEnabled(false);

      // Music.
      PlayTrack();

      // Handle window closing
      FormClosed += (sender, e) => { StopApp(); };
    }

    public void PlayTrack()
    {
      SoundBuffer buffer = new(crystalnet.Utils.GetAudioPath("Tracks\\castle.ogg"));
      sound = new(buffer);
      sound.Volume = 50;
      stopEvent = new ManualResetEvent(false);
      // The thread starts playback and then blocks until stopEvent is set.
      soundThread = new(() =>
      {
        sound.Play();
        stopEvent.WaitOne();
      });
      soundThread.Start();
    }
    public void StopTrack()
    {
      if (soundThread != null)
      {
        stopEvent.Set();
        // StopTrack waits up to three seconds for the thread to finish before aborting it.
        if (!soundThread.Join(3000))
        {
          soundThread.Abort();
        }
        sound.Dispose();
      }
    }

    private void StopApp()
    {
      StopTrack();
      Application.Exit();
    }

    private void RestartApp()
    {
      // Starting a fresh instance and exiting this one resets everything static, including Stats,
      // rather than resetting each value.
      System.Diagnostics.Process.Start(Application.ExecutablePath);
      Environment.Exit(0);
    }

    private void OnUpdate(object? sender, EventArgs e)
    {
      // Escape is checked before R, so it wins when both keys are held.
      if (Keyboard.IsKeyPressed(Key.Escape))
        StopApp();
      else
        if (Keyboard.IsKeyPressed(Key.R))
        RestartApp();

      switch (crystalnet.GameState.CurrentGameScreen)
      {
        case crystalnet.GameScreen.GameOver:
          {
            StopTrack();
            GameWindow.Draw(GameOverSprite);

            if (Keyboard.IsKeyPressed(Key.Enter))
              RestartApp();
            break;
          }
        case crystalnet.GameScreen.Game:
          {
            var handler = crystalnet.GameState.GetCurrentGameScreenComponentsHandler();
            handler.OperateOnComponents(GameWindow);
            break;
          }
        case crystalnet.GameScreen.MissionPassed:
          {
            StopTrack();
            // The timer stops after the first MissionPassed tick, so the sprite is drawn and the
            // sound played once, and the window keeps that frame.
            GameWindow.Draw(MissionPassedSprite);
            Resource.MissionPassedSound.Play();
            timer1.Stop();
            break;
          }
      }
      GameWindow.Display();
    }

    private void Game_Load(object sender, EventArgs e) { }
  }
}
