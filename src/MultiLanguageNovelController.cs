/// <summary>
/// The Novel scene's controller that the uGUI panels reach through Instance.
/// </summary>
public class MultiLanguageNovelController : NovelUI.BaseNovelController
{
    public static MultiLanguageNovelController Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }
}
