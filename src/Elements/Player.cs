/*
 * The player character, driven by arrow keys plus D (jump), S (fireball) and A (flameball). It
 * runs a string-named state machine over a StatefulActor and applies its own gravity each frame.
 * Health, gauge and score live in the shared static Stats. Damage starts 40 frames of
 * invincibility, the gauge refills by 5 every 100 frames, and moving past the canvas width passes
 * the mission. Update runs the state logic first, then the timers, and follows with the camera
 * last.
 */
using SFML.Graphics;
using EZInput;
using crystalnet;
using crystalnet.Abstract;
using crystalnet.Core;
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
  // Player specs.
  class Player : Entity
  {
    // Configs.
    private int JumpThreshold;
    private int JumpThresholdCounter;

    private int ShootThreshold;
    private int ShootThresholdCounter;

    private int HitInvincibility;

    private int GaugeThreshold;

    // Stage of movement.
    private bool isJumpingAndFiring = false;
    private int Velocity;

    // Hit.
    private bool Hit = false;
    private int HitCounter;
    private int GaugeCounter;

    // Constructor.
    public Player() : base(220, 180)
    {
      JumpThreshold = 150;

      ShootThreshold = 18;

      GaugeThreshold = 100;

      HitInvincibility = 40;

      Velocity = 7;

      Z = 1;

      // The state names pair with the actors by position, so LANDING reuses the Idle textures.
      // Both lists must keep the same order.
      Actor = new StatefulActor(
        [
          new AnimateActor(Utils.GetTextures("Player\\Idle"), 5),
          new AnimateActor(Utils.GetTextures("Player\\Walking"), 2),
          new AnimateActor(Utils.GetTextures("Player\\Jumping"), 5),
          new AnimateActor(Utils.GetTextures("Player\\Idle"), 5),
          new AnimateActor(Utils.GetTextures("Player\\Firing"), 3),
          new AnimateActor(Utils.GetTextures("Player\\Dashing"), 5)
        ],
        ["IDLE", "WALKING", "JUMPING_UP", "LANDING", "FIRING", "DASHING"]);

      SetTexture();
    }

    private void Shoot(Components.Weapon weapon)
    {
      // Projectiles spawn from the sprite's center and fly in the current facing.
      int projectileX = GetX() + GetWidth() / 2;
      int projectileY = GetY() + GetHeight() / 2;

      switch (weapon)
      {
        case Weapon.Fireball:
          // When the gauge can't pay, this returns before enqueueing, so no sound plays either.
          if (!DecreaseGauge(5)) return;
          GameState.ComponentQueue.Enqueue(new Fireball(projectileX, projectileY, Face, 500));
          break;

        case Weapon.Flameball:
          if (!DecreaseGauge(10)) return;
          GameState.ComponentQueue.Enqueue(new Flameball(projectileX, projectileY, Face, 1000));
          break;
      }
      Resource.FireballSound.Play();
    }

    public void IncreaseGauge(int increment)
    {
      State.Stats.PlayerGauge += increment;
      if (State.Stats.PlayerGauge > State.Stats.MaxPlayerGauge)
        State.Stats.PlayerGauge = State.Stats.MaxPlayerGauge;
    }

    private void HandleStateLogic()
    {
      StatefulActor Actor = (StatefulActor)base.Actor;
      // The state is read once at the start. Any state set below takes effect on the next frame's
      // checks.
      string currentState = Actor.GetCurrentState();

      // This is gravity, 14 per frame, suspended while rising or while firing mid-jump.
      if (currentState != "JUMPING_UP" && !isJumpingAndFiring) Move(Direction.DOWN, Velocity * 2);

      bool IsKeyRightPressed = Keyboard.IsKeyPressed(Key.Right);
      bool IsKeyLeftPressed = Keyboard.IsKeyPressed(Key.Left);

      if (IsKeyRightPressed)
      {
        if (currentState == "IDLE")
          Actor.SetCurrentState("WALKING");

        Move(Direction.RIGHT, Velocity);
      }
      else
      if (IsKeyLeftPressed)
      {
        if (currentState == "IDLE")
          Actor.SetCurrentState("WALKING");

        Move(Direction.LEFT, Velocity);
      }

      // A jump can only start from IDLE, WALKING or DASHING.
      if (Keyboard.IsKeyPressed(Key.D) && currentState != "JUMPING_UP" && currentState != "LANDING" && currentState != "FIRING")
        Actor.SetCurrentState("JUMPING_UP");

      // S takes precedence over A. Holding either key while FIRING does nothing until the 18-frame
      // firing state ends.
      if (Keyboard.IsKeyPressed(Key.S))
      {
        if (currentState != "FIRING")
        {
          // Firing mid-jump sets this flag so gravity stays off and the rise continues during
          // FIRING.
          if (currentState == "JUMPING_UP")
            isJumpingAndFiring = true;

          Actor.SetCurrentState("FIRING");
          Shoot(Components.Weapon.Fireball);
        }
      }
      else
      if (Keyboard.IsKeyPressed(Key.A) && currentState != "FIRING")
      {
        if (currentState == "JUMPING_UP")
          isJumpingAndFiring = true;

        Actor.SetCurrentState("FIRING");
        Shoot(Components.Weapon.Flameball);
      }

      if (currentState == "FIRING")
      {
        ShootThresholdCounter++;
        if (ShootThresholdCounter == ShootThreshold)
        {
          ShootThresholdCounter = 0;

          if (isJumpingAndFiring)
          {
            isJumpingAndFiring = false;
            Actor.SetCurrentState("JUMPING_UP");
          }
          else
            Actor.SetCurrentState("LANDING");
        }
      }

      if (currentState == "JUMPING_UP" || isJumpingAndFiring)
      {
        // The check happens before the increment, so the counter sees 0, 7, … 147 and only reaches
        // 150 or more on the 23rd frame. That frame switches to LANDING but still rises, giving 23
        // upward moves of 14.
        if (JumpThresholdCounter >= JumpThreshold)
        {
          isJumpingAndFiring = false;

          JumpThresholdCounter = 0;
          Actor.SetCurrentState("LANDING");
        }

        Move(Direction.UP, Velocity * 2);
        JumpThresholdCounter += Velocity;
      }
      else
      if (currentState == "LANDING")
      {
        // Landing pushes down one extra unit on top of gravity, and it ends in IDLE once Move
        // reports false.
        if (!Move(Direction.DOWN, 1))
          Actor.SetCurrentState("IDLE");
      }

      if (currentState == "WALKING" && !IsKeyLeftPressed && !IsKeyRightPressed)
      {
        Actor.SetCurrentState("IDLE");
      }
    }

    public void TakeDamageIfNotHit(int damage)
    {
      // While Hit is set, all further damage is ignored until Update clears it after
      // HitInvincibility frames.
      if (!Hit)
      {
        Hit = true;
        State.Stats.PlayerHealth -= damage;

        if (State.Stats.PlayerHealth <= 0)
        {
          GameState.CurrentGameScreen = GameScreen.GameOver;
          Resource.GameOverSound.Play();
        }

        Sprite.Color = Colors.Damaged;

        Resource.HitSound.Play();
      }
    }

    public bool DecreaseGauge(int decrement)
    {
      int Record = State.Stats.PlayerGauge;
      State.Stats.PlayerGauge -= decrement;

      // A spend that would leave the gauge at zero or below is undone and refused. For example, a
      // gauge of 10 can't pay for a flameball (cost 10), but a gauge of 15 can.
      if (State.Stats.PlayerGauge <= 0)
      {
        State.Stats.PlayerGauge = Record;
        return false;
      }
      return true;
    }

    public override bool HandleCollision(List<BaseComponent> components)
    {
      foreach (BaseComponent component in components)
      {
        if (component is Boundary)
        {
          // This returns on the first Boundary, so components after it in the list are not handled
          // in that call.
          return true;
        }
        else
        if (component is Spear)
        {
          TakeDamageIfNotHit(100);
        }
        else
        if (component is IceKnife)
        {
          component.Destroy = true;
          TakeDamageIfNotHit(((IceKnife)component).Damage);
        }
        else
        if (component is Star)
        {
          component.Destroy = true;
          Resource.StarSound.Play();
          State.Stats.IncreaseScore(1000);
        }
      }
      return false;
    }

    public override void Update()
    {
      base.Update();

      HandleStateLogic();

      GaugeCounter++;
      // GaugeCounter counts up every frame, and each time it reaches 100 it resets and
      // IncreaseGauge adds 5, capped at MaxPlayerGauge.
      if (GaugeCounter >= GaugeThreshold)
      {
        GaugeCounter = 0;
        IncreaseGauge(5);
      }

      if (Hit)
      {
        HitCounter++;
      }

      // HitCounter counts only while Hit is set. After 40 such frames it clears the hit and resets
      // the tint.
      if (HitCounter == HitInvincibility)
      {
        HitCounter = 0;
        Hit = false;
        Sprite.Color = Color.White;
      }

      // Walking past the right edge of the canvas is the win condition.
      if (GetX() > GameState.GameCamera.CanvasWidth)
        GameState.CurrentGameScreen = GameScreen.MissionPassed;

      GameState.GameCamera.Follow(this);
    }
  }
}
