// The scenes of the build, by the index that Application.LoadLevel uses, and three scenes of
// their own for the touch handlers that no scene of the game uses.
using UnityEngine;

public static class Scenes
{
    public const int Menu = 0, Game = 1, Tutorial = 2, Splash = 3;
    public const int TouchTutorial = 4, TouchBackup = 5, TouchFire = 6;

    public static void Register()
    {
        Engine.RegisterScene(Menu, MenuScene.Build);
        Engine.RegisterScene(Game, GameScene.Build);
        Engine.RegisterScene(Tutorial, TutorialScene.Build);
        Engine.RegisterScene(Splash, () => Kit.Make<InitialSceneScript>("InitialScene"));
        Engine.RegisterScene(TouchTutorial, BuildTouchTutorial);
        Engine.RegisterScene(TouchBackup, BuildTouchBackup);
        Engine.RegisterScene(TouchFire, BuildTouchFire);
    }

    static GameObject Ship()
    {
        GameObject ship = Kit.Obj("player", null, "Player");
        Kit.Add<Rigidbody>(ship);
        return ship;
    }

    static void BuildTouchTutorial()
    {
        Common.MainCamera();
        var handler = Kit.Make<T_JoyStickControllerMove>("JoySticKMove");
        handler.playerShip = Ship();
        Kit.Wire(handler, null);
    }

    static void BuildTouchBackup()
    {
        Common.MainCamera();
        GameObject ship = Ship();
        var backup = Kit.Make<JoyStickControllerMoveBackup>("JoyStickBackup");
        backup.joystickController = Common.JoyStick(ship, Kit.Obj("settings").transform, Kit.Obj("autoBrakes")).gameObject;
        Kit.Wire(backup, null);
    }

    static void BuildTouchFire()
    {
        Common.MainCamera();
        Kit.Wire(Kit.Make<JoyStickControllerFire>("JoyStickFire"), null);
    }
}
