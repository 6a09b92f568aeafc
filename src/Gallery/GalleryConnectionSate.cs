namespace Gallery {
  /// <summary>State of the special-contents fetch of the gallery.</summary>
  public enum GalleryConnectionSate {
    Ready,
    Connecting,
    Succeeded,
    Failed,
  }
}
