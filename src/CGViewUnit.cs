/*
 * Shows unlocked CGs as a horizontal strip of scroll items, each 1280 units wide, and keeps
 * textures loaded only for the centered item and its neighbours. SetUnlockedCGInformation creates
 * the items, loads textures around the starting index and scrolls there. Update then turns the
 * scroll view's x position into a centered index; when that index changes, it loads one neighbour
 * ahead and unloads the item two behind. unlockedList, scrollImageTextureNameList, sizeAdjusted
 * and assetCounterList all share the same item index. Taps toggle the controller panel, the zoom
 * button opens a single or diff view, and closing releases the loaded window before destroying the
 * view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Controller;
using System.Linq;

public class CGViewUnit : MonoBehaviour
{
	[SerializeField]
	private GameObject cgScrollItemPrefab;
	[SerializeField]
	private GameObject diffViewPrefab;
	[SerializeField]
	private GameObject strangeCGViewPrefab;
	/// <summary>
	/// Scroll distance of one item; item i is centered when the scroll view sits at x = -1280 * i.
	/// </summary>
	private readonly int positionUnit = 1280;
	private List<string> scrollImageTextureNameList;
	private List<Gallery.BaseCG> unlockedList;
	/// <summary>
	/// Set once an item's widget has been sized, so later reloads of that item only swap the
	/// texture.
	/// </summary>
	private bool[] sizeAdjusted;
	/// <summary>
	/// Index of the currently centered item; it drives the load/unload window, zoom and close.
	/// </summary>
	int previousCenterItemIndex;
	[SerializeField]
	private float positionAbsMax;

	private bool isShowingMenuPanel = true;
	/// <summary>
	/// Built only for direct-reference lists, with one counter per CG in list order.
	/// </summary>
	private List<Asset.AssetCounter<Asset.Picture>> assetCounterList;

	// Use this for initialization
	void Start ()
	{
		SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.OpenCGView);

		// An opaque 2x2 black texture serves as the backdrop behind the strip.
		Texture2D blackTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		blackTexture.SetPixel(0, 0, Color.black);
		blackTexture.SetPixel(0, 1, Color.black);
		blackTexture.SetPixel(1, 0, Color.black);
		blackTexture.SetPixel(1, 1, Color.black);
		blackTexture.Apply();
		transform.FindChild("CGViewUnitBasePanel").GetComponentInChildren<UITexture>().mainTexture = blackTexture;
	}

	public void SetUnlockedCGInformation(List<Gallery.BaseCG> _unlockedList, int index)
	{
		unlockedList = _unlockedList;
		// Each CG's first diff name is the image shown in the strip.
		SetCGScrollItems(unlockedList.Count, unlockedList.Select(w => w.diffList[0]).ToList(), index);
		SetScrollPositionToSpecificCG(index);
		previousCenterItemIndex = index;
		// The first CG's flag decides whether remote 1280x800 picture counters, located by each
		// CG's first diff, are built for the whole list.
		if (_unlockedList[0].isDirectRef) {
			assetCounterList = _unlockedList.Select(i => new Asset.AssetCounter<Asset.Picture>(new Asset.Picture(new Vector2(1280, 800)), new Asset.RemoteLocation(i.diffList[0]))).ToList();
		}
	}

	private void PrepareTestEnvironment()
	{
		string[] imageArray = new string[]{"Gallery_KOT_00:001", "Gallery_KOT_01:001", "Gallery_AGE_01:001", "Gallery_AMA_01:001"};
		SetCGScrollItems(imageArray.Length, new List<string>(imageArray), 0);
	}

	public void SetCGScrollItems (int itemCount, List<string> imageTextureNameList, int firstPosition)
	{
		sizeAdjusted = new bool[itemCount];
		positionAbsMax = (1 - itemCount) * positionUnit;
		scrollImageTextureNameList = imageTextureNameList;
		GameObject gridObject = transform.FindChild("Scroll View").FindChild("Grid").gameObject;
		for (int i = 0; i < itemCount; i++) {
			sizeAdjusted[i] = false;
			GameObject newScrollItem = NGUITools.AddChild(gridObject, cgScrollItemPrefab); 
			newScrollItem.name = CGItemObjecgtName (i);
			newScrollItem.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(() => {
				OnItemTap();
			}));
			// Only items firstPosition-1 to firstPosition+1 get a texture now; with firstPosition
			// 0 that is items 0 and 1.
			if(i > (firstPosition - 2) && i < (firstPosition + 2)) {
				StartCoroutine (SetTextureToScrollItem (i));
			}
		}
	}

	private IEnumerator SetTextureToScrollItem (int index) 
	{
		Debug.Log ("texture load " + index);
		// The texture load runs one frame after the coroutine starts.
		yield return 0;
		UITexture target = FindCGItemForIndex (index).GetComponent<UITexture> ();
		if(unlockedList[index].isDirectRef) {
			assetCounterList[index].Create();
			target.mainTexture = assetCounterList[index].Asset.Texture;
			// On first load the widget takes the texture's pixel size; then its height is fixed at
			// 720 and its width follows the aspect ratio.
			if (!sizeAdjusted [index]) {
				target.keepAspectRatio = UIWidget.AspectRatioSource.Free;
				target.MakePixelPerfect ();
				target.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				target.height = 720;
				sizeAdjusted [index] = true;
			}
		}
		else {
			ObjectModel.SpriteInterface textureInterface =
				Singleton<ObjectTable>.Instance.FindImage(scrollImageTextureNameList[index]).SpriteInterface;
			textureInterface.SpriteBody.Create();
			target.mainTexture = textureInterface.SpriteBody.Texture;
			// Sprite size divided by texture size gives the used fraction, and the uvRect centers
			// it; for example, 1280 of 2048 gives a width of 0.625 starting at 0.1875.
			float xRatio = textureInterface.SpriteBody.Size.x / textureInterface.SpriteBody.Texture.width;
			float yRatio = textureInterface.SpriteBody.Size.y / textureInterface.SpriteBody.Texture.height;
			target.uvRect = new Rect((1-xRatio)/2f, (1-yRatio)/2f, xRatio, yRatio);
			if (!sizeAdjusted [index]) {
				target.keepAspectRatio = UIWidget.AspectRatioSource.Free;
				target.SetDimensions(Mathf.FloorToInt(textureInterface.SpriteBody.Size.x), 
				                                      Mathf.FloorToInt(textureInterface.SpriteBody.Size.y));
				target.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				target.height = 720;
				sizeAdjusted[index] = true;
			}
		}
		// The item's size may have changed, so the grid is laid out again and the centered child
		// is snapped back into place.
		GameObject gridObject = transform.FindChild("Scroll View").FindChild("Grid").gameObject;
		gridObject.GetComponent<UIGrid> ().Reposition ();
		gridObject.GetComponent<UICenterOnChild> ().Recenter ();
	}

	private IEnumerator UnloadTexure (int index) 
	{
		Debug.Log ("texture unload " + index);
		yield return 0;
		ImmediateUnloadTexture (index);
	}

	/// <summary>
	/// Releases through the same source the item was loaded from, chosen by the CG's
	/// direct-reference flag.
	/// </summary>
	private void ImmediateUnloadTexture (int index) 
	{
		if(unlockedList[index].isDirectRef) {
			assetCounterList[index].Release();
		}
		else {
			Singleton<ObjectTable>.Instance.FindImage(scrollImageTextureNameList[index])
				.SpriteInterface.SpriteBody.Release();
		}
	}

	private GameObject FindCGItemForIndex (int index)
	{
		return GameObject.Find (CGItemObjecgtName (index));
	}

	private string CGItemObjecgtName (int index) 
	{
		// Zero-padded to three digits, so index 7 gives CGTextureItem007; creation and lookup both
		// use this name.
		return "CGTextureItem" + index.ToString ("D3");
	}

	// Update is called once per frame
	void Update ()
	{
		Transform scrollViewPanelTransform = transform.FindChild ("Scroll View");
		float posX = scrollViewPanelTransform.localPosition.x;
		// Nothing happens at or beyond either end of the strip.
		if (posX < 0 && posX > positionAbsMax) {
			// Rounds the scrolled distance to the nearest item: posX -1900 gives (1900 + 640) /
			// 1280 = 1.
			if ( ((int)Mathf.Floor(-posX) + (positionUnit/2)) / positionUnit != previousCenterItemIndex) {
				int centerItemIndex = ((int)Mathf.Floor(-posX) + (positionUnit/2)) / positionUnit;
				Debug.Log (centerItemIndex);
				// Moving forward loads the item after the new center and unloads the one two
				// before it; moving back does the reverse. This keeps center ±1 loaded when the
				// index changes by one.
				if (centerItemIndex > previousCenterItemIndex) {
					if (centerItemIndex + 1 < scrollImageTextureNameList.Count)
						StartCoroutine (SetTextureToScrollItem (centerItemIndex + 1));
					if (centerItemIndex - 2 >= 0)
						StartCoroutine (UnloadTexure (centerItemIndex - 2));
				} else {
					if (centerItemIndex - 1 >= 0)
						StartCoroutine (SetTextureToScrollItem (centerItemIndex - 1));
					if (centerItemIndex + 2 < scrollImageTextureNameList.Count)
						StartCoroutine (UnloadTexure (centerItemIndex + 2));
				}
				previousCenterItemIndex = centerItemIndex;
			}
		}
	}

	public void OnItemTap()
	{
		// Plays the first TweenAlpha of group 1 while the flag is true, and of group 0 otherwise;
		// the flag starts true and flips on every tap.
		if (isShowingMenuPanel) {
			TweenAlpha[] tweens = transform.FindChild("CGController").GetComponents<TweenAlpha>();
			foreach (TweenAlpha component in tweens) {
				if (component.tweenGroup == 1) {
					component.ResetToBeginning();
					component.PlayForward();
					break;
				}
			}
		} else {
			TweenAlpha[] tweens = transform.FindChild("CGController").GetComponents<TweenAlpha>();
			foreach (TweenAlpha component in tweens) {
				if (component.tweenGroup == 0) {
					component.ResetToBeginning();
					component.PlayForward();
					break;
				}
			}
		}
		isShowingMenuPanel = !isShowingMenuPanel;
	}

	public void OnCloseButton ()
	{
		SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.CloseCGView);
		// Releases the same three-item window that Update keeps loaded.
		if (previousCenterItemIndex - 1 >= 0) {
			ImmediateUnloadTexture(previousCenterItemIndex - 1);
		}
		if (previousCenterItemIndex + 1 < scrollImageTextureNameList.Count) {
			ImmediateUnloadTexture(previousCenterItemIndex + 1);
		}
		ImmediateUnloadTexture(previousCenterItemIndex);
		// The black base texture made in Start goes with the view.
		Destroy(transform.FindChild("CGViewUnitBasePanel").GetComponentInChildren<UITexture>().mainTexture);
		NGUITools.Destroy (gameObject);
	}

	public void OnZoomButton ()
	{
		// Single CGs open StrangeCGView with the centered item's already-loaded texture. Other CGs
		// open DiffView with all their diffs and replay tween group 1 on CGController.
		if (unlockedList[previousCenterItemIndex].isSingle) {
			GameObject zoomView = NGUITools.AddChild (GameObject.Find ("UI Root"), strangeCGViewPrefab); 
			if (unlockedList[previousCenterItemIndex].isDirectRef) {
				zoomView.GetComponent<StrangeCGView>().Init(assetCounterList[previousCenterItemIndex].Asset.Texture);
			}
			else {
				zoomView.GetComponent<StrangeCGView>().Init(Singleton<ObjectTable>.Instance.
				                                            FindImage(scrollImageTextureNameList[previousCenterItemIndex]).
				                                            SpriteInterface.SpriteBody.Texture);
			}
		}
		else {
			GameObject zoomView = NGUITools.AddChild(GameObject.Find("UI Root"), diffViewPrefab); 
			zoomView.GetComponent<DiffView> ().Init (unlockedList[previousCenterItemIndex].diffList);
			Utility.ReplayTweenWithGroup (transform.FindChild ("CGController").gameObject, 1);
		}
	}

	public void ReturnFromZoomView ()
	{
	}

	private void SetScrollPositionToSpecificCG (int index)
	{
		// Moves by -1280 per index, so index 2 moves -2560, matching Update's index formula.
		transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().MoveRelative (new Vector3 (-positionUnit * index, 0, 0));
	}
}
