/*
 * Shows one CG in a viewer whose mode advances with each click. Init puts a black texture behind
 * the image and records whether it differs from 1280x720, has a side over 1280, and is wider than
 * 16:9. Click 0 fits the image to the screen with scrolling off. Click 1 fills the other dimension
 * and scrolls on one axis; it closes a 1280x720 image, and for images with no side over 1280 it
 * jumps ahead so the next click closes. Click 2 shows native size with free scrolling, and click 3
 * destroys the view.
 */
using UnityEngine;

public class StrangeCGView : MonoBehaviour {
    private int clickCount = 0;
    private bool isWider = false;
    private bool isStrangeSize = false;
    private UITexture target;
    private UIScrollView scrollView;
    private bool isVeryLarge = false;

    // Use this for initialization
    public void Init(string cgSrc,  bool isDirectRef) {
  		// Looks up cgSrc in the object table and passes the resulting texture to the other
  		// overload.
  		Init(Singleton<Controller.ObjectTable>.Instance.FindImage(cgSrc).SpriteInterface.SpriteBody.Texture);
    }
    
    public void Init (Texture2D texture) {
        transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = Utility.SmallestTexture(Color.black);
        target = transform.FindChild("Scroll View").FindChild("StrangeCGTexture").GetComponent<UITexture>();
        scrollView = transform.FindChild("Scroll View").GetComponent<UIScrollView>();
        target.mainTexture = texture;
        Debug.Log(texture.width + " " + texture.height);
        isStrangeSize = (texture.width != 1280 || texture.height != 720) ? true : false;
        target.MakePixelPerfect();
        if(Mathf.Max(texture.width, texture.height) > 1280)
        {
            isVeryLarge = true;
            Debug.Log("Very Large Picture");
        }
        // For example, a 1600x800 image has a ratio of 2.0, above about 1.78, so it counts as
        // wider and fits by width.
        isWider = ((float)texture.width / texture.height > (1280.0f/720.0f)) ?  true : false;
        ChangeCGViewMode();
    }

    private void ChangeCGViewMode()
    {
        switch(clickCount)
        {
            case 0:
                if(isWider)
                {
                    target.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                    // Fitting wide images to width 1280 and others to height 720 keeps the whole
                    // image on screen.
                    target.width = 1280;
                }
                else
                {
                    target.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                    target.height = 720;
                }
                scrollView.enabled = false;
                break;
            case 1:
                if(!isStrangeSize)
                {
                    NGUITools.Destroy(gameObject);
                }
                scrollView.enabled = true;
                if(isWider)
                {
                    target.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                    target.height = 720;
                    scrollView.movement = UIScrollView.Movement.Horizontal;
                }
                else
                {
                    target.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                    target.width = 1280;
                    scrollView.movement = UIScrollView.Movement.Vertical;
                }
                if(!isVeryLarge)
                {
                    // Jumping to 2 makes the next click reach 3 and close, skipping the
                    // native-size step.
                    clickCount = 2;
                }
                
                break;
            case 2:
                target.MakePixelPerfect();
                scrollView.movement = UIScrollView.Movement.Unrestricted;
                break;
            case 3:
                NGUITools.Destroy(gameObject);
                break;
            default:
                break;
        }
    }
    
    
    public void OnClick()
    {
        clickCount += 1;
        Debug.Log("onclick " + clickCount);
        ChangeCGViewMode();
    }
    
    // Update is called once per frame
    void Update () {

    }
}
