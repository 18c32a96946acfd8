// Parts that the game scene and the tutorial scene share.
using UnityEngine;
using UnityEngine.UI;

public static class Common
{
    /// <summary>
    /// "JoySticKMove": the touch controller with its two sticks (rest spots (-12,-4) and (12,-4)),
    /// their lines, the stick fade-in and the control-mode and sensitivity settings under settingsPanel.
    /// </summary>
    public static JoyStickControllerMove JoyStick(GameObject playerShip, Transform settingsPanel, GameObject autoBrakesManager)
    {
        var joystick = Kit.Make<JoyStickControllerMove>("JoySticKMove");
        Kit.Add<TextCrossFadeAlpha>(joystick.gameObject);
        joystick.playerShip = playerShip;
        joystick.autoBrakesManager = autoBrakesManager;
        joystick.colorEnabled = Color.white;
        joystick.colorDisabled = Color.gray;
        joystick.color2 = new Color(1, 1, 1, 0.3f);
        // Each stick is two sprites on the same rest spot: a 2.5-scale area behind a 1-scale
        // button, so at rest the button sits centred in its area. M is on the left at x -12 and F
        // on the right at x 12.
        joystick.touchAreaM = Stick("touchAreaM", new Vector3(-12, -4, 0), 2.5f);
        joystick.touchButtonM = Stick("touchButtonM", new Vector3(-12, -4, 0), 1f);
        joystick.touchAreaF = Stick("touchAreaF", new Vector3(12, -4, 0), 2.5f);
        joystick.touchButtonF = Stick("touchButtonF", new Vector3(12, -4, 0), 1f);
        // The MOVE and FIRE labels are children of the buttons, so they must be made after the
        // sticks.
        joystick.mText = Kit.Make<TextMesh>("mText", joystick.touchButtonM.transform);
        joystick.mText.text = "MOVE";
        joystick.fText = Kit.Make<TextMesh>("fText", joystick.touchButtonF.transform);
        joystick.fText.text = "FIRE";
        // Each line is given both objects of one stick, area first and button second, so lines can
        // only be built after their sticks.
        joystick.lineRendererM = Line("lineRendererM", joystick.touchAreaM, joystick.touchButtonM);
        joystick.lineRendererF = Line("lineRendererF", joystick.touchAreaF, joystick.touchButtonF);

        // The sliders hang under settingsPanel rather than the controller, so they show and hide
        // with the settings UI. Control mode runs 0 to 1 and swipe sensitivity 0 to 0.5, and both
        // handlers discard the value passed in.
        joystick.controlSlider = Kit.Slide(Kit.Make<Slider>("controlSlider", settingsPanel), 0, 1, v => joystick.ChangeControlMode());
        joystick.swipSensitivitySlider = Kit.Slide(Kit.Make<Slider>("sensitivitySlider", settingsPanel), 0, 0.5f, v => joystick.changeSensitivity());
        // A second handle on the same slider's GameObject, not a new slider.
        joystick.sensitivitySlider = joystick.swipSensitivitySlider.gameObject;
        joystick.swipeText = Label("swipeText", "Swipe", settingsPanel);
        joystick.joystickText = Label("joystickText", "Joystick", settingsPanel);
        joystick.swipeSensitivityText = Label("swipeSensitivityText", "Swipe sensitivity", settingsPanel);
        return joystick;
    }

    static GameObject Stick(string name, Vector3 position, float radius)
    {
        GameObject go = Kit.Obj(name, position);
        // Uniform scale by radius: 2.5 makes an area two and a half times the size of a button at
        // 1.
        go.transform.localScale = new Vector3(radius, radius, radius);
        // Half-transparent white, so whatever is behind a stick stays visible.
        Kit.Add<SpriteRenderer>(go).color = new Color(1, 1, 1, 0.5f);
        return go;
    }

    static GameObject Line(string name, GameObject area, GameObject button)
    {
        // No position or parent is given, so the line object sits at the world origin at the scene
        // root.
        GameObject go = Kit.Obj(name);
        Kit.Add<LineRenderer>(go);
        var line = Kit.Add<lineRenderer>(go);
        // The lineRenderer colour starts fully transparent, with alpha 0.
        line.c1 = new Color(1, 1, 1, 0);
        line.touchArea = area;
        line.touchButton = button;
        // Returned already inactive, so both lines start hidden.
        return Kit.Hidden(go);
    }

    /// <summary>"Main Camera", tagged MainCamera, 30 units before the play field.</summary>
    public static Camera MainCamera()
    {
        // With the default rotation the camera faces +z, so from z -30 it looks at the z 0 plane
        // where the scenes place their objects.
        var camera = Kit.Make<Camera>("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -30);
        return camera;
    }

    public static Text Label(string name, string text, Transform parent)
    {
        // The label gets no position of its own; a null parent leaves it at the scene root.
        var label = Kit.Make<Text>(name, parent);
        label.text = text;
        return label;
    }
}
