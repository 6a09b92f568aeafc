namespace Gallery {
  /// <summary>Receives the name of the tab that TabButtonController reports as tapped.</summary>
  public interface TabButtonInterface {
    void PressCallback(string objectName);
  }
}
