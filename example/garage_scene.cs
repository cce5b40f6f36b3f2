// The host's part, in place of the Unity engine: builds the garage scene, sends Start, runs
// frames, turns button names typed on standard input into clicks and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class garage_scene
{
    static string[] shown_objects = { "ui_garage", "ui_game", "mobileControl", "panel_addcoins", "panel_addcoins_watchvideo", "panel_exchange", "panel_engine_price", "panel_trans_price", "panel_wheel_price", "garage_light", "Day_light_for_garage", "Button_turn_cam_left", "Button_turn_cam_right", "wheels0", "wheels1", "wheels2", "wheels0garage", "wheels1garage", "wheels2garage" };

    // Builds the scene as the engine loads it: an object for each that the scripts' fields name,
    // with the components that the scripts get from it. Gives the object that holds the scripts.
    public static GameObject build()
    {
        GameObject game = new GameObject("game");
        game.AddComponent<AudioSource>();
        game.AddComponent<rotator_reclam>();
        game.AddComponent<money>();
        menugarage garage = game.AddComponent<menugarage>();
        Migalka migalka = game.AddComponent<Migalka>();

        foreach (MonoBehaviour script in new MonoBehaviour[] { garage, migalka })
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(script, new GameObject(field.Name));
                }
                if (field.FieldType == typeof(Text))
                {
                    field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
                }
            }
        }

        GameObject camera = new GameObject("camera");
        garage.camera = camera.AddComponent<Camera>();
        camera.AddComponent<RCCCamManager>();
        camera.AddComponent<SmoothFollow>();

        RCCCarControllerV2 car = garage.car01.AddComponent<RCCCarControllerV2>();
        garage.car01.AddComponent<evacuation>();
        for (int set = 0; set < 3; set++)
        {
            foreach (string wheel in new string[] { "FL", "FR", "RL", "RR" })
            {
                typeof(RCCCarControllerV2).GetField(wheel + "WheelTransform" + set).SetValue(car, new GameObject("wheels" + set + " " + wheel).transform);
            }
        }

        garage.car01mat = new Material();
        garage.click = new AudioClip();

        garage.EngineTorqueLvl_0 = 300;
        garage.EngineTorqueLvl_1 = 350;
        garage.EngineTorqueLvl_2 = 400;
        garage.EngineTorqueLvl_3 = 450;
        garage.MaxSpeedLvl_0 = 180;
        garage.MaxSpeedLvl_1 = 200;
        garage.MaxSpeedLvl_2 = 220;
        garage.MaxSpeedLvl_3 = 240;

        return game;
    }

    // Builds the scene, sends Start and runs the first frame. The object that holds the scripts is
    // the only one whose behaviours have Start and Update.
    public static GameObject start()
    {
        GameObject game = build();
        game.SendMessage("Start");
        game.SendMessage("Update");
        return game;
    }

    // A button's click, then one frame.
    public static void click(GameObject game, string button)
    {
        game.SendMessage(button);
        game.SendMessage("Update");
    }

    public static void show(GameObject game)
    {
        menugarage garage = game.GetComponent<menugarage>();
        RCCCarControllerV2 car = garage.car01.GetComponent<RCCCarControllerV2>();

        List<string> texts = new List<string>();
        List<string> active = new List<string>();
        foreach (FieldInfo field in typeof(menugarage).GetFields())
        {
            Text text = field.GetValue(garage) as Text;
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                texts.Add(field.Name + "=\"" + text.text + "\"");
            }
            if (Array.IndexOf(shown_objects, field.Name) >= 0 && ((GameObject)field.GetValue(garage)).activeSelf)
            {
                active.Add(field.Name);
            }
        }

        Color paint = garage.car01mat.color;
        Console.WriteLine("texts: " + string.Join(" ", texts));
        Console.WriteLine("active: " + string.Join(" ", active));
        Console.WriteLine("car: torque " + car.engineTorque + ", max speed " + car.maxspeed + ", wheels " + car.FrontLeftWheelTransform.gameObject.name.Split(' ')[0] + ", canControl " + car.canControl + ", paint " + paint.r.ToString("0.00") + " " + paint.g.ToString("0.00") + " " + paint.b.ToString("0.00") + ", siren " + (game.GetComponent<Migalka>().sirena.activeSelf ? "on" : "off") + ", timeScale " + Time.timeScale);
    }

    public static void Main()
    {
        GameObject game = start();
        show(game);

        string button;
        while ((button = Console.ReadLine()) != null)
        {
            if (button.Trim() != string.Empty)
            {
                Console.WriteLine("> " + button.Trim());
                click(game, button.Trim());
                show(game);
            }
        }
    }
}
