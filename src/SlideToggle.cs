/*
 * Implements an on/off switch whose thumb sprite slides between two positions using two
 * TweenPosition components, while the foreground sprite fills horizontally to follow it. A click
 * or a horizontal drag starts the opposite tween and sends the new value to valueChangeCallback at
 * once, but currentState changes only when the tween finishes. While a tween runs, isClickable is
 * false, which blocks further input and makes Update recompute the fill each frame.
 */
using UnityEngine;

public class SlideToggle : MonoBehaviour
{
  [SerializeField]
  private UISprite foregroundSprite;

  [SerializeField]
  private UISprite backgroundSprite;

  [SerializeField]
  private UISprite thumbSprite;

  /// <summary>
  /// Fraction of the background width the thumb travels: with width 100 and 0.68, the thumb moves
  /// between x = -34 and x = 34.
  /// </summary>
  [SerializeField]
  private float togglePositionPercentage = 0.68f;

  public System.Action<bool> valueChangeCallback;

  private bool currentState = false;

  private TweenPosition onTween;
  private TweenPosition offTween;

  private Vector3 offPosition;
  private Vector3 onPosition;

  /// <summary>
  /// False from the start of a tween until its onFinished handler runs.
  /// </summary>
  private bool isClickable = true;

  /// <summary>
  /// Sets state, thumb position and fill with no tween and no callback. Call it after Awake, which
  /// computes the positions.
  /// </summary>
  public void SetToggleStateImmediate(bool state)
  {
    this.currentState = state;

    if (this.currentState)
    {
      this.thumbSprite.transform.localPosition = this.onPosition;
      this.foregroundSprite.fillAmount = 1f;
    }
    else
    {
      this.thumbSprite.transform.localPosition = this.offPosition;
      this.foregroundSprite.fillAmount = 0f;
    }
  }

  // Use this for initialization
  void Awake()
  {
    this.onTween = this.thumbSprite.gameObject.AddComponent<TweenPosition>();
    this.offTween = this.thumbSprite.gameObject.AddComponent<TweenPosition>();

    this.offPosition = new Vector3(-backgroundSprite.width * togglePositionPercentage / 2, 0, 0);
    this.onPosition = new Vector3(backgroundSprite.width * togglePositionPercentage / 2, 0, 0);

    this.onTween.duration = 0.2f;
    this.onTween.from = this.offPosition;
    this.onTween.to = this.onPosition;
    this.onTween.onFinished.Add(new EventDelegate(() => { this.isClickable = true; this.currentState = true; }));
    this.onTween.enabled = false;

    this.offTween.duration = 0.2f;
    this.offTween.from = this.onPosition;
    this.offTween.to = this.offPosition;
    this.offTween.onFinished.Add(new EventDelegate(() => { this.isClickable = true; this.currentState = false; }));
    this.offTween.enabled = false;

    this.foregroundSprite.type = UISprite.Type.Filled;
    this.foregroundSprite.fillDirection = UISprite.FillDirection.Horizontal;
  }

  void OnClick()
  {
    if (this.isClickable)
    {
      this.isClickable = false;
      if (this.currentState)
      {
        this.offTween.ResetToBeginning();
        this.offTween.PlayForward();
      }
      else
      {
        this.onTween.ResetToBeginning();
        this.onTween.PlayForward();
      }

      if (this.valueChangeCallback != null)
      {
        // The callback gets the value the toggle is moving to, before the tween ends.
        this.valueChangeCallback(!this.currentState);
      }
    }
  }

  void OnDrag(Vector2 delta)
  {
    if (this.isClickable)
    {
      // A rightward drag can only turn the toggle on and a leftward drag can only turn it off, so
      // drags toward the current side are ignored.
      if (delta.x > 0 && this.currentState == false)
      {
        this.isClickable = false;
        this.onTween.ResetToBeginning();
        this.onTween.PlayForward();

        if (this.valueChangeCallback != null)
        {
          this.valueChangeCallback(!this.currentState);
        }
      }
      else if (delta.x < 0 && this.currentState == true)
      {
        this.isClickable = false;
        this.offTween.ResetToBeginning();
        this.offTween.PlayForward();

        if (this.valueChangeCallback != null)
        {
          this.valueChangeCallback(!this.currentState);
        }
      }
    }
  }

  void Update()
  {
    if (this.isClickable == false)
    {
      // Maps the thumb's local x to a fill between 0 and 1, with the branch chosen by the thumb's
      // world x. With onPosition.x at 34, a thumb at 17 gives 17/34/2 + 0.5 = 0.75; at -34 the
      // other branch gives 0.5 - (-34)/(-34)/2 = 0.
      this.foregroundSprite.fillAmount = this.thumbSprite.transform.position.x > 0 ? this.thumbSprite.transform.localPosition.x / this.onPosition.x / 2f + 0.5f :
                                                                                     0.5f - this.thumbSprite.transform.localPosition.x / this.offPosition.x / 2f;
    }
  }
}
