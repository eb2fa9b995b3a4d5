/*
 * At start, stores a third of its RectTransform's width and logs it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour
{

    public float width;

void Start()
    {
        width = gameObject.GetComponent < RectTransform >().rect.width / 3;
        Debug.Log("Width :" + width);
    }
}
