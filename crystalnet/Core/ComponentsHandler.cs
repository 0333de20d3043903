using SFML.Graphics;
using crystalnet.Abstract;

namespace crystalnet.Core
{
  public class ComponentsHandler
  {
    public List<BaseComponent> ComponentsList = [];

    /// <summary>
    /// One pass of the loop: queued components join, all update, the destroyed leave, and the rest
    /// are drawn by Z, list order kept among equal Z.
    /// </summary>
    public void OperateOnComponents(RenderWindow renderWindow)
    {
      while (GameState.ComponentQueue.Count > 0)
        ComponentsList.Add(GameState.ComponentQueue.Dequeue());

      foreach (BaseComponent component in ComponentsList)
        component.Update();

      ComponentsList.RemoveAll(component => component.Destroy);

      renderWindow.Clear();
      foreach (BaseComponent component in ComponentsList.OrderBy(component => component.Z))
        component.Render(renderWindow);
    }
  }
}
