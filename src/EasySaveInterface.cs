/// <summary>
/// State written to and read from a save file.
/// </summary>
public interface EasySaveInterface
{
}
