/*
 * Slides a UI element with iTween, either from its current anchored position to zero (SlideIn) or
 * back to the position it had at Awake (SlideOut). iTween calls MoveGuiElement by name with each
 * interpolated Vector2, so renaming that method stops the motion.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITween : MonoBehaviour
{

    RectTransform GameObjectRect;
    Vector2 StartPos;


    public void SlideIn(float TimeToAnimate)
    {

        iTween.ValueTo(gameObject,
            iTween.Hash("from", GetComponent<RectTransform>().anchoredPosition,
            "to", Vector2.zero,
            "time", TimeToAnimate,
            "onupdatetarget", gameObject,
            "onupdate", "MoveGuiElement"));
    }


    public void SlideOut(float TimeToAnimate)
    {
        iTween.ValueTo(gameObject,
            iTween.Hash("from", GetComponent<RectTransform>().anchoredPosition,
            "to", StartPos,
            "time", TimeToAnimate,
            "onupdatetarget", gameObject,
            "onupdate", "MoveGuiElement"));
    }
    public void MoveGuiElement(Vector2 position)
    {
        GameObjectRect.anchoredPosition = position;

    }
    // Use this for initialization
    void Awake()
    {
        // Captured before any slide runs, so SlideOut returns the element to where it was placed
        // in the scene.
        StartPos = GetComponent<RectTransform>().anchoredPosition;
        GameObjectRect = GetComponent<RectTransform>();
    }
}
