/*
 * On Awake, passes the novel API its base URL, user ID, novel ID and version, and sets the
 * resource paths of the dialog and dialog button templates.
 */
using UnityEngine;
using uLUUI;
using LanmeTia;
using NovelUI;

public class APIInitForTest : MonoBehaviour
{
    void Awake()
    {
        NovelAPI.Init(NovelConstants.Instance.APIBaseUrl,
            SaveManager.Instance.User_ID,
            NovelConstants.Instance.NovelId,
            NovelConstants.Instance.Version);

        uLUUIDialog.ResourcePath = "Dialog/DialogTemplate";
        uLUUIDialogButton.PrefabPath = "Dialog/DialogButtonTemplate";
    }
}
