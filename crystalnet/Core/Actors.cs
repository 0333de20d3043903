/*
 * Three IActor kinds supply an entity's texture: a looping frame sequence, one fixed texture, and
 * a state-keyed choice that forwards both calls to the actor of the current state. Since only the
 * current actor is animated, the other actors of a stateful actor keep their frame while another
 * state shows.
 */
using SFML.Graphics;
using crystalnet.Interfaces;

namespace crystalnet.Core
{
  /// <summary>
  /// Shows the next frame every Delay updates, looping.
  /// </summary>
  public class AnimateActor : IActor
  {
    private Texture[] Frames;
    private int Delay;
    private int Counter;
    private int Frame;

    public AnimateActor(Texture[] frames, int delay)
    {
      Frames = frames;
      Delay = delay;
    }

    public Texture GetTexture()
    {
      return Frames[Frame];
    }

    public void Animate()
    {
      Counter++;
      // With Delay 3 the frame changes on the 3rd, 6th and 9th call; a Delay of 0 or 1 changes it
      // on every call.
      if (Counter >= Delay)
      {
        Counter = 0;
        Frame = (Frame + 1) % Frames.Length;
      }
    }
  }

  public class InanimateActor : IActor
  {
    private Texture Texture;

    public InanimateActor(Texture texture)
    {
      Texture = texture;
    }

    public Texture GetTexture()
    {
      return Texture;
    }

    public void Animate() { }
  }

  /// <summary>
  /// Each state name selects the actor at its index; starts in the first.
  /// </summary>
  public class StatefulActor : IActor
  {
    private IActor[] Actors;
    private string[] States;
    private string CurrentState;

    public StatefulActor(IActor[] actors, string[] states)
    {
      Actors = actors;
      States = states;
      CurrentState = states[0];
    }

    public void SetCurrentState(string state)
    {
      CurrentState = state;
    }

    public string GetCurrentState()
    {
      return CurrentState;
    }

    private IActor GetCurrentActor()
    {
      // A state missing from States gives index -1, which throws IndexOutOfRangeException.
      return Actors[Array.IndexOf(States, CurrentState)];
    }

    public Texture GetTexture()
    {
      return GetCurrentActor().GetTexture();
    }

    public void Animate()
    {
      GetCurrentActor().Animate();
    }
  }
}
