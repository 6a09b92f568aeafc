namespace Controller
{
/// <summary>
/// Run once TempWindowController has hidden its dialog screen.
/// </summary>
public delegate void WindowVanishCallback();
}
