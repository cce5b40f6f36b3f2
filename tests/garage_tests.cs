/*
 * Xunit tests that build the example's garage scene, click buttons through the example's helper
 * and check the car, the texts, the panels, the saved values and the ad lines printed to captured
 * output. Each test calls start first with its own preferences text, which is written to a new
 * temp file, so values saved by one test are never read by the next. The static balances are
 * reloaded from that file by money's Start, so each test begins from its own numbers.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class garage_tests
{
    GameObject game;
    menugarage garage;
    RCCCarControllerV2 car;
    /// <summary>
    /// Start redirects the console here, so ads counts every ad line printed since the test began,
    /// first frame included.
    /// </summary>
    StringWriter output = new StringWriter();

    // Starts the scene as the example does, on saved progress of its own.
    void start(string prefs)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        // PlayerPrefs reads this variable on every call, so it must be set before the scene's
        // Start loads the balances.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        Console.SetOut(output);
        game = garage_scene.start();
        garage = game.GetComponent<menugarage>();
        car = garage.car01.GetComponent<RCCCarControllerV2>();
    }

    /// <summary>
    /// Each button is one click followed by one frame, so ad flags raised by a click are shown
    /// before the next click.
    /// </summary>
    void click(params string[] buttons)
    {
        foreach (string button in buttons)
        {
            garage_scene.click(game, button);
        }
    }

    int ads(string placement)
    {
        // Counts whole lines, so video never matches rewardedVideo; Trim drops the carriage return
        // left after splitting Windows line ends on newline.
        return output.ToString().Split('\n').Count(line => line.Trim() == "ad: " + placement);
    }

    [Fact]
    public void start_restores_progress_and_shows_it()
    {
        // Worked from this file: money 1234.5 shows as x 1234, without the fraction; each price
        // text is the level plus one, engine 2 giving 3 and wheels 1 giving 2; transmission 3 is
        // the top, so its price panel is hidden.
        start("EngineLVL=2\nTransLVL=3\nWheelLVL=1\ncrystal_save=4\nmoney_save=1234.5\nkilled_zombies=7");

        Assert.Equal(garage.EngineTorqueLvl_2, car.engineTorque);
        Assert.Equal(garage.MaxSpeedLvl_3, car.maxspeed);
        Assert.Same(car.FLWheelTransform1, car.FrontLeftWheelTransform);
        Assert.Same(car.RRWheelTransform1, car.RearRightWheelTransform);
        Assert.True(garage.wheels1.activeSelf && garage.wheels1garage.activeSelf);
        Assert.False(garage.wheels0.activeSelf || garage.wheels0garage.activeSelf);

        Assert.Equal("x 4", garage.crystal_menu_text.text);
        Assert.Equal("x 1234", garage.money_menu_text.text);
        Assert.Equal("  Zombie killed: 7", garage.killmeter_text.text);
        Assert.Equal("3", garage.engine_price_text.text);
        Assert.Equal("2", garage.engine_lvl_text.text);
        Assert.Equal("3", garage.trans_lvl_text.text);
        Assert.False(garage.panel_trans_price.activeSelf);
        Assert.Equal("2", garage.wheel_price_text.text);
        Assert.True(garage.ui_garage.activeSelf);
        Assert.False(garage.ui_game.activeSelf || car.canControl);
    }

    [Fact]
    public void engine_upgrade_steps_one_level_a_click_up_to_level_3()
    {
        start("crystal_save=7");

        click("button_engine_lvl");
        Assert.Equal(garage.EngineTorqueLvl_1, car.engineTorque);
        Assert.Equal(6, money.crystal1);
        Assert.Equal(1, PlayerPrefs.GetFloat("EngineLVL"));
        Assert.Equal(6, PlayerPrefs.GetFloat("crystal_save"));
        Assert.Equal(1, ads("video"));

        // From level 1 the next two cost 2 and 3 crystals, leaving 6 - 5 = 1; the third click, at
        // level 3, changes nothing and opens no prompt, so only three video ads are counted.
        click("button_engine_lvl", "button_engine_lvl", "button_engine_lvl");
        Assert.Equal(garage.EngineTorqueLvl_3, car.engineTorque);
        Assert.Equal(1, money.crystal1);
        Assert.Equal(3, PlayerPrefs.GetFloat("EngineLVL"));
        Assert.Equal("3", garage.engine_lvl_text.text);
        Assert.False(garage.panel_engine_price.activeSelf || garage.panel_addcoins.activeSelf);
        Assert.Equal(3, ads("video"));
    }

    [Fact]
    public void engine_upgrade_without_enough_crystals_opens_the_prompt_and_spends_nothing()
    {
        // The next level costs 2 crystals and only 1 is held, so the prompt opens and nothing is
        // spent.
        start("EngineLVL=1\ncrystal_save=1");

        click("button_engine_lvl");

        Assert.True(garage.panel_addcoins.activeSelf);
        Assert.Equal(1, money.crystal1);
        Assert.Equal(garage.EngineTorqueLvl_1, car.engineTorque);
        Assert.Equal(0, ads("video"));
    }

    [Fact]
    public void transmission_upgrade_raises_max_speed_and_is_saved()
    {
        // Level 1 costs the whole balance of 1 crystal; the next price then reads 2.
        start("crystal_save=1");

        click("button_trans_lvl");

        Assert.Equal(garage.MaxSpeedLvl_1, car.maxspeed);
        Assert.Equal(1, PlayerPrefs.GetFloat("TransLVL"));
        Assert.Equal(0, PlayerPrefs.GetFloat("crystal_save"));
        Assert.Equal("2", garage.trans_price_text.text);
    }

    [Fact]
    public void wheel_upgrade_swaps_the_wheel_sets_up_to_level_2()
    {
        // Wheel levels 1 and 2 cost 1 and 2 crystals, using all 3; the third click finds level 2,
        // the top, and opens no prompt.
        start("crystal_save=3");

        click("button_wheel_lvl");
        Assert.Same(car.FRWheelTransform1, car.FrontRightWheelTransform);
        Assert.True(garage.wheels1.activeSelf && garage.wheels1garage.activeSelf);

        click("button_wheel_lvl", "button_wheel_lvl");
        Assert.Same(car.FLWheelTransform2, car.FrontLeftWheelTransform);
        Assert.Same(car.RLWheelTransform2, car.RearLeftWheelTransform);
        Assert.True(garage.wheels2.activeSelf && garage.wheels2garage.activeSelf);
        Assert.False(garage.wheels1.activeSelf || garage.wheels1garage.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetFloat("WheelLVL"));
        Assert.Equal(0, money.crystal1);
        Assert.False(garage.panel_addcoins.activeSelf);
    }

    [Fact]
    public void repaint_costs_a_crystal_and_needs_one()
    {
        // One crystal pays for one repaint; the second click, with 0 left, opens the prompt and
        // keeps the colour.
        start("crystal_save=1");

        click("button_color_lvl");
        Color paint = garage.car01mat.color;
        Assert.NotEqual(new Color(), paint);
        Assert.Equal(0, PlayerPrefs.GetFloat("crystal_save"));

        click("button_color_lvl");
        Assert.True(garage.panel_addcoins.activeSelf);
        Assert.Equal(paint, garage.car01mat.color);
    }

    [Fact]
    public void exchange_gives_a_crystal_for_1000_money_only()
    {
        // 1500 buys one crystal for 1000, leaving 500; the second try, at 500, shows the no-money
        // text, keeps both balances and leaves the panel open.
        start("money_save=1500");

        click("button_exchange_open");
        Assert.True(garage.panel_exchange.activeSelf);
        Assert.Equal("OK", garage.exchange_text_ok.text);

        click("button_exchange_ok");
        Assert.Equal(500, PlayerPrefs.GetFloat("money_save"));
        Assert.Equal(1, PlayerPrefs.GetFloat("crystal_save"));
        Assert.False(garage.panel_exchange.activeSelf);

        click("button_exchange_open", "button_exchange_ok");
        Assert.Equal("no money", garage.exchange_text_no_money.text);
        Assert.Equal(500, money.money1);
        Assert.Equal(1, money.crystal1);
        Assert.True(garage.panel_exchange.activeSelf);
    }

    [Fact]
    public void watching_a_video_from_the_no_coins_prompt_gives_a_saved_crystal()
    {
        start("");

        click("button_engine_lvl", "button_addcoins_ok");
        Assert.True(garage.panel_addcoins_watchvideo.activeSelf);
        Assert.False(garage.panel_addcoins.activeSelf);

        click("button_addcoins_watch");
        Assert.Equal(1, money.crystal1);
        Assert.Equal(1, PlayerPrefs.GetFloat("crystal_save"));
        Assert.Equal(1, ads("rewardedVideo"));

        click("button_addcoins_no");
        Assert.False(garage.panel_addcoins_watchvideo.activeSelf || garage.panel_addcoins.activeSelf);
    }

    [Fact]
    public void leaving_and_entering_the_garage_hands_over_control()
    {
        start("");
        RCCCamManager cam = garage.camera.GetComponent<RCCCamManager>();

        // With the prompt open, back neither leaves the garage nor gives control to the car;
        // closing the prompt first lets it.
        click("button_engine_lvl", "button_back");
        Assert.True(garage.ui_garage.activeSelf);
        Assert.False(car.canControl);

        click("button_addcoins_no", "button_back");
        Assert.True(garage.ui_game.activeSelf && garage.mobileControl.activeSelf && car.canControl);
        Assert.False(garage.ui_garage.activeSelf);
        Assert.True(garage.car01.GetComponent<evacuation>().evac);
        Assert.Same(garage.car01, cam.target);
        Assert.Equal(65335, garage.camera.cullingMask);
        Assert.Equal(0, ads("rewardedVideo"));

        click("button_garage_enter");
        Assert.True(garage.ui_garage.activeSelf);
        Assert.False(car.canControl || garage.car01.GetComponent<evacuation>().evac);
        Assert.Same(garage.cargarage, cam.target);
        Assert.Equal(65568, garage.camera.cullingMask);

        // Leaving the first time showed no rewarded ad; the one counted here comes from leaving
        // after entering the garage again.
        click("button_back");
        Assert.Equal(1, ads("rewardedVideo"));
    }

    [Fact]
    public void camera_turn_arrows_toggle_the_pose_and_hide_behind_a_prompt()
    {
        // Only the right arrow shows at first; each click swaps the visible arrow and moves the
        // target between x 612 and 612.59.
        start("");
        Assert.True(garage.Button_turn_cam_right.activeSelf);
        Assert.False(garage.Button_turn_cam_left.activeSelf);

        click("button_turn_cam_right");
        Assert.True(garage.Button_turn_cam_left.activeSelf);
        Assert.False(garage.Button_turn_cam_right.activeSelf);
        Assert.Equal(612, garage.target.transform.localPosition.x);

        click("button_turn_cam_left");
        Assert.Equal(612.59f, garage.target.transform.localPosition.x);

        // An open prompt hides both arrows.
        click("button_engine_lvl");
        Assert.False(garage.Button_turn_cam_left.activeSelf || garage.Button_turn_cam_right.activeSelf);
    }

    [Fact]
    public void pause_toggles_time_outside_the_garage_only()
    {
        start("");

        click("button_pause");
        Assert.Equal(1, Time.timeScale);

        // Inside the garage pause leaves timeScale at 1; outside it each click flips it between 0
        // and 1.
        click("button_back", "button_pause");
        Assert.Equal(0, Time.timeScale);

        click("button_pause");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, ads("video"));
    }

    [Fact]
    public void siren_toggles_and_raises_the_easy_ad()
    {
        // The siren starts off and each click flips it; the first click's easy ad is printed on
        // the same click's frame, as one video line.
        start("");
        GameObject sirena = game.GetComponent<Migalka>().sirena;
        Assert.False(sirena.activeSelf);

        click("button_migalka");
        Assert.True(sirena.activeSelf);
        Assert.Equal(1, ads("video"));

        click("button_migalka");
        Assert.False(sirena.activeSelf);
    }
}
