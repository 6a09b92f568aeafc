/// <summary>
/// State written to and read from a save file, each value under the tag prefix ns.
/// </summary>
public interface EasySaveInterface
{
	void Save(ES2Writer writer, string ns);
	void Load(ES2Reader reader, string ns);
}
