/*
 * Keeps an input field and a slider in step: text that parses sets the slider, and slider changes
 * rewrite the text.
 */
using UnityEngine;
using UnityEngine.UI;
public class InputFieldTrack : MonoBehaviour {

    public InputField mainInputField;
    public Slider AssociatedSlider;
    // Use this for initialization
    public void Start () {
		
	}


    public void InputFieldValueChangeCheck()
    {
        float value;
        // Text that fails to parse, such as an empty field, leaves the slider unchanged.
        if (float.TryParse(mainInputField.text, out value))
        {
            AssociatedSlider.value = value;
        }
    }

    public void sliderValueChangeCheck()
    {
        mainInputField.text = string.Empty + AssociatedSlider.value;
    }

}
