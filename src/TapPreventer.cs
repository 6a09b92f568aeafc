/*
 * Logs each press on its object by name and takes drag events without acting on them.
 */
using UnityEngine;

public class TapPreventer : MonoBehaviour 
{
  void OnPress(bool isDown)
  {
      Debug.Log("tap" + gameObject.name);
  }

  void OnDrag(Vector2 delta)
  {
  }
}
