using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// Test tools and small helpers (jobs 21, 24, 25): the shield cheat, the debug canvas (dropdown panels, start
// testing, a value field with its slider, the cipher), the camera's zoom, the value pop-ups' pool, a 3D body
// that turns to its flight, and the help canvas whose buttons and clips call the small helpers.
// Keys: F (Events), G (EnemyAssetManager, CameraZoom_Point), H (CameraZoom_Point), space (PowerUp_Gestures).
public static partial class GamePlayScene
{
	static partial void Tools()
	{
		BuildDebug();
		BuildZoom();
		BuildHelp();
	}

	static void BuildDebug()
	{
		Button("ShieldCheat", InGameUpper, Events.SHield_Cheat);

		GameObject debug = Obj("DebugCanvas");
		Dropdown dropdown = Obj("PanelDropdown", debug).Add<Dropdown>();
		DropDownTrack track = dropdown.gameObject.Add<DropDownTrack>();
		track.dropdownBlock = dropdown;
		track.panels = new List<GameObject>();
		foreach (string name in new[] { "ValuePanel", "HandPanel", "CipherPanel" }) track.panels.Add(Obj(name, debug, track.panels.Count == 0));
		dropdown.onValueChanged.AddListener(i => track.onvalueChanged());
		track.start_Button = Button("StartTesting", debug, track.startTesting).gameObject;

		InputFieldTrack value = track.panels[0].Add<InputFieldTrack>();
		value.mainInputField = Obj("ValueField", track.panels[0]).Add<InputField>();
		value.AssociatedSlider = Obj("ValueSlider", track.panels[0]).Add<Slider>();
		value.AssociatedSlider.maxValue = 10;
		value.mainInputField.onValueChanged.AddListener(text => value.InputFieldValueChangeCheck());
		value.AssociatedSlider.onValueChanged.AddListener(v => value.sliderValueChangeCheck());

		// A line typed in the cipher panel shows encrypted, and that decrypted again.
		EncripScript cipher = debug.Add<EncripScript>();
		GameObject cipherPanel = track.panels[2];
		Text encrypted = Label("Encrypted", cipherPanel), decrypted = Label("Decrypted", cipherPanel);
		Obj("PlainField", cipherPanel).Add<InputField>().onValueChanged.AddListener(text =>
		{
			encrypted.text = cipher.Encript(text);
			decrypted.text = cipher.Decript(encrypted.text);
		});
	}

	// The story part's camera: G zooms toward the hand down to 12 units wide, H back out up to 19.
	static void BuildZoom()
	{
		CameraZoom_Point zoom = MainCamera.GetComponent<CameraZoom_Point>();
		zoom.ZoomPoint = Obj("ZoomPoint", Hand);
		zoom.zoomAmount = 4;
		zoom.movementSpeed = 3;
		MainCamera.Add<ResolutionSetter>().UnitsSize = 16;
		// The camera's entry clip leaves the menu state at its end.
		Events.CameraAnim.On(null, 1f, "ResetCamMenuAnimState");

		ValueManager values = Obj("ValueManager").Add<ValueManager>();
		GameObject popup = Obj("ValuePopup");
		Label("Value", popup);
		values.valueManager = Prefab(popup);
		values.valuePoolSize = 5;
		values.valuesManager = new List<GameObject>();
		values.values = new List<GameObject>();
		values.Holder = Obj("ValuePopups");

		// A 3D body falls through its pad; once past it, it turns to face its fall.
		Obj("RotationPad").At(20, 0).Add<BoxCollider>();
		GameObject arrow = Obj("RotationArrow").At(20, 2);
		arrow.Add<BoxCollider>();
		arrow.Add<Rigidbody>();
		arrow.Add<Rotation>();
	}

	static void BuildHelp()
	{
		// The white flash on the menu's health stat ends its parent.
		GameObject white = Obj("WhiteHealth", HandProperties.MenuHealthStat_Anim);
		white.Add<Animation_Events>();
		Anim(white).On(null, 0.8f, "DisableWhiteHealth_Anim");

		GameObject help = Obj("HelpCanvas");
		UIManager ui = help.Add<UIManager>();
		Animator slides = AnimObj("HelpSlides", help);
		Button("HelpOn", help, () => ui.onEnableAnimator(slides));
		Button("HelpOff", help, () => ui.onDisableAnimator(slides));
		Button("TimeStop", help, ui.onPause);
		Button("TimeGo", help, ui.onUnpause);
		Action<Animator>[] camOn = { ui.onCam1Enabled, ui.onCam2Enabled, ui.onCam3Enabled };
		Action<Animator>[] camOff = { ui.onCam1Disabled, ui.onCam2Disabled, ui.onCam3Disabled };
		for (int i = 0; i < 3; i++)
		{
			int cam = i;
			Toggle toggle = Obj("Cam" + (i + 1), help).Add<Toggle>();
			toggle.isOn = false;
			toggle.onValueChanged.AddListener(on => (on ? camOn[cam] : camOff[cam])(Events.CameraAnim));
		}

		// Five help pages: a page's button slides it up, and its clip's end hides it.
		HelpPage<StartAnim1>(slides.gameObject, 1, (s, a) => s.animate = a);
		HelpPage<StartAnim2>(slides.gameObject, 2, (s, a) => s.animate = a);
		HelpPage<StartAnim3>(slides.gameObject, 3, (s, a) => s.animate = a);
		HelpPage<StartAnim4>(slides.gameObject, 4, (s, a) => s.animate = a);
		HelpPage<StartAnim5>(slides.gameObject, 5, (s, a) => s.animate = a);

		// An error line that shows on its button and is cleared by its clip's end.
		Text error = Label("ErrorText", help, "not available");
		ErrorText_MGR errors = error.gameObject.Add<ErrorText_MGR>();
		errors.anim = Anim(error.gameObject).On("Show", 1.5f, "ResetShow");
		Button("ShowError", help, () => errors.anim.SetBool("Show", true));
	}

	static void HelpPage<T>(GameObject parent, int n, Action<T, Animator> set) where T : MonoBehaviour
	{
		GameObject page = Obj("HelpPage" + n, parent);
		GameObject clip = Obj("PageClip" + n, page);
		set(clip.Add<T>(), Anim(clip).On("UP", 0.5f, "End"));
		Button("PageUp" + n, page, () => clip.SendMessage("OnEnableAnimator", Anim(clip)));
	}
}
