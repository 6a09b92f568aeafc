/// <summary>
/// The server settings of the uGUI screens; the novel id and version are GeneralConfig's.
/// </summary>
public class NovelConstants
{
    public static readonly NovelConstants Instance = new NovelConstants();

    public string APIBaseUrl = "http://novel-api.example/novel/api/";

    public string NovelId { get { return GeneralConfig.Instance.NovelId; } }

    public int Version { get { return GeneralConfig.Instance.Version; } }
}
