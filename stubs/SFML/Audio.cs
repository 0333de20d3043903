// Stand-in for SFML.Net's SFML.Audio: the members the game calls, each handed on to CSFML 2.5
// (libcsfml-audio).
using System.Runtime.InteropServices;

namespace SFML.Audio
{
  public class SoundBuffer
  {
    internal readonly IntPtr CPointer;

    /// <summary>
    /// Mono unloads P/Invoke libraries at exit while OpenAL's mixing thread may still run; a handle
    /// that is never closed keeps them loaded until the process is gone.
    /// </summary>
    static SoundBuffer()
    {
      dlopen("libcsfml-audio.so.2.5", 2);
    }

    public SoundBuffer(string filename)
    {
      CPointer = Graphics.CSFML.Loaded(sfSoundBuffer_createFromFile(filename), "sound buffer", filename);
    }

    [DllImport("libcsfml-audio.so.2.5")] static extern IntPtr sfSoundBuffer_createFromFile(string filename);
    [DllImport("libdl.so.2")] static extern IntPtr dlopen(string filename, int flags);
  }

  public class Sound : IDisposable
  {
    private IntPtr CPointer = sfSound_create();

    public Sound(SoundBuffer buffer)
    {
      sfSound_setBuffer(CPointer, buffer.CPointer);
    }

    public float Volume
    {
      set => sfSound_setVolume(CPointer, value);
    }

    public void Play()
    {
      sfSound_play(CPointer);
    }

    /// <summary>
    /// Stops and frees the sound; a second call does nothing.
    /// </summary>
    public void Dispose()
    {
      if (CPointer == IntPtr.Zero) return;
      sfSound_destroy(CPointer);
      CPointer = IntPtr.Zero;
    }

    [DllImport("libcsfml-audio.so.2.5")] static extern IntPtr sfSound_create();
    [DllImport("libcsfml-audio.so.2.5")] static extern void sfSound_setBuffer(IntPtr sound, IntPtr buffer);
    [DllImport("libcsfml-audio.so.2.5")] static extern void sfSound_setVolume(IntPtr sound, float volume);
    [DllImport("libcsfml-audio.so.2.5")] static extern void sfSound_play(IntPtr sound);
    [DllImport("libcsfml-audio.so.2.5")] static extern void sfSound_destroy(IntPtr sound);
  }
}
